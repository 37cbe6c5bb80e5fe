using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using GenericsLib.ExceptionHelper;


namespace TeachersFriend
{
	/// <summary>
	/// Zusammenfassung für frmPropPageAndWizBase.
	/// </summary>
	public class frmPropPageAndWizBase : TeachersFriend.frmDialogBase
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// Fotr root wizard.
		protected TeachersFriend.ctl_wizBasePage m_oCurrentPageControl;
		protected PropertyCollection m_PropertyPageCollection;

		// List of control pages
		protected System.Collections.ArrayList m_oPages = new System.Collections.ArrayList();
		/// <summary>
		/// m_oPages keeps the same order as the tabs, so one index selects both a page control and
		/// its tab.
		/// </summary>
		protected int m_iCurrentPageIdx = 0;
		
		public frmPropPageAndWizBase()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{ 
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// frmPropPageAndWizBase
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "frmPropPageAndWizBase";
			this.Text = "frmPropPageAndWizBase";
			this.Load += new System.EventHandler(this.frmPropPageAndWizBase_Load);

		}
		#endregion

		private void frmPropPageAndWizBase_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Displays the page with the specified index.
		/// </summary>
		/// <param name="iPageIndex">The page index.</param>
		virtual protected void ShowPage(int iPageIndex) {
		}

		/// <summary>
		/// This function performs some wizzard specific final actions.
		/// WITHOUT VALIDATION
		/// When overriden the base procedure MUST!!! be called in 
		/// order to take effect on the propertycollection.
		/// </summary>
		virtual protected void InternalOnWizzardFinished() {
			m_PropertyPageCollection.SetFinished();
		}

		/// <summary>
		/// Call this function on finish of the wizzard if you want the 
		/// validation being performed before Wizzard Finish.
		/// </summary>
		protected void WizzardFinish() {

			// FinalValidate decides whether the wizard may close. On success,
			// InternalOnWizzardFinished runs before Close, while the page data is still available.
			PropertyCollection.FinalValidateEventArgs e = new PropertyCollection.FinalValidateEventArgs();
				m_PropertyPageCollection.FinalValidate(e);

				// We'll close...
				if (e.FinalValid) {
					InternalOnWizzardFinished();
					this.Close();
					
				}
				else {
					if (e.InformUser) {
						frmException frmE = new frmException();
						frmE.DlgErrorType = eDlgErrorType.eFatal;
						frmE.DlgDetailButtonEnabled = false;
						// An empty info text falls back to the generic "input incomplete" message.
						if (e.InformUserInfoText == "") {
							frmE.DlgCaptionText = "Die Eingabe ist nicht vollständig.";
						}
						else {
							frmE.DlgCaptionText = e.InformUserInfoText;
						}
						frmE.ShowDialog();
						frmE.Dispose();
				
					}

					// Goto the found control typed Page!
					int iDstPage = 0;
					bool bPageFound = false;
					foreach (ctl_wizBasePage i in this.m_oPages) {
						if (i.GetType() == e.typeNextPage) {
							bPageFound = true;
							break;
						}	
						else
							iDstPage++;

					}

					if (bPageFound)
						ShowPage(iDstPage);
				}
		}
	}
}
