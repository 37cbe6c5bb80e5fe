/*
 * Sets up the wizard that creates a new test category for a TestContainer. The constructor keeps
 * the container, sets the header and welcome text, and adds one page that edits the same
 * container. FinalValidate always accepts, so checking the input rests entirely on that page.
 */
using TeachersFriend;
namespace TeachersFriend.GradeManager.UI.wizAddNewFolder
{
	/// <summary>
	/// Summary description for PropPageCollectionAddNewFolder.
	/// </summary>
	public class PropPageCollectionAddNewFolder : PropertyCollection
	{
		/// <summary>
		/// The same object is handed to the page, which writes title, description and factor into
		/// it.
		/// </summary>
		protected TestContainer m_TestContainer;


		protected override string GetWizzardHeaderString()
		{		
			return "Neue Prüfungskategorie erstellen";
		}


		public PropPageCollectionAddNewFolder(TestContainer tc)
		{
			this.m_TestContainer = tc;

			string sInfo = "Dieser Assistent unterstützt Sie beim Anlegen einer neuen Prüfungskategorie\r\n\r\n" +
				"Prüfungskategorien können benutzt werden, um Prüfungen zu gruppieren.\r\n" +
				"z.B. kann damit die Aufteilung einer Klassenarchivdatei in mehrere Fächer\r\n" +
				"wie Deutsch, HSK, Kunst, usw. realisiert werden oder\r\n" +
				"mehrere Prüfungstypen (z.B. Aufsätze, Diktate, Vorträge) innerhalb eines Faches\r\n" +
				"eingeteilt werden. Pro Kategorie kann angegeben werden, wie sich die Durchschnittsnote\r\n" +
				"zu den jeweils anderen Kategorien verhält:\r\n" +
				"Z.B. Der Durchschnitt aller Aufsätze wird 2fach gegenüber dem Durchschnitt \r\n" +
				"aller Diktate gewertet und in die Deutschnote mit aufgenommen.\r\n\r\n" +
				"- Ihre Angaben können später verändert werden.\r\n";

			this.SetWelcomeInfo( "Neuen Prüfungskategorie erstellen.", sInfo);

			ctlAddFolder_step1 pa = new ctlAddFolder_step1(this.m_TestContainer);
			this.PropPageAdd(pa);
		}

		public override void FinalValidate(TeachersFriend.PropertyCollection.FinalValidateEventArgs fvea)
		{
			// With only one page there is nothing to check across pages; the page's own
			// PageDataValid guards the title.
			fvea.FinalValid = true;
		}
		#region properties
		#endregion
	}
}
