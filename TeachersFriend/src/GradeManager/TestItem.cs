/*
 * Base class for one test in a grade. It keeps one TestResult per pupil, in the same order as the
 * grade's pupil list, and supplies averages, completeness and consistency checks over them.
 * Setting Grade builds the result list through InternalGetNewTestResult when its size does not
 * match. After loading, InternalReInitObjectTree relinks results to pupils by position. Subclasses
 * choose the result type and how results are created.
 */
namespace TeachersFriend.GradeManager
{
	using GenericsLib;
	using System.Xml.Serialization;
	using System;
	using System.Collections;
	using System.Text;


	
	/// <summary>
	/// XmlInclude lets the serializer write and read both concrete test types through this abstract
	/// type.
	/// </summary>
	[XmlInclude(typeof(TestItemPointedPositive))]
	[XmlInclude(typeof(TestItemDirectInput))]
	public abstract class TestItem : NoteProvider
	{
		public TestItem()
		{
		}

		private DateTime m_oTestDate = DateTime.Now;

		protected ArrayList	m_lstTestResults = new ArrayList();

		#region TestPaths

		protected void TestResultAdd(TestResult tr)
		{
			// Throws once the list already holds more results than the grade has pupils, and also
			// when the result's pupil belongs to another grade.
			if (m_lstTestResults.Count > Grade.PupilCount)
				throw new TFExeption("More Results than pupils!");
			if (Grade != tr.Pupil.Grade)
				throw new TFExeption("This Resultlist does not match pupils Grade");
			m_lstTestResults.Add(tr);
		}
		public TestResult TestResultGet(int iPupilIndex)
		{
			return (TestResult)m_lstTestResults[iPupilIndex];
		}

		/// <summary>
		/// Compares by reference and returns null when the pupil has no result here.
		/// </summary>
		public TestResult TestResultGet(Pupil p)
		{
			foreach(TestResult trCheck in this.TestResults )
			{
				if (trCheck.Pupil == p)
					return trCheck;
			}
			return null;
		}

		[XmlAttributeAttribute]
		public string TestTitel
		{
			get {return Titel;}
			set {Titel=value;}
		}
		public string TestDescription
		{
			get {return Description;}
			set {Description=value;}
		}
		public decimal TestFactor
		{
			get {return ParentFactor;}
			set {ParentFactor=value;}
		}

		public DateTime TestDate
		{
			get {return m_oTestDate;}
			set {m_oTestDate=value;}
		}

		[XmlIgnore]
		public string TestDateString
		{
			get {return m_oTestDate.ToShortDateString();}
		}

		public override string ToString()
		{
			return TestTitel;
		}

		#endregion TestsPaths

		#region Properties
		/// <summary>
		/// Each result is written under the element name of its concrete type.
		/// </summary>
		[XmlArrayItemAttribute(typeof(TestResultDirectInput), ElementName="TestResultDirectInput")]
		[XmlArrayItemAttribute(typeof(TestResultPointedPositive), ElementName="TestResultPointedPositive")]
		public ArrayList TestResults
		{
			get {return m_lstTestResults;}
			set {m_lstTestResults = value;}
		}

		#endregion Properties

		#region Queries

		public abstract string GetTestTypeString();

		#endregion Querys

		#region Methods

		protected override void InternalReInitObjectTree()
		{
			for (int i=0;i<m_lstTestResults.Count;i++)
			{
				TestResult tr = (TestResult)m_lstTestResults[i];
				// Results are matched to pupils by index, so their order must match Grade.Pupils;
				// surplus results keep their links unset.
				if (i < Grade.Pupils.Count)
				{
					tr.Pupil = (Pupil)Grade.Pupils[i];
					tr.Test = this;
				}
			}
		}

		protected abstract TestResult InternalGetNewTestResult();
		#endregion Methodes

		#region Statistics

		public override void PupilRemove(Pupil p)
		{
			// When the pupil has no result, Remove receives null and leaves the list unchanged.
			TestResult tr = this.TestResultGet(p);
			TestResults.Remove(tr);
			tr = null;
		}

		[XmlIgnore]
		public StatisticsTestItem Statistics
		{
			get
			{
				// A new statistics object is built on each read.
				return new StatisticsTestItem(this);
			}
		}
		#endregion Statistics


		#region Consistence methods

		/// <summary>
		/// A missing Grade makes the item invalid without counting its pupils.
		/// </summary>
		public override bool ConsistanceIsValid()
		{
			bool b = true;
			b &= (ParentFolder != null);
			b &= (Grade != null);
			if (!b || Grade.Pupils.Count != this.m_lstTestResults.Count)
				b = false;
			return b;
		}

		public override void ConsistanceEnsureValid(RepairInfo ri)
		{
			base.ConsistanceEnsureValid (ri);
			ri.EnsureNotNull(m_lstTestResults, "m_lstTestResults");
			// A count mismatch is only reported as FATAL; nothing is rebuilt here.
			if (Grade.Pupils.Count != this.m_lstTestResults.Count)
			{
				StringBuilder sb = new StringBuilder();
				sb.AppendFormat("{0} Pupils({1}) <> TestResults({2})", 
					this.ToString(),
					Grade.Pupils.Count,
					m_lstTestResults.Count
					);
				ri.AddInfo(sb.ToString(), "FATAL");
			}
			foreach(TestResult tr in this.m_lstTestResults)
				tr.ConsistanceEnsureValid(ri);
		}

		#endregion ConsitenceMethodes

		#region Overrides

		public override Grade Grade 
			{set 
				{
				base.Grade = value;
				// Any size mismatch discards all existing results and builds fresh ones, so
				// entered data is lost in that case.
				if (m_lstTestResults.Count != base.Grade.Pupils.Count)
					InternalConstructTestResults();
				}
			}

		private void InternalConstructTestResults()
		{
			m_lstTestResults.Clear();
			foreach (Pupil p in Grade.Pupils)
			{
				TestResult tr = InternalGetNewTestResult();
				tr.Pupil = p;
				tr.Test = this;
				m_lstTestResults.Add(tr);
			}
		}
		public override AverageNote AverageNoteGet()
		{
			AverageNote n = new AverageNote();
			n.FactorForParent = this.ParentFactor;
			foreach(TestResult res in TestResults )
			{
				// Absent pupils and incomplete entries are not counted. Each counted mark has
				// weight 1, and the test factor travels with the average.
				if(res.EnteredCompletely && res.PresentForTest)
				{
					n.AddResult(res.GetNote(), 1);
				}
			}
			return n;
		}

		[XmlIgnore]
		public override bool EnteredCompletely
		{
			get
			{
				// Absent pupils are ignored, and an empty result list counts as complete.
				foreach(TestResult tr in this.TestResults)
				{
					if (	(tr.PresentForTest) &&
						(!tr.EnteredCompletely))
						return false;
				}
				return true;
			}
		}

		#endregion Overrides
	}
}
