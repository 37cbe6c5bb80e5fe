/*
 * Builds the Edit menu and its toolbar buttons. Each command looks up the frame's active MDI child
 * and forwards to that form's own method when the type matches; otherwise it does nothing.
 * UpdateUIState enables buttons from the child's type and from the kind of object selected. It
 * runs at construction, on each drop-down and from UIMainMenu.UpdateUIStates. Copy and Paste work
 * on a focused TextBox through the clipboard.
 */
using System;
using System.Windows.Forms;
using GenericsLib.UIControls;
using GenericsLib.UIControls.CmdBar;
using GenericsLib.UIControls.CmdBar.UserInterface;
using TeachersFriend.GradeManager.UI;
using TeachersFriend.WCardManager.UI;

namespace TeachersFriend.Controls
{
    public class UIMenuEdit : UIMenuBase
    {
        private CommandBarButton m_mnuEdit_Copy;
        private CommandBarButton m_mnuEdit_Paste;
        private CommandBarButton m_mnuEdit_Delete;
        private CommandBarButton m_mnuEdit_NewTest;
        private CommandBarButton m_mnuEdit_NewPupil;
        private CommandBarButton m_mnuEdit_NewFolder;
        private CommandBarButton m_mnuEdit_EditPupil;
        private CommandBarButton m_mnuEdit_EditTest;
        private CommandBarButton m_mnuEdit_NewWordCard;
        private CommandBarButton m_mnuEdit_Properties;

        public UIMenuEdit(UICmdManager man, CommandBarMenu mnuParent)
            : base(man, mnuParent)
        {
        }

