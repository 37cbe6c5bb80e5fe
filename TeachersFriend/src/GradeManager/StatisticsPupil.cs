/*
 * Builds one pupil's statistics from the results of every test in the pupil's grade, with the
 * counters exposed both as numbers and as text.
 */
namespace TeachersFriend.GradeManager
{
	using GenericsLib;
	using System.Runtime;

	
	public partial class StatisticsPupil
	{
		public StatisticsPupil()
		{
		}

		protected Pupil m_oPupil;

		protected decimal m_NoteSum=0;

		public Pupil Pupil
		{
			get {return m_oPupil;}
		}

		/// <summary>
		/// Raised once per test result while CreateFromPupil runs, after that result has been
		/// added.
		/// </summary>
		public event AddTestResultEventHandler OnAddTestResultEvent;


		protected int[] arrNotes = new int[6];
		public int[] NotesSpread {get {return arrNotes;}}

		protected AverageNote m_oAverage = new AverageNote();
		public AverageNote AverageNote
		{get{return m_oAverage;}}

		protected int m_iPresentAtTestsCount=0;
		public int PresentAtTestsCount
		{get{return m_iPresentAtTestsCount;}}
		public string PresentAtTestsCountText
		{get{return m_iPresentAtTestsCount.ToString();}}

		protected int m_iUnPresentAtTestsCount=0;
		public int UnPresentCount
		{get{return m_iUnPresentAtTestsCount;}}
		public string UnPresentCountText
		{get{return m_iUnPresentAtTestsCount.ToString();}}

		protected int m_iCompletedTestsCount=0;
		public int CompletedTestsCount
		{get{return m_iCompletedTestsCount;}}
		public string CompletedTestsCountText
		{get{return m_iCompletedTestsCount.ToString();}}

		protected int m_iUnCompletedTestsCount=0;
		public int UnCompletedTestsCount
		{get{return m_iUnCompletedTestsCount;}}
		public string UnCompletedTestsCountText
		{get{return m_iUnCompletedTestsCount.ToString();}}

		public void CreateFromPupil(Pupil p)
		{
			// Requires the pupil to have a grade. A test that holds no result for the pupil passes
			// null on.
			foreach (TestItem ti in p.Grade.TestItems)
			{
				TestResult tr = ti.TestResultGet(p);
				this.AddTestResult2Statistics(tr);
				if (OnAddTestResultEvent!=null)
				{
					OnAddTestResultEvent(tr);
				}
			}
			// Pupil is assigned only after the loop, so event handlers and
			// AddTestResult2Statistics still see the previous value, which is null on a fresh
			// object.
			m_oPupil = p;
		}
	}
}
