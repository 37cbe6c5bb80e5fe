/*
 * Fills the statistics view of one test. It copies the test's details and the counts and average
 * from its statistics object into text boxes. It then counts how many present pupils got each note
 * from 1 to 6 and passes those six counts to two chart controls.
 */
using System.Collections;

namespace TeachersFriend.GradeManager.UI
{
	public partial class ctlTestIO
	{
		/// <summary>
		/// Die Angaben der Prüfung und die Verteilung der Noten 1 bis 6 der anwesenden Schüler.
		/// </summary>
		protected void UpdateStatistics()
		{
			StatisticsTestItem oStat = m_oTestItem.Statistics;
			txtDate.Text = m_oTestItem.TestDateString;
			txtTestType.Text = m_oTestItem.GetTestTypeString();
			txtTestDescription.Text = m_oTestItem.TestDescription;
			txtFac.Text = m_oTestItem.TestFactor.ToString();
			TestItemPointedPositive oPointed = m_oTestItem as TestItemPointedPositive;
			txtExerciseCount.Text = oPointed == null ? "-" : oPointed.ExerciseCount.ToString();
			txtResultCount.Text = oStat.PupilTotalCountText;
			txtPupilHereCount.Text = oStat.PupilPresentCountText;
			txtPupilNotHereCount.Text = oStat.PupilUnPresentCountText;
			txtNoteAverage.Text = oStat.AverageNote.GetAverageNoteString();

			// Slot i holds the count for note i+1, so a note of 3 increments arrNotes[2]. Absent
			// pupils and results with note 0 are not counted.
			int[] arrNotes = new int[6];
			foreach (TestResult tr in m_oTestItem.TestResults)
			{
				int iNote = tr.GetNote();
				if (tr.PresentForTest && iNote > 0)
					arrNotes[iNote - 1]++;
			}
			// Starting at 1 keeps the chart range at least 0..1 even when every count is zero, for
			// example when nobody was present.
			int iMax = 1;
			foreach (int i in arrNotes)
				if (i > iMax)
					iMax = i;
			ctlNotesCount1.SetValues(arrNotes);
			ctlMulti.ValueRangesSet(0, iMax);
			ctlMulti.SetValues(arrNotes);
		}
	}
}
