using System;

namespace TeachersFriend.GradeManager
{
	/// <summary>
	/// Zusammenfassung für AverageNote.
	/// </summary>
	public class AverageNote
	{
		//[[ Member ------------------------------------------------------------------
		protected decimal m_dNoteSum = 0;
		protected decimal m_dCount = 0;
		protected int m_iAddCount = 0;
		//]] Member ------------------------------------------------------------------

		//[[ Constructor / Destructor ------------------------------------------------------------------
		public AverageNote()
		{
		}
		//]] Constructor / Destructor ------------------------------------------------------------------
		
		//[[ Properties ------------------------------------------------------------------
		protected decimal m_dParentFactor = 1;
		public decimal FactorForParent
		{
			get
			{
				return m_dParentFactor;
			}
			set
			{
				m_dParentFactor = value;
			}
		}
		//]] Properties



		//[[ Public ------------------------------------------------------------------

		/// <summary>
		/// Aktualisiert das Gesamtergebnis mit einem einzelnen Ergebnis und einer Faktor.
		/// </summary>
		/// <param name="iNote"></param>
		/// <param name="dFactor"></param>
		public void AddResult(int iNote, decimal dFactor)
		{
			decimal dNote = ((decimal)iNote) * dFactor;
			// A grade of 0 means no grade and adds neither to the sum nor to the weight.
			if (iNote == 0)
				return;

			m_dNoteSum += dNote;
			m_dCount += dFactor;
			m_iAddCount ++;
		}

		/// <summary>
		/// Aktualisiert das Gesamtergebnis mit einem Gesamtergebnis und dessen feste Faktor
		/// </summary>
		/// <param name="oNote"></param>
		public void AddResult(AverageNote oNote)
		{
			AddResult(oNote, oNote.FactorForParent);
		}

		/// <summary>
		/// Aktualisiert das Gesamtergebnis mit einem Gesamtergebnis und einem eigenen Faktor
		/// </summary>
		/// <param name="oNote"></param>
		/// <param name="dFactor"></param>
		public void AddResult(AverageNote oNote, decimal dFactor)
		{
			// A nested average is rounded to two digits before weighting; an empty one (0) is
			// skipped so that it does not pull the average down.
			decimal dAdd = oNote.GetAverageNote(2);
			if (dAdd == 0)
				return;
			dAdd = dAdd * dFactor;
			m_dNoteSum += dAdd;
			m_dCount += dFactor;
			m_iAddCount ++;
		}

		/// <summary>
		/// Liefert den Durchschnitt
		/// </summary>
		/// <returns></returns>
		public decimal GetAverageNote(int iDigits)
		{
			// With no weights added, 0 is returned instead of dividing by zero.
			if (m_dCount == 0)
				return 0;
			decimal d = m_dNoteSum / m_dCount;
			d = Decimal.Round(d, iDigits);
			return d;
		}

		public string GetAverageNoteString()
		{
			// An empty average is shown as "?".
			if (m_dNoteSum == 0)
				return "?";

			return GetAverageNote(2).ToString();
		}

		public string GetAddCountString()
		{
			return m_iAddCount.ToString();
		}

		public int GetAddCount()
		{
			return m_iAddCount;
		}
		//]] Public ------------------------------------------------------------------
	}
}
