/*
 * Owns one CommandBarManager that holds a menu bar and a toolbar, added in that order by the
 * constructor, and places the manager on whichever form is assigned. Setting Form removes the
 * manager from the previous form's controls before adding it to the new one, and setting null only
 * detaches it. Top-level menus are created on the menu bar, and MenuAndToolItemAdd puts the same
 * button object into both a menu and the toolbar.
 */
using GenericsLib.UIControls.CmdBar.UserInterface;

namespace GenericsLib.UIControls
{
    public class UICmdManager
    {
        private CommandBarManager m_commandBarManager = new CommandBarManager();
        private CommandBar m_menuBar = new CommandBar(CommandBarStyle.Menu);
        private CommandBar m_toolBar = new CommandBar(CommandBarStyle.ToolBar);
        protected System.Windows.Forms.Form m_oForm;

        public CommandBar ToolBar
        {
            get { return m_toolBar; }
        }
        public System.Windows.Forms.Form Form
        {
            get { return m_oForm;  }
            set 
            {
                if(m_oForm != null)
                    m_oForm.Controls.Remove(m_commandBarManager);
                m_oForm = value;
                if(m_oForm != null)
                    m_oForm.Controls.Add(m_commandBarManager);
            }
        }
    
        public UICmdManager() 
        {
            // Add viewable CommandBars to the CommandBarManager
            m_commandBarManager.CommandBars.Add(m_menuBar);
            m_commandBarManager.CommandBars.Add(m_toolBar);
        }

        /// <summary>
        /// Add an item to a Command bar
        /// </summary>
        /// <param name="oParentMenuItem"></param>
        /// <param name="NewItem"></param>
        /// <returns></returns>
        public CommandBarButton MenuAddItem(CommandBarMenu oParentMenuItem, CommandBarButton NewItem)
        {
            // Returns the passed button so the caller can keep it or chain further calls.
            oParentMenuItem.Items.Add(NewItem);
            return NewItem;
        }
        public void MenuAddSeperator(CommandBarMenu oParentMenuItem){ oParentMenuItem.Items.AddSeparator();}
        public CommandBarMenu MainMenuAdd(string text){ return m_menuBar.Items.AddMenu(text); }
        public CommandBarButton MenuAndToolItemAdd(CommandBarMenu oParentMenuItem, CommandBarButton NewItem)
        {
            oParentMenuItem.Items.Add(NewItem);
            m_toolBar.Items.Add(NewItem);
            return NewItem;
        }
    }
}
