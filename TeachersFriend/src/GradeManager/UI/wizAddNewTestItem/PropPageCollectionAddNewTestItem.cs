using System.Windows.Forms;

namespace TeachersFriend.GradeManager.UI.wizAddNewTestItem
{
	/// <summary>
	/// Die Seiten einer Prüfung: allgemeine Angaben, bei einer Punktprüfung die Aufgaben mit der
	/// Punkteschrittweite und der Notenschlüssel.
	/// </summary>
	public class PropPageCollectionAddNewTestItem : PropertyCollection
	{
		protected TestItem m_oTestItem;

		public PropPageCollectionAddNewTestItem(TestItem ti)
		{
			m_oTestItem = ti;
			PropPageAdd(new ctlAddTest_step1(ti));
			if (ti is TestItemPointedPositive)
			{
				TestItemPointedPositive tp = (TestItemPointedPositive)ti;
				PropPageAdd(new ctlAddTest_Exercises(tp));
				PropPageAdd(new ctlAddTest_ManageNoteKeys(tp));
			}
		}

		protected override string GetWizzardHeaderString()
		{
			return "Prüfung: " + m_oTestItem.GetTestTypeString();
		}
	}

	/// <summary>
	/// Fragt die Art der neuen Prüfung ab, legt sie für die Klasse an und führt durch ihre
	/// Angaben. Die Klasse selbst bleibt unverändert; der Aufrufer fügt TestItem ein.
	/// </summary>
	public class PropPageCollectionSelectNewTestItemType : PropertyCollection
	{
		protected Grade m_oGrade;
		protected TestItem m_oTestItem;
		protected ctlAddTest_selectTestType m_oTypePage = new ctlAddTest_selectTestType();

		public PropPageCollectionSelectNewTestItemType(Grade g)
		{
			m_oGrade = g;
			SetWelcomeInfo("Neue Prüfung anlegen.", "Dieser Assistent unterstützt Sie beim Anlegen einer neuen Prüfung.\r\n\r\n" +
				"Eine Prüfung wird entweder direkt mit Noten bewertet oder über Punkte je Aufgabe und\r\n" +
				"einen Notenschlüssel.\r\n\r\n- Ihre Angaben können später verändert werden.\r\n");
			PropPageAdd(m_oTypePage);
		}

		public TestItem TestItem
		{
			get { return m_oTestItem; }
		}

		protected override string GetWizzardHeaderString()
		{
			return "Neue Prüfung anlegen";
		}

		/// <summary>
		/// Wird die Eingabe der Angaben abgebrochen, bleibt dieser Assistent offen.
		/// </summary>
		public override void FinalValidate(FinalValidateEventArgs fvea)
		{
			TestItem ti;
			if (m_oTypePage.TestType == ctlAddTest_selectTestType.eTestType.ePositivePointedTest)
				ti = new TestItemPointedPositive(m_oGrade);
			else
				ti = new TestItemDirectInput(m_oGrade);
			PropPageCollectionAddNewTestItem oData = new PropPageCollectionAddNewTestItem(ti);
			oData.ShowWizzard(false);
			fvea.FinalValid = !oData.WizzardCanceled;
			fvea.InformUser = false;
			if (fvea.FinalValid)
				m_oTestItem = ti;
		}
	}
}
