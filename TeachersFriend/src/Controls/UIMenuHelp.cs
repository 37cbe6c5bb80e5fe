/*
 * Builds the Help menu, mirroring some entries as toolbar buttons, and opens the matching help
 * page or dialog for each entry. Registration and tip of the day appear only in the menu; the
 * other help commands are added to both menu and toolbar. The class keeps no state of its own
 * between clicks.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using GenericsLib.UIControls;
using GenericsLib;
using GenericsLib.UIControls.CmdBar.UserInterface;
using GenericsLib.UI.Forms;
using GenericsLib.UI.Forms.TipOfTheDay;
using GenericsLib.UI.Forms.ChangeLog;
using TeachersFriend.LicProxy;
namespace TeachersFriend.Controls
{
	/// <summary>
	/// Summary description for UIMenuHelp.
	/// </summary>
	public class UIMenuHelp :UIMenuBase
	{
		#region attributes
		#endregion


		public UIMenuHelp(UICmdManager man, CommandBarMenu mnuParent):base(man, mnuParent)
		{
 
		}

		#region Events
		#endregion

		#region methods
		#endregion

		#region Private Methods
		protected override void CreateMenu()
		{
			MenuAddItem(new CommandBarButton(TFImages_ctrl.Register,"TeachersMate registrieren....", new EventHandler(cmdRegister)));
			MenuAddSeperator();
			MenuAndToolItemAdd(new CommandBarButton(TFImages_ctrl.HelpContent,"Hilfe Inhalt", new EventHandler(cmdHelpContent)));
			MenuAndToolItemAdd(new CommandBarButton(TFImages_ctrl.HelpIndex,"Hilfe Index", new EventHandler(cmdHelpIndex)));

			MenuAddSeperator();
			MenuAndToolItemAdd(new CommandBarButton(TFImages_ctrl.Changes, "Änderungen zu Vorversionen..." , new EventHandler(cmdChangeLog)));
			MenuAddSeperator();
			MenuAddItem(new CommandBarButton(null, "Tipp des Tages...", new EventHandler(cmdTipp)));
			MenuAddSeperator();
			MenuAndToolItemAdd(new CommandBarButton(Images.Help, "Über Teacher's Mate....", new EventHandler(cmdAbout)));

		}

		#endregion	
		#region Event Handler

		public void cmdHelpContent(object sender, System.EventArgs e)
		{
			// Content and index both open the same help file name, so renaming it means changing
			// both calls.
			Help.ShowHelp(FrameForm, "tmhelp.chm");
		}

		public void cmdHelpIndex(object sender, System.EventArgs e)
		{
			Help.ShowHelpIndex(FrameForm, "tmhelp.chm");
		}

		/// <summary>
		/// Handles the tip of the day button of the mainmenu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void cmdTipp(object sender, System.EventArgs e)
		{
			frmTipOfTheDay f = new frmTipOfTheDay();
			// A form shown with ShowDialog is not disposed when it closes, so each dialog here is
			// disposed right after it returns.
			f.ShowDialog();
			f.Dispose();
		}

		/// <summary>
		/// Handles the About button of the mainmenu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void cmdAbout(object sender, System.EventArgs e)
		{
			frmSplash f = new frmSplash();
			// AutoClose has to be set before ShowDialog, which blocks until the form is closed.
			f.AutoClose = false;
			f.ShowDialog();
			f.Dispose();
		}

		/// <summary>
		/// Registers the current TeachersMate-version
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdRegister(object sender, System.EventArgs e)
		{
			LicProxy.RegWizzard.PropPageCollectionRegister pgcr = new LicProxy.RegWizzard.PropPageCollectionRegister();
			// Runs the registration wizard; nothing is read back from it here.
			pgcr.ShowWizzard();
		}
		
		private void cmdChangeLog(object sender, System.EventArgs e)
		{
			frmChangeLog f = new frmChangeLog();
			f.ShowDialog();
			f.Dispose();
		}
		#endregion

	}
}
