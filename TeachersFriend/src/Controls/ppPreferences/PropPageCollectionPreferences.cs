using TeachersFriend.Controls.wizPrintBias;
using TeachersFriend.WCardManager;

namespace TeachersFriend.Controls.ppPreferences
{
	/// <summary>
	/// Die Einstellungen des Benutzers: die Druckerkalibrierung aus PrintBias.xml, auf derselben
	/// Seite wie im Kalibrierungsassistenten.
	/// </summary>
	public class PropPageCollectionPreferences : PropertyCollection
	{
		protected PrintBias m_PrintBias = new PrintBias();

		public PropPageCollectionPreferences()
		{
			m_PrintBias.Load();
			PropPageAdd(new ctl_wizPrintBiasEnter(m_PrintBias));
		}

		protected override string GetWizzardHeaderString()
		{
			return "Einstellungen";
		}

		public override void FinalValidate(FinalValidateEventArgs fvea)
		{
			m_PrintBias.Save();
			fvea.FinalValid = true;
		}
	}
}
