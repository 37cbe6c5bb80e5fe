/*
 * Builds the frame window's main menu bar as five top-level menus, in the order File, Edit,
 * Extras, Window, Help. Each menu is handed to a helper object that fills it. UpdateUIStates
 * refreshes only the File and Edit helpers.
 */
using GenericsLib.UIControls;
using GenericsLib.UIControls.CmdBar;
using GenericsLib.UIControls.CmdBar.UserInterface;

namespace TeachersFriend.Controls
{
    public class UIMainMenu : GenericsLib.UIControls.UICmdManager
	{
        private CommandBarMenu m_mnuFile;
        private CommandBarMenu m_mnuEdit;
        private CommandBarMenu m_mnuExtras;
        private CommandBarMenu m_mnuWindow;
		private CommandBarMenu m_mnuHelp;

        private UIMenuFile m_oFileMenu;
		private UIMenuWindowList m_oWindowListMenu;
		private UIMenuEdit m_oEditMenu;
		private UIMenuExtras m_oExtrasMenu;
		private UIMenuHelp m_oHelpMenu;

        public frmFrame FrameForm
        {
            get
            {
                // The cast throws InvalidCastException if m_oForm holds anything other than a
                // frmFrame; the constructor stores one.
                return (frmFrame)this.m_oForm;
            }
        }
		public UIMainMenu(frmFrame f)
		{
            // Set before any helper is built, because each helper's constructor already calls
            // UpdateUIState, which reads the frame through the manager.
            this.m_oForm = f;

            // The order of the MainMenuAdd calls sets the left-to-right order on the bar, and "&"
            // marks each menu's access key.
            this.m_mnuFile = this.MainMenuAdd("&Datei");
			this.m_oFileMenu = new UIMenuFile(this,this.m_mnuFile);

            this.m_mnuEdit = this.MainMenuAdd("&Bearbeiten");
			this.m_oEditMenu = new UIMenuEdit(this,this.m_mnuEdit);

			this.m_mnuExtras = this.MainMenuAdd("&Extras");
			this.m_oExtrasMenu = new UIMenuExtras(this,this.m_mnuExtras);

            this.m_mnuWindow = this.MainMenuAdd("&Fenster");
            this.m_oWindowListMenu = new UIMenuWindowList(this, this.m_mnuWindow);

			this.m_mnuHelp = this.MainMenuAdd("&Hilfe");
			this.m_oHelpMenu = new UIMenuHelp(this,this.m_mnuHelp);
		}
		/// <summary>
		/// Extras, Window and Help are not refreshed here. Extras keeps the empty base
		/// UpdateUIState.
		/// </summary>
		public void UpdateUIStates()
		{
			this.m_oFileMenu.UpdateUIState();
			this.m_oEditMenu.UpdateUIState();
		}
	}
}
