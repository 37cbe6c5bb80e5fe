/*
 * Builds the wizard for creating a new grade. It sets a welcome text and adds one step page, and
 * that page is handed m_oGrade, the same object the Grade property returns. m_oGrade is either
 * created here or passed in by the caller. When the wizard is finished in wizard mode, it opens
 * the pupil import-mode wizard for that grade.
 */
namespace TeachersFriend.GradeManager.UI.wizAddNewGrade
{
	public class PropPageCollectionAddNewGrade : PropertyCollection
	{
		public Grade Grade
		{
			get 
			{ 
				return m_oGrade; 
			}
		}

		/// <summary>
		/// The initializer gives the parameterless constructor a Grade to pass to the step page;
		/// the Grade constructor overwrites it before the page is built.
		/// </summary>
		protected Grade m_oGrade = new Grade();
		public PropPageCollectionAddNewGrade()
			: base ()
		{
			string strWelComeText = "Dieser Assistent unterstützt Sie beim Erstellen einer neuen Klasse.\r\n\r\n- Ihre Angaben können später verändert werden.\r\n- Angaben zu den Schülern können später hinzugefügt werden.\r\n- Prüfungen können später hinzugefügt werden.\r\n";
			SetWelcomeInfo("Neue Klasse anlegen.", strWelComeText);
			ctl_wizStep1 oWizStep1 = new ctl_wizStep1(m_oGrade);
			this.PropPageAdd(oWizStep1);
		}

		protected override string GetWizzardHeaderString()
		{
			return "Neue Klasse erstellen";
		}

		public PropPageCollectionAddNewGrade(Grade g)
			: base ()
		{
			m_oGrade = g;
			string strWelComeText = "Dieser Assistent unterstützt Sie beim Erstellen einer neuen Klasse.\r\n\r\n- Ihre Angaben können später verändert werden.\r\n- Angaben zu den Schülern können später hinzugefügt werden.\r\n- Prüfungen können später hinzugefügt werden.\r\n";
			SetWelcomeInfo("Neue Klasse anlegen.", strWelComeText);
			ctl_wizStep1 oWizStep1 = new ctl_wizStep1(m_oGrade);
			this.PropPageAdd(oWizStep1);
		}

			
		#region override
		public override  void FinalValidate(FinalValidateEventArgs fvea)
		{
			// Only wizard mode goes on to the import-mode wizard; in property-page mode finishing
			// opens nothing further.
			if(DisplayMode == eWizMode.eWizardMode)
			{
				wizAddNewPupilMultiple.PropPageCollectionSelectImportMode o = new TeachersFriend.GradeManager.UI.wizAddNewPupilMultiple.PropPageCollectionSelectImportMode(this.Grade, true);
				o.ShowWizzard(false);
			}

			// Reached in both modes, so finishing never fails here, and in wizard mode only after
			// ShowWizzard has returned.
			fvea.FinalValid = true;
		}
		#endregion

	}
}
