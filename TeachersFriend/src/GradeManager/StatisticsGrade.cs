/*
 * Collects grade-wide statistics from per-pupil statistics: an overall average and the pupils with
 * the best and the worst average mark.
 */
namespace TeachersFriend.GradeManager
{
	using GenericsLib;
	
	public class StatisticsGrade
	{

		public StatisticsGrade()
		{
		}

		protected decimal m_NoteSum=0;
		protected Pupil m_oWorstPup=null;
		protected Pupil m_oBestPup=null;
		protected AverageNote m_oAverage = new AverageNote();
		protected decimal m_dWorstNote = 0;
		/// <summary>
		/// Starts above every mark from 1 to 6 so the first counted pupil becomes best; worst
		/// starts at 0 for the same reason.
		/// </summary>
		protected decimal m_dBestNote = 8;

		public AverageNote AverageNote
		{get{return m_oAverage;}}

		public decimal WorstNote
			{get{return m_dWorstNote;}}
		public Pupil WorstPupil
		{get{return m_oWorstPup;}}
		public string WorstGetDisplayText()
			{
				if (WorstPupil == null)
					return "?";
				string s = WorstNote.ToString() + " - ";
				s += WorstPupil.GetDisplayText();
				return s;
			}

		public decimal BestNote
			{get{return m_dBestNote;}}
		public Pupil BestPupil
			{get{return m_oBestPup;}}
		public string BestGetDisplayText()
			{
				if (BestPupil == null)
					return "?";
				string s = BestNote.ToString() + " - ";
				s += BestPupil.GetDisplayText();
				return s;
			}


		#region Input
		public void AddStatisticsPupil(StatisticsPupil sp)
		{
			// Pupils without a completed test are skipped, so they never become best or worst.
			if (sp.CompletedTestsCount==0)
				return;
			m_oAverage.AddResult(sp.AverageNote, 1);
			// Mark 1 is the best: the lowest pupil average is the best, the highest the worst.
			decimal dNote = sp.AverageNote.GetAverageNote(2);
			// Strict comparisons keep the first pupil found when two pupils tie.
			if (dNote < m_dBestNote)
			{
				m_dBestNote = dNote;
				m_oBestPup = sp.Pupil;
			}
			if (dNote > m_dWorstNote)
			{
				m_dWorstNote = dNote;
				m_oWorstPup = sp.Pupil;
			}
		}
		#endregion Input
	}
}
