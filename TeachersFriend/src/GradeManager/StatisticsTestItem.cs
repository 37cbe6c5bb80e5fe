/*
 * Gathers statistics for one test. The constructor stores the test and calls FillIt once, which
 * counts present and absent results and takes the test's average mark. The properties only return
 * those stored values or their string forms.
 */
namespace TeachersFriend.GradeManager
{
	using GenericsLib;
	
	/// <summary>
	/// Snapshot computed once in the constructor; later changes to the test are not reflected.
	/// </summary>
	public class StatisticsTestItem
	{

		/// <summary>
		/// TestItem.Statistics builds a new instance on every read, so each read runs FillIt again
		/// against the test's current results.
		/// </summary>
		public StatisticsTestItem(TestItem ti)
		{
			// The test must be stored before FillIt runs, because FillIt reads its results; a null
			// test makes FillIt throw.
			m_ti = ti;
			FillIt();
		}
		protected TestItem m_ti;
		public TestItem TestItem
		{
			get {return m_ti;}
		}


		protected AverageNote m_oAverageNote = new AverageNote();
		protected decimal m_dMinimalReachedPoints = 0;
		protected decimal m_dMaximalReachedPoints = 0;
		protected decimal m_dAveragePtsPerCent = 0;
		protected int m_iPresentPupilCount=0;
		protected int m_iUnPresentPupilCount=0;
		
		#region OutputMethods

		public AverageNote AverageNote {get{return m_oAverageNote;}}

		public decimal MinimalReachedPoints {get{return m_dMinimalReachedPoints;}}
		public string MinimalReachedPointsText {get{return MinimalReachedPoints.ToString();}}

		public decimal MaximalReachedPoints {get{return m_dMaximalReachedPoints;}}
		public string MaximalReachedPointsText {get{return MaximalReachedPoints.ToString();}}

		public decimal AveragePointsPerCent {get{return m_dAveragePtsPerCent;}}
		public string AveragePointsPerCentText {get{return AveragePointsPerCent.ToString();}}

		public int PupilPresentCount {get{return m_iPresentPupilCount;}}
		public string PupilPresentCountText {get{return PupilPresentCount.ToString();}}

		/// <summary>
		/// Counts results rather than the grade's pupils. Example: 20 present and 3 absent gives
		/// "23".
		/// </summary>
		public string PupilTotalCountText {get{return (m_iPresentPupilCount + m_iUnPresentPupilCount).ToString();}}

		public int PupilUnPresentCount {get{return m_iUnPresentPupilCount;}}
		public string PupilUnPresentCountText {get{return PupilUnPresentCount.ToString();}}
		#endregion OutputMethods

		#region Initializations

		/// <summary>
		/// The counters are incremented without being reset, so this relies on being called only
		/// once, from the constructor.
		/// </summary>
		protected void FillIt()
		{
			m_dMaximalReachedPoints = 0;
			m_dMinimalReachedPoints = 0;
			// Absent results count toward the total but not the present count; the average comes
			// from the test itself.
			foreach(TestResult tr in m_ti.TestResults)
			{
				if (tr.PresentForTest)
					m_iPresentPupilCount++;
				else
					m_iUnPresentPupilCount++;
			}
			// Replaces the initial AverageNote, so the property returns the test's new object,
			// which carries its ParentFactor.
			this.m_oAverageNote = m_ti.AverageNoteGet();
		}
		#endregion Initializations
	}
}
