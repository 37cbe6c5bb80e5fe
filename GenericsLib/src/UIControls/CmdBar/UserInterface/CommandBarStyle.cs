/*
 * Gives the two styles a command bar is built with: menu or toolbar.
 */
using System.Windows.Forms;

namespace GenericsLib.UIControls.CmdBar.UserInterface
{
	public enum CommandBarStyle
	{
		Menu,
		ToolBar
	}
}
