/*
 * Shows one pupil page and adds the edited Pupil to the Grade when the wizard is finished. In
 * wizard mode the page's create-more checkbox allows several pupils in a row: each finish adds the
 * current pupil, puts a fresh Pupil into the page, and reports the finish as not valid. Any
 * exception from adding is shown in an error dialog, and the finish is rejected the same way.
 */
using System;
using System.Windows.Forms;


namespace TeachersFriend.GradeManager.UI.wizAddNewPupil
{
	public class PropPageCollectionAddNewPupil : PropertyCollection
	{
		protected Pupil m_oPupil;
		protected Grade m_oGrade;
		protected ctlAddPupil_ManageProps m_oPropPage = null;

		public PropPageCollectionAddNewPupil(Grade g, Pupil p)
			: base ()
		{
			m_oGrade = g;
			m_oPupil = p;

			string strWelComeText = "Dieser Assistent unterstützt Sie beim Anlegen der Daten für einen neuen Schüler.\r\n\r\n- Ihre Angaben können später verändert werden.\r\n";
			SetWelcomeInfo("Neuen Schüler anlegen.", strWelComeText);
			m_oPropPage = new ctlAddPupil_ManageProps(m_oPupil);
			this.PropPageAdd(m_oPropPage);
		}


		protected override void InternalBeforeShowDialog()
		{
			// The create-more option only applies when adding, so it is hidden whenever the
			// collection is shown as property pages.
			if(this.DisplayMode == eWizMode.ePropPageMode)
			{
				m_oPropPage.chkCreateMore.Visible = false;
			}
		}

		public override void FinalValidate(FinalValidateEventArgs fvea)
		{
			try
			{
				if(this.DisplayMode == eWizMode.eWizardMode)
				{
					// The pupil is added before the checkbox is read, so it is stored in both
					// branches below.
					m_oGrade.PupilAdd(m_oPupil);

					//Wenn noch weitere erstellt werden sollen, neue Instanz der anzuzeigenden Property
					//zuweisen...
					if(m_oPropPage.chkCreateMore.Checked)
					{
						// A new Pupil replaces the added one in both this collection and the page,
						// and UpdateUIData(false) loads its values into the controls; reporting
						// FinalValid false keeps the following finish for the new pupil.
						m_oPupil = new Pupil();
						m_oPropPage.Pupil = m_oPupil;
						m_oPropPage.UpdateUIData(false);
						fvea.FinalValid = false;
						fvea.InformUser = false;
					}
					else
					{
						fvea.FinalValid = true;
					}
				}
				else
				{
					fvea.FinalValid = true;
				}
			}
			catch(Exception e)
			{
				// If PupilAdd throws, m_oPupil is not replaced, so the same entries can be
				// corrected and finished again.
				GenericsLib.ExceptionHelper.frmCLRExceptionTree frmError = new GenericsLib.ExceptionHelper.frmCLRExceptionTree("Fehler beim Hinzufügen eines Schülers.\r\nGgf. ist ein Schüler mit diesem Namen bereits vorhanden.\r\nDie Kombination Vorname/Nachname muss eindeutig in einer Klasse sein.", e);
				frmError.ShowDialog();
				frmError.Dispose();
				fvea.FinalValid = false;
				fvea.InformUser = false;
			}
		}

		protected override string GetWizzardHeaderString()
		{
			return "Neuen Schüler anlegen";
		}
	}
}
