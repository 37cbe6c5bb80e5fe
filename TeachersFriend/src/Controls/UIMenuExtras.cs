/*
 * Builds the Extras menu as menu-only entries: five commands divided by two separators, with no
 * toolbar buttons. Each handler creates a new dialog, property-page collection or wizard and shows
 * it. There is no UpdateUIState override, so this helper never changes the entries' enabled state.
 */
using System;
using System.Windows.Forms;
using GenericsLib.UIControls;
using GenericsLib.UIControls.CmdBar;
using GenericsLib.UIControls.CmdBar.UserInterface;
using VellaZa.LicManager;
using TeachersFriend.Controls.wizPrintBias;
using TeachersFriend.LicProxy.RegWizzard;
using TeachersFriend.Controls.ppPreferences;
using GenericsLib.UI.Forms.ChangeLog;

namespace TeachersFriend.Controls
{
	public class UIMenuExtras : UIMenuBase
	{
        public UIMenuExtras(UICmdManager man, CommandBarMenu mnuParent)
            : base(man,mnuParent)
		{
		}
		protected override void CreateMenu()
		{
            this.MenuAddItem(new CommandBarButton(TFImages_ctrl.PrintPreferences, "Druckerkalibrierung...", new System.EventHandler(this.cmdPrintBias)));
            this.MenuAddItem(new CommandBarButton(TFImages_ctrl.Changes, "Änderungen zu Vorversionen...", new System.EventHandler(this.cmdChangeLog)));
            this.MenuAddSeperator();
            this.MenuAddItem(new CommandBarButton(TFImages_ctrl.Register, "TeachersMate registrieren....", new System.EventHandler(this.cmdRegister)));
            this.MenuAddItem(new CommandBarButton(TFImages_ctrl.SWSLicense, "Lizenzmanager...", new System.EventHandler(this.cmdLicManager)));
            this.MenuAddSeperator();
            // The null is cast to Image to select the image-taking constructor overload, giving an
            // entry without an icon.
            this.MenuAddItem(new CommandBarButton((System.Drawing.Image)null, "Einstellungen....", new System.EventHandler(this.cmdPreferences)));
		}
		private void cmdPreferences(object sender,EventArgs e)
		{
            PropPageCollectionPreferences oPP = new PropPageCollectionPreferences();
            oPP.ShowPropertyPage();
		}
		//Show the LicManager
        private void cmdLicManager(object sender, EventArgs e)
		{
			frmLicenseManager oLicForm = new frmLicenseManager();
			// ShowDialog is modal, so the frame waits until the license manager closes.
			oLicForm.ShowDialog();
		}
        private void cmdChangeLog(object sender, EventArgs e)
        {
            frmChangeLog oForm = new frmChangeLog();
            oForm.ShowDialog();
        }
		private void cmdPrintBias(object sender,EventArgs e)
		{
			// Only this handler catches exceptions: a failure while building or showing the
			// print-calibration wizard is ignored, and the menu returns with no message.
			try
			{
                PropPageCollectionPrintBias oPP = new PropPageCollectionPrintBias();
                oPP.ShowWizzard();
			}
			catch(Exception)
			{
			}
		}
		private void cmdRegister(object sender,EventArgs e)
		{
            PropPageCollectionRegister oWizz = new PropPageCollectionRegister();
            oWizz.ShowWizzard();
		}

	}
	
}
