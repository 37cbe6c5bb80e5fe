/*
 * Base for the menu helpers. The constructor stores the manager and parent menu, hooks the menu's
 * DropDown event, and then calls the virtual CreateMenu and UpdateUIState. The add helpers put a
 * button on the menu, the shared toolbar, or both. FrameForm and GetActiveSelection let subclasses
 * reach the MDI frame and the active document's selection.
 */
using System;
using System.Windows.Forms;
using GenericsLib.UIControls;
using GenericsLib.UIControls.CmdBar;
using GenericsLib.UIControls.CmdBar.UserInterface;

namespace TeachersFriend.Controls
{
	public class UIMenuBase
	{
		private CommandBarMenu m_mnuParent;
        private UICmdManager m_CmdManager;

		public CommandBarMenu ParentMenu
		{
			get
			{
				return this.m_mnuParent;
			}
		}
        public UIMenuBase(UICmdManager man,CommandBarMenu mnuParent)
		{
            this.m_CmdManager = man;
			this.m_mnuParent = mnuParent;

            // Refreshing on every drop-down keeps the enabled states in step with whichever MDI
            // child is active when the menu opens.
            mnuParent.DropDown += new System.EventHandler(this.mnuParent_DropDown);
			// These virtual calls run inside the base constructor, so a subclass's overrides
			// execute before its own constructor body. Field initializers have already run at that
			// point.
			this.CreateMenu();
			this.UpdateUIState();
		}
        public frmFrame FrameForm
        {
            get
            {
                // Returns the manager's form when it is the frame, or a document's ParentFrame
                // when it is a document, and null for any other form.
                if (this.m_CmdManager.Form is frmFrame)
                {
                    return (frmFrame)this.m_CmdManager.Form;
                }
                else if (this.m_CmdManager.Form is frmDocBase)
                {
                    return ((frmDocBase)this.m_CmdManager.Form).ParentFrame;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Returns null when the active MDI child is not a frmDocBase, including when no child is
        /// open, because "is" is false for null.
        /// </summary>
        protected object GetActiveSelection()
        {
            if (this.FrameForm.ActiveMdiChild is frmDocBase)
            {
                return ((frmDocBase)this.FrameForm.ActiveMdiChild).GetActiveSelection();
            }
            return null;
        }
		private void mnuParent_DropDown(object sender,System.EventArgs e)
		{
            this.UpdateUIState();
		}
		public virtual void UpdateUIState()
		{
		}
		protected virtual void CreateMenu()
		{
		}
		protected CommandBarItem MenuAddItem(CommandBarItem NewItem)
		{
			this.m_mnuParent.Items.Add(NewItem);
			return NewItem;
		}
		protected void MenuAddSeperator()
		{
			this.m_mnuParent.Items.AddSeparator();
		}
        /// <summary>
        /// Lets a subclass place a separator on the menu, on the toolbar, or on both.
        /// </summary>
        protected void MenuAddSeperator(bool bOnMenu, bool bOnToolBar)
        {
            if (bOnMenu)
            {
                this.m_mnuParent.Items.AddSeparator();
            }
            if (bOnToolBar)
            {
                this.m_CmdManager.ToolBar.Items.AddSeparator();
            }
        }

        /// <summary>
        /// The same button instance goes into both the menu and the toolbar collections.
        /// </summary>
        protected CommandBarButton MenuAndToolItemAdd(CommandBarButton NewItem)
        {
            this.m_mnuParent.Items.Add(NewItem);
            this.m_CmdManager.ToolBar.Items.Add(NewItem);
            return NewItem;
        }
        protected CommandBarButton ToolItemAdd(CommandBarButton NewItem)
        {
            this.m_CmdManager.ToolBar.Items.Add(NewItem);
            return NewItem;
        }

        /// <summary>
        /// Clears only the menu's items; toolbar buttons added through this helper stay.
        /// </summary>
        protected void RemoveAllItems()
		{
			this.m_mnuParent.Items.Clear();
		}
	}
}
