namespace TeachersFriend.GradeManager
{
	using System.Collections;
	using System.Xml.Serialization;

	/// <summary>
	/// Die Punkte eines Schülers in einer Aufgabe; ExerciseUID verbindet es mit der Aufgabe.
	/// </summary>
	public class ExerciseResult
	{
		[XmlAttribute] public int ExerciseUID;
		[XmlAttribute] public decimal Points;
		[XmlAttribute] public bool Entered;

		public ExerciseResult()
		{
		}
	}

	/// <summary>
	/// Ergebnis einer Punktprüfung: ein Aufgabenergebnis je Aufgabe, die Note aus dem
	/// Notenschlüssel der Prüfung.
	/// </summary>
	[XmlRoot("TestResultPointedPositive", IsNullable=false)]
	public class TestResultPointedPositive : TestResult
	{
		private ArrayList m_lstExerciseResults = new ArrayList();

		public TestResultPointedPositive()
		{
		}
		public TestResultPointedPositive(Pupil p, TestItem ti) : base(p, ti)
		{
			foreach (Exercise ex in ((TestItemPointedPositive)ti).Exercises)
				ExerciseResultCreate(ex);
		}

		[XmlArrayItem(typeof(ExerciseResult), ElementName="ExerciseResult")]
		public ArrayList ExerciseResults
		{
			get {return m_lstExerciseResults;}
			set {m_lstExerciseResults = value;}
		}

		public ExerciseResult ExerciseResultCreate(Exercise ex)
		{
			ExerciseResult er = new ExerciseResult();
			er.ExerciseUID = ex.ExerciseUID;
			m_lstExerciseResults.Add(er);
			return er;
		}

		public ExerciseResult ExerciseResultFind(Exercise ex)
		{
			foreach (ExerciseResult er in m_lstExerciseResults)
			{
				if (er.ExerciseUID == ex.ExerciseUID)
					return er;
			}
			return null;
		}

		/// <summary>
		/// Summe der Punkte in den Aufgaben, die die Prüfung jetzt hat.
		/// </summary>
		public decimal PointsGetTotal()
		{
			decimal dTotal = 0;
			foreach (Exercise ex in ((TestItemPointedPositive)Test).Exercises)
			{
				ExerciseResult er = ExerciseResultFind(ex);
				if (er != null)
					dTotal += er.Points;
			}
			return dTotal;
		}

		/// <summary>
		/// Vollständig, wenn für jede Aufgabe der Prüfung Punkte eingegeben sind.
		/// </summary>
		[XmlIgnore]
		public override bool EnteredCompletely
		{
			get
			{
				TestItemPointedPositive ti = (TestItemPointedPositive)Test;
				if (ti == null || ti.ExerciseCount == 0)
					return false;
				foreach (Exercise ex in ti.Exercises)
				{
					ExerciseResult er = ExerciseResultFind(ex);
					if (er == null || !er.Entered)
						return false;
				}
				return true;
			}
		}

		/// <summary>
		/// 0, solange Punkte fehlen oder keine Stufe des Schlüssels die Summe enthält.
		/// </summary>
		public override int GetNote()
		{
			if (!EnteredCompletely)
				return 0;
			try
			{
				return ((TestItemPointedPositive)Test).NoteKey.Points2Note(PointsGetTotal());
			}
			catch (TFExeption)
			{
				return 0;
			}
		}
	}
}
