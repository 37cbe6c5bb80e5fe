/*
 * Builds the File menu and its toolbar buttons, then enables or disables them to match the active
 * MDI child. CreateMenu adds the items and keeps four of them in fields, and UpdateUIState reads
 * those fields, so it must run only after CreateMenu. Most commands go straight to the frame form.
 * Print, pupil import and the toolbar's new-archive button instead go through handlers here that
 * check the active child's type first.
 */
using System;
using GenericsLib.UIControls;
using GenericsLib.UIControls.CmdBar.UserInterface;
using System.Windows.Forms;
using TeachersFriend.GradeManager.UI;
using TeachersFriend.WCardManager.UI;
using GenericsLib;
namespace TeachersFriend.Controls
{
	/// <summary>
	/// Summary description for UIMenuFile.
	/// </summary>
	public class UIMenuFile : UIMenuBase
	{
		#region attributes
		/// <summary>
		/// Kept from CreateMenu so UpdateUIState can switch them on and off; the other items are
		/// not kept.
		/// </summary>
		CommandBarItem m_mnuFile_Save;
		CommandBarItem m_mnuFile_SaveAs;
		CommandBarItem m_mnuFile_Print;
		CommandBarItem m_mnuFile_Import;
		#endregion


		public UIMenuFile(UICmdManager man, CommandBarMenu mnuParent):base(man, mnuParent)
		{

		}
		#region UIMenuBase Members

		public override void UpdateUIState()
		{
			// Both save items start disabled and are turned back on below only for a document
			// window. With no MDI child, ActiveMdiChild is null, every is test is false, and all
			// four items end up disabled.
			m_mnuFile_Save.IsEnabled  = false;
			m_mnuFile_SaveAs.IsEnabled = false;

            object child = FrameForm.ActiveMdiChild;
            
            m_mnuFile_Print.IsEnabled = (child is frmWCardManager);
            m_mnuFile_Import.IsEnabled = (child is frmGradeMan );
            
			if ( ( FrameForm.ActiveMdiChild) is frmDocBase)
			{
				m_mnuFile_SaveAs.IsEnabled = true;
				frmDocBase child2 = ((frmDocBase)(FrameForm.ActiveMdiChild));
				// Save follows the document's dirty flag, while Save As stays available even for
				// an unchanged document.
				m_mnuFile_Save.IsEnabled = child2.DocumentDirty;
			}

		}

		protected override void CreateMenu()
		{
			MenuAddItem(new CommandBarButton(Images.New,"Neues &Wortkartenarchiv", new EventHandler(FrameForm.cmdNewWordCard), Keys.Control | Keys.W));
			MenuAddItem(new CommandBarButton(Images.New,"Neues &Klassenarchiv", new EventHandler(FrameForm.cmdNewGrade), Keys.Control | Keys.K));
            //Tool menu herstellen:
            ToolItemAdd(new CommandBarButton(Images.New, "Neues Archiv", new EventHandler(this.cmdNewArchiv)));
			MenuAndToolItemAdd(new CommandBarButton(Images.Open,"&Öffnen...", new EventHandler(FrameForm.cmdShowDialogAndLoadFile), Keys.Control | Keys.O));
			this.m_mnuFile_Save = MenuAndToolItemAdd(new CommandBarButton(Images.Save,"&Speichern", new EventHandler(FrameForm.cmdGenericSave), Keys.Control | Keys.A));
			this.m_mnuFile_SaveAs = MenuAddItem(new CommandBarButton(null,"Speichern &unter...", new EventHandler(FrameForm.cmdGenericSaveAs), Keys.Control | Keys.U));
			MenuAddSeperator();
			m_mnuFile_Import = MenuAddItem(new CommandBarButton( TFImages_ctrl.ImportPupils, "Schülerliste importieren...", new EventHandler(this.cmdImportPupilMultiple)));
			m_mnuFile_Print = MenuAndToolItemAdd(new CommandBarButton(Images.Print, "Drucken...", new EventHandler(cmdGenericPrint), Keys.Control | Keys.P));
			MenuAddSeperator();
			MenuAddItem(new CommandBarButton("&Beenden", new EventHandler(FrameForm.cmdClose)));

			MenuAddSeperator();
			// The recent-files list is given this menu before it loads its entries.
			FrameForm.RecentFiles.SetParentMenu(ParentMenu);
			FrameForm.RecentFiles.Load();

		}
		#endregion
		#region Private Methods
		/// <summary>
		/// Does nothing unless the active child is a word-card manager, the only case in which
		/// UpdateUIState enables Print.
		/// </summary>
		public void cmdGenericPrint (object sender, EventArgs e)
		{
			Form child = FrameForm.ActiveMdiChild;
			if (child is frmWCardManager)
			{
				frmWCardManager wch = (frmWCardManager) child;
				wch.cmdPrint();
			}
		}

		public void cmdImportPupilMultiple(object sender, System.EventArgs e)
		{
			Form child = FrameForm.ActiveMdiChild;
			if ( child is frmGradeMan)
			{
				frmGradeMan gmc = (frmGradeMan) child;
				gmc.cmdGradeAddPupilMultiple(null,null);
			}
		}
        private void cmdNewArchiv(object sender, System.EventArgs e)
        {
            // A cancel can arrive either as WizzardCanceled or as wizCanceledException, and both
            // end with no archive created.
            try
            {
                // 1st display dialog to select what kind of file should be opened:
                TeachersFriend.Controls.wizStartup.PropPageCollectionWizStartup pgc = new TeachersFriend.Controls.wizStartup.PropPageCollectionWizStartup(null);
                pgc.ShowWizzard();
                if (!pgc.WizzardCanceled)
                {
                    // Any choice other than these two values creates nothing.
                    if (pgc.eDoWhat == Controls.wizStartup.eStartupEnum.eNewGrade)
                        FrameForm.cmdNewGrade(null, null);
                    if (pgc.eDoWhat == Controls.wizStartup.eStartupEnum.eNewWCard)
                        FrameForm.cmdNewWordCard(null, null);
                }
            }
            catch (TeachersFriend.Controls.wizStartup.wizCanceledException) { }

        }

		#endregion
	}
}
