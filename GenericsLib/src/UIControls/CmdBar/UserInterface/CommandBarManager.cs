using System.Windows.Forms;

namespace GenericsLib.UIControls.CmdBar.UserInterface
{
	/// <summary>
	/// Hosts the command bars of a form at its top, the first added bar uppermost.
	/// </summary>
	public class CommandBarManager : Panel
	{
		private CommandBarCollection m_oCommandBars;

		public CommandBarManager()
		{
			m_oCommandBars = new CommandBarCollection(this);
			this.Dock = DockStyle.Top;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		}
		public CommandBarCollection CommandBars
		{
			get { return m_oCommandBars; }
		}
	}

	public class CommandBarCollection
	{
		private CommandBarManager m_oManager;

		internal CommandBarCollection(CommandBarManager man)
		{
			m_oManager = man;
		}
		public void Add(CommandBar bar)
		{
			m_oManager.Controls.Add(bar.Strip);
			// Docking places the front-most control lowest, so each new bar goes below the others.
			bar.Strip.BringToFront();
		}
	}
}
