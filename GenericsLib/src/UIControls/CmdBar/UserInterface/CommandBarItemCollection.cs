/*
 * Keeps a list of command items in step with a ToolStrip item collection. Add appends both the
 * item and its new view, so an item's list index equals its control's index, and RemoveAt relies
 * on this to find the control to detach.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GenericsLib.UIControls.CmdBar.UserInterface
{
	/// <summary>
	/// The items of a command bar or menu; each added item gets a view in the target strip, at the
	/// same index as the item.
	/// </summary>
	public class CommandBarItemCollection : IEnumerable
	{
		private ArrayList m_lstItems = new ArrayList();
		private ToolStripItemCollection m_oTarget;
		private bool m_bToolBar;

		internal CommandBarItemCollection(ToolStripItemCollection target, bool bToolBar)
		{
			m_oTarget = target;
			m_bToolBar = bToolBar;
		}
		public int Count
		{
			get { return m_lstItems.Count; }
		}
		public CommandBarItem this[int idx]
		{
			get { return (CommandBarItem)m_lstItems[idx]; }
		}
		public CommandBarItem Add(CommandBarItem item)
		{
			m_lstItems.Add(item);
			m_oTarget.Add(item.CreateView(m_bToolBar));
			return item;
		}
		public void AddSeparator()
		{
			Add(new CommandBarSeparator());
		}
		public CommandBarMenu AddMenu(string sText)
		{
			return (CommandBarMenu)Add(new CommandBarMenu(sText));
		}
		public CommandBarButton AddButton(Image img, string sText, EventHandler handler)
		{
			return (CommandBarButton)Add(new CommandBarButton(img, sText, handler));
		}
		public int IndexOf(CommandBarItem item)
		{
			return m_lstItems.IndexOf(item);
		}
		public void RemoveAt(int idx)
		{
			CommandBarItem item = (CommandBarItem)m_lstItems[idx];
			m_lstItems.RemoveAt(idx);
			// The view is read from the target at the same index before it is removed there. It is
			// also unregistered from the item, so later state changes skip it.
			item.RemoveView(m_oTarget[idx]);
			m_oTarget.RemoveAt(idx);
		}
		public void Clear()
		{
			// Removing from the end keeps the indices of the remaining entries unchanged.
			while (m_lstItems.Count > 0)
				RemoveAt(m_lstItems.Count - 1);
		}
		public IEnumerator GetEnumerator()
		{
			return m_lstItems.GetEnumerator();
		}
	}
}