        protected override void CreateMenu()
        {
            // Toolbar-only separator. The File helper is built first in UIMainMenu, so this
            // divides its toolbar buttons from the Edit ones.
            this.MenuAddSeperator(false, true);
            this.m_mnuEdit_Copy = this.MenuAndToolItemAdd(new CommandBarButton(Images.Copy, "Kopieren", new System.EventHandler(this.cmdGenericCopyText), Keys.Control | Keys.C));
            this.m_mnuEdit_Paste = this.MenuAndToolItemAdd(new CommandBarButton(Images.Paste, "Einfügen", new System.EventHandler(this.cmdGenericPasteText), Keys.Control | Keys.V));
            // The Delete key and button forward to cmdDeleteCurrentSelection on any frmDocBase
            // child, not only word-card windows.
            this.m_mnuEdit_Delete = this.MenuAndToolItemAdd(new CommandBarButton(Images.Delete, "Löschen", new System.EventHandler(this.cmdDeleteWordCard), Keys.Delete));

            this.MenuAddSeperator(true, true);
            this.m_mnuEdit_NewTest = this.MenuAndToolItemAdd(new CommandBarButton(TFImages_ctrl.TestNew, "Neue Prüfung...", new System.EventHandler(this.cmdEditAddTest)));
            this.m_mnuEdit_NewPupil = this.MenuAndToolItemAdd(new CommandBarButton(TFImages_ctrl.PupilNew, "Neuer Schüler...", new System.EventHandler(this.cmdEditAddPupil)));
            this.m_mnuEdit_NewFolder = this.MenuAndToolItemAdd(new CommandBarButton(TFImages_ctrl.FolderNew, "Neuer Ordner...", new System.EventHandler(this.cmdEditAddFolder)));
            // The parameterless overload adds a separator to the menu only; the toolbar stays
            // unbroken here.
            this.MenuAddSeperator();
            this.m_mnuEdit_EditTest = this.MenuAndToolItemAdd(new CommandBarButton(TFImages_ctrl.EditTest, "Testergebnis/Ergebnisse bearbeiten...", new System.EventHandler(this.cmdEditTest)));
            this.m_mnuEdit_EditPupil = this.MenuAndToolItemAdd(new CommandBarButton(TFImages_ctrl.EditPupil, "Schüler bearbeiten...", new System.EventHandler(this.cmdEditPupil)));
            this.MenuAddSeperator(true, true);

            this.m_mnuEdit_NewWordCard = this.MenuAndToolItemAdd(new CommandBarButton(TFImages_ctrl.WordCardNew, "Neue Wortkarte...", new System.EventHandler(this.cmdEditAddWordCard)));
            this.MenuAddSeperator();
            this.m_mnuEdit_Properties = this.MenuAndToolItemAdd(new CommandBarButton(Images.Properties, "Eigenschaften...", new System.EventHandler(this.cmdGenericProperties)));
        }
        /// <summary>
        /// Acts only when a grade-manager window is active and passes false to cmdPupilPropOrAdd.
        /// </summary>
        public void cmdEditPupil(object sender, EventArgs e)
        {
            Form oChild = this.FrameForm.ActiveMdiChild;
            if (oChild is frmGradeMan)
            {
                frmGradeMan oFrm = (frmGradeMan)oChild;
                oFrm.cmdPupilPropOrAdd(false);
            }
        }
        public void cmdEditTest(object sender, EventArgs e)
        {
            Form oChild = this.FrameForm.ActiveMdiChild;
            if (oChild is frmGradeMan)
            {
                frmGradeMan oFrm = (frmGradeMan)oChild;
                oFrm.cmdEditActiveTestObjectGeneric();
            }
        }
        public void cmdDeleteWordCard(object sender, EventArgs e)
        {
            System.Windows.Forms.Form oChild = this.FrameForm.ActiveMdiChild;
            if (oChild is frmDocBase)
            {
                frmDocBase oDoc = (frmDocBase)oChild;
                oDoc.cmdDeleteCurrentSelection();
            }
        }
        /// <summary>
        /// The two type checks are independent, so a child matching neither leaves Properties
        /// without effect.
        /// </summary>
        public void cmdGenericProperties(object sender, EventArgs e)
        {
            System.Windows.Forms.Form oChild = this.FrameForm.ActiveMdiChild;
            if (oChild is frmWCardManager)
            {
                frmWCardManager oDoc = (frmWCardManager)oChild;
                oDoc.cmdGenericProperiesEdit(sender, e);
            }
            if (oChild is frmGradeMan)
            {
                ((frmGradeMan)oChild).cmdGenericPropertyShow();
            }
        }
        public void cmdEditAddWordCard(object sender, EventArgs e)
        {
            System.Windows.Forms.Form oChild = this.FrameForm.ActiveMdiChild;
            if (oChild is frmWCardManager)
            {
                frmWCardManager oDoc = (frmWCardManager)oChild;
                oDoc.cmdGenericNewWCard(sender, e);
            }
        }
        public void cmdEditAddPupil(object sender, EventArgs e)
        {
            Form oChild = this.FrameForm.ActiveMdiChild;
            if (oChild is frmGradeMan)
            {
                frmGradeMan oFrm = (frmGradeMan)oChild;
                oFrm.mnuGradeAddPupil_Click(sender, e);
            }
        }
        public void cmdEditAddFolder(object sender, EventArgs e)
        {
            Form oChild = this.FrameForm.ActiveMdiChild;
            if (oChild is frmGradeMan)
            {
                frmGradeMan oFrm = (frmGradeMan)oChild;
                oFrm.cmdAddFolder(sender, e);
            }
        }
        public void cmdEditAddTest(object sender, EventArgs e)
        {
            Form oChild = this.FrameForm.ActiveMdiChild;
            if (oChild is frmGradeMan)
            {
                frmGradeMan oFrm = (frmGradeMan)oChild;
                oFrm.menuItem1_Click(sender, e);
            }
        }
        /// <summary>
        /// The enabled state comes from the active child's type and from the class of the object
        /// returned by GetActiveSelection.
        /// </summary>
        public override void UpdateUIState()
        {
            bool bEnable = false;
            // Copy, Paste and Properties depend only on a document window being active, whatever
            // its kind.
            bEnable = (this.FrameForm.ActiveMdiChild is frmDocBase);
            this.m_mnuEdit_Copy.IsEnabled = bEnable;
            this.m_mnuEdit_Paste.IsEnabled = bEnable;
            this.m_mnuEdit_Properties.IsEnabled = bEnable;

            //Sonderbehandlung fuer den loeschen-Button

            object oSel = this.GetActiveSelection();
            // Starts at true, so Delete stays enabled for any child other than frmGradeMan and
            // also when no child is open. cmdDeleteWordCard then does nothing without a
            // frmDocBase.
            bEnable = true;

            //Selektionen pruefen
            if (this.FrameForm.ActiveMdiChild is frmGradeMan)
            {
                // In the grade manager, Delete is allowed only for a pupil container or a
                // NoteProvider selection.
                bEnable = (oSel is PupilFilteredTestContainer) || (oSel is GradeManager.NoteProvider);
                // Checked after the line above, so a Grade selection always ends up disabled even
                // if it also matched there.
                if (oSel is GradeManager.Grade)
                {
                    bEnable = false;    //Die Eintraege in der Klassenliste duerfen nicht geloescht werden (Anhängig als Ordner)
                }
            }
            this.m_mnuEdit_Delete.IsEnabled = bEnable;

            //Sonderbehandlung der Buttons "Neue Abfrage,Schueler,etc."
            bEnable = (this.FrameForm.ActiveMdiChild is GradeManager.UI.frmGradeMan);
            // New Folder isn't tied to the window type here; it follows the selection further
            // down.
            this.m_mnuEdit_NewTest.IsEnabled = bEnable;
            this.m_mnuEdit_NewPupil.IsEnabled = bEnable;

            bEnable = (this.FrameForm.ActiveMdiChild is WCardManager.UI.frmWCardManager);
            this.m_mnuEdit_NewWordCard.IsEnabled = bEnable;

            // These three depend only on the selection, so all are off whenever GetActiveSelection
            // returns null. Edit Test, for example, accepts a pupil container, a TestResult or a
            // TestItem.
            this.m_mnuEdit_EditPupil.IsEnabled = oSel is PupilFilteredTestContainer;
            this.m_mnuEdit_EditTest.IsEnabled = oSel is PupilFilteredTestContainer || oSel is GradeManager.TestResult || oSel is GradeManager.TestItem;
            this.m_mnuEdit_NewFolder.IsEnabled = oSel is GradeManager.TestContainer;

        }
        /// <summary>
        /// Copies the whole Text of the focused TextBox, not just its selected part. Other kinds of
        /// focused control are ignored.
        /// </summary>
        public void cmdGenericCopyText(object sender, System.EventArgs e)
        {
            if (this.FrameForm.ActiveMdiChild == null)
            {
                return;
            }
            Control oCtl = this.FrameForm.ActiveMdiChild.ActiveControl;

            if (oCtl is TextBox)
            {
                System.Windows.Forms.Clipboard.SetDataObject(((System.Windows.Forms.TextBox)oCtl).Text);
            }
        }
        /// <summary>
        /// Replaces the TextBox's entire text instead of inserting at the caret. Any exception,
        /// such as a clipboard that can't be opened, is swallowed, so the paste silently has no
        /// effect.
        /// </summary>
        public void cmdGenericPasteText(object sender, System.EventArgs e)
        {
            try
            {
                if (this.FrameForm.ActiveMdiChild == null)
                {
                    return;
                }

                Control oCtl = this.FrameForm.ActiveMdiChild.ActiveControl;

                if (oCtl is TextBox)
                {
                    IDataObject oData = System.Windows.Forms.Clipboard.GetDataObject();
                    // Checking for the Text format first makes sure GetData returns text for the
                    // string cast.
                    if (oData != null && oData.GetDataPresent(DataFormats.Text))
                    {
                        ((System.Windows.Forms.TextBox)oCtl).Text = (string)oData.GetData(DataFormats.Text);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
    }
}
