using System.Windows.Forms;

namespace GenericsLib.UIControls.CmdBar.UserInterface
{
	/// <summary>
	/// A menu bar or a toolbar, shown by the CommandBarManager it is added to.
	/// </summary>
	public class CommandBar
	{
		private ToolStrip m_oStrip;
		private CommandBarItemCollection m_oItems;

		public CommandBar(CommandBarStyle style)
		{
			if (style == CommandBarStyle.Menu)
				m_oStrip = new MenuStrip();
			else
				m_oStrip = new ToolStrip();
			m_oStrip.Dock = DockStyle.Top;
			m_oItems = new CommandBarItemCollection(m_oStrip.Items, style == CommandBarStyle.ToolBar);
		}
		public CommandBarItemCollection Items
		{
			get { return m_oItems; }
		}
		public ToolStrip Strip
		{
			get { return m_oStrip; }
		}
	}
}
