namespace TeachersFriend.GradeManager
{
	public delegate void AddTestResultEventHandler(TestResult tr);

	public partial class StatisticsPupil
	{
		/// <summary>
		/// Zählt das Ergebnis: anwesend/abwesend, gewertet/unvollständig, die Notenverteilung und
		/// den mit dem Prüfungsfaktor gewichteten Durchschnitt. Ohne Ergebnis (null) zählt nichts.
		/// </summary>
		public void AddTestResult2Statistics(TestResult tr)
		{
			if (tr == null)
				return;
			if (!tr.PresentForTest)
			{
				m_iUnPresentAtTestsCount++;
				return;
			}
			m_iPresentAtTestsCount++;
			int iNote = tr.GetNote();
			if (!tr.EnteredCompletely || iNote == 0)
			{
				m_iUnCompletedTestsCount++;
				return;
			}
			m_iCompletedTestsCount++;
			arrNotes[iNote - 1]++;
			m_oAverage.AddResult(iNote, tr.Test.TestFactor);
		}
	}
}
