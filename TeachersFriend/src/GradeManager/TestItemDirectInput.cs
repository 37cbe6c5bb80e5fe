/*
 * Test type whose results are entered directly as marks; it creates TestResultDirectInput objects
 * and narrows result lookups to that type.
 */
namespace TeachersFriend.GradeManager
{
	using GenericsLib;
	using System.Xml.Serialization;
	

	[System.Xml.Serialization.XmlRootAttribute("TestItemDirectInput", IsNullable=false)]
	public class TestItemDirectInput : TestItem
	{

		public TestItemDirectInput() : base()
		{
		}
		/// <summary>
		/// Setting Grade builds one direct-input result per pupil.
		/// </summary>
		public TestItemDirectInput(Grade oGrade) : base()
		{
			Grade = oGrade;
		}

		#region Methods to compile and test answers
		/// <summary>
		/// Hides the base lookup and casts the result; a result of another type throws
		/// InvalidCastException.
		/// </summary>
		public new TestResultDirectInput TestResultGet(int iPupilIndex)
		{return (TestResultDirectInput) base.TestResultGet(iPupilIndex);}

		public new TestResultDirectInput TestResultGet(Pupil p)
		{
			return (TestResultDirectInput)base.TestResultGet(p);
		}
		#endregion Methods to compile and test answers

		#region Overrides
		public override string GetTestTypeString()
		{ return "Direkteingabe";}

		public override void PupilAdd(Pupil p)
		{
			// A pupil added later gets a result marked absent, which keeps one result per pupil.
			TestResultDirectInput tr = new TestResultDirectInput(p, this);
			tr.PresentForTest = false;
			m_lstTestResults.Add(tr);
		}

		protected override void InternalReInitObjectTree()
		{
			base.InternalReInitObjectTree ();
		}

		protected override TestResult InternalGetNewTestResult()
		{
			return new TestResultDirectInput();
		}

		/// <summary>
		/// Always valid, which replaces the base count checks.
		/// </summary>
		public override bool ConsistanceIsValid()
		{
			return true;
		}
		#endregion Overrides
}
}
