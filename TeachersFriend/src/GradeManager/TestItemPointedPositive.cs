/*
 * Test type scored by points. Its exercises define PointsMax, PointStep sets the grid, and the
 * NoteKey converts points to marks. Each pupil result holds one exercise result per exercise,
 * created when the result is built and again whenever an exercise is added. The back links from
 * the note key and the exercises are restored after loading.
 */
namespace TeachersFriend.GradeManager
{
	using GenericsLib;
	using System.Xml.Serialization;

	[System.Xml.Serialization.XmlRootAttribute("TestItemPointedPositive", IsNullable=false)]
	public class TestItemPointedPositive : TestItem
	{
		public TestItemPointedPositive() : base()
		{
		}

		public TestItemPointedPositive(Grade oGrade) : base()
		{
			// Grade is set first, while the exercise list is still empty. The note key is then
			// replaced with one that is linked back to this test.
			Grade = oGrade;
			m_oNoteKey = new NoteKey(this);
		}


		protected RollableArrayList	m_lstExercises = new RollableArrayList();
		/// <summary>
		/// The default key has no back link until InternalReInitObjectTree sets it.
		/// </summary>
		protected NoteKey		m_oNoteKey = new NoteKey();
		private decimal		m_iPtStep = 0.5m;
		protected int		m_iNextExerciseUID= 0;

		protected void InitializeResults()
		{
			for (int i=0; i<Grade.PupilCount; i++)
			{
				Pupil p = Grade.PupilGet(i);
				TestResult tr = new TestResultPointedPositive(p, this);
			}
		}

		#region Exercise management

		public Exercise ExerciseGet(int iIndex)
		{
			return (Exercise)m_lstExercises[iIndex];
		}

		public void ExerciseAdd(Exercise ex)
		{
			m_lstExercises.Add(ex);
			// Each existing result gets a result for the new exercise, so every result keeps one
			// entry per exercise.
			if (TestResults.Count>0)
			{
				foreach (TestResultPointedPositive tr in TestResults)
				{
					tr.ExerciseResultCreate(ex);
				}
			}
		}
		public void ExerciseRemove(Exercise ex)
		{
			m_lstExercises.Remove(ex);
		}
		public void ExerciseMoveUp(Exercise ex)
		{
			this.m_lstExercises.ElementMoveUp(ex);
		}
		public void ExerciseMoveDown(Exercise ex)
		{
			this.m_lstExercises.ElementMoveDown(ex);
		}
		public bool ExerciseIsFirst(Exercise ex)
		{
			return this.m_lstExercises.ElementIsFirst(ex);
		}
		public bool ExerciseIsLast(Exercise ex)
		{
			return this.m_lstExercises.ElementIsLast(ex);
		}

		[XmlArrayItemAttribute(typeof(TeachersFriend.GradeManager.Exercise), ElementName="Exercises")]
		public RollableArrayList Exercises
		{
			get {return m_lstExercises;}
			set {m_lstExercises = value;}
		}


		public int ExerciseUIDNextValid
		{
			// Each read returns the current value and then advances it, so successive reads give
			// 0, 1, 2. The serializer reading this property while saving also advances it.
			get {return m_iNextExerciseUID++;}
			set {m_iNextExerciseUID = value;}
		}


		#endregion Exercisemanagment

		#region Note key management

		public NoteKey NoteKey
		{
			get {return m_oNoteKey;}
			set {m_oNoteKey = value;}
		}
		#endregion NoteKeyManagment

		#region OverallProperties



		public decimal PointStep
		{
			get {return m_iPtStep;}
			set {m_iPtStep = value;}
		}

		[XmlIgnore]
		public decimal PointsMax
		{
			// Recomputed from the exercises on each read and never stored; with no exercises it is
			// 0.
			get
			{
				decimal dReturn = 0;
				for(int i=0; i<this.ExerciseCount; i++)
				{
					Exercise ex = this.ExerciseGet(i);
					dReturn+=ex.ExercisePts;
				}
				return dReturn;
			}
		}


		[XmlIgnore]
		public int ExerciseCount
		{get {return m_lstExercises.Count;}}


		#endregion OverallProperties

		#region Method to compile and test answers
		public new TestResultPointedPositive TestResultGet(int iPupilIndex)
		{return (TestResultPointedPositive) base.TestResultGet(iPupilIndex);}

		public new TestResultPointedPositive TestResultGet(Pupil p)
		{
			return (TestResultPointedPositive)base.TestResultGet(p);
		}

		#endregion Method to compile and test answers

		#region Overrides

		public override string GetTestTypeString()
		{ return "Punktwertung";}

		public override void PupilAdd(Pupil p)
		{
			// A pupil added later gets a result marked absent.
			TestResultPointedPositive tr = new TestResultPointedPositive(p, this);
			tr.PresentForTest = false;
			m_lstTestResults.Add(tr);
		}

		/// <summary>
		/// Exercise and note key back links are not serialized, so they are set again after
		/// loading.
		/// </summary>
		protected override void InternalReInitObjectTree()
		{
			base.InternalReInitObjectTree ();
			m_oNoteKey.TestItemPointedPositive = this;
			foreach (Exercise ex in m_lstExercises)
				ex.TestItemPointedPositive = this;
		}

		protected override TestResult InternalGetNewTestResult()
		{
			// A fresh result gets one exercise result for every current exercise.
			TestResultPointedPositive tr = new TestResultPointedPositive();
			foreach (Exercise ex in Exercises)
				tr.ExerciseResultCreate(ex);
			return tr;
		}

		public override bool ConsistanceIsValid()
		{
			// Validity depends only on the note key; the base result-count checks are not applied.
			return m_oNoteKey.ConsistanceIsValid();
		}


		#endregion Overrides
	}
}
