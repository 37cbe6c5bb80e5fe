/*
 * Separates a command from the controls that show it. A collection asks an item for a control
 * through CreateView, the item remembers every control it made, and its state setters push changes
 * to all of them. Subclasses shape the control through CreateViewItem: buttons add a menu
 * shortcut, check boxes copy the checked state, menus return one fixed drop-down item, and
 * separators return a plain separator.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GenericsLib.UIControls.CmdBar.UserInterface
{
	/// <summary>
	/// A command that may stand in several bars at once; each place shows it through a view of
	/// its own, and IsEnabled, IsChecked and a click act on all of them.
	/// </summary>
	public class CommandBarItem
	{
		protected string m_sText;
		protected Image m_oImage;
		protected bool m_bEnabled = true;
		/// <summary>
		/// Holds each live view from CreateView until RemoveView drops it, so state changes stop
		/// reaching controls that were taken off a strip.
		/// </summary>
		protected ArrayList m_lstViews = new ArrayList();
		private object m_oTag;

		public event EventHandler Click;

		public CommandBarItem(string sText)
		{
			m_sText = sText;
		}
		public string Text
		{
			get { return m_sText; }
		}
		public object Tag
		{
			get { return m_oTag; }
			set { m_oTag = value; }
		}
		public bool IsEnabled
		{
			get { return m_bEnabled; }
			set
			{
				m_bEnabled = value;
				foreach (ToolStripItem view in m_lstViews)
					view.Enabled = value;
			}
		}
		public void PerformClick()
		{
			if (Click != null)
				Click(this, EventArgs.Empty);
		}
		internal ToolStripItem CreateView(bool bToolBar)
		{
			ToolStripItem view = CreateViewItem(bToolBar);
			// A new view starts with the current enabled state, so an item disabled before it is
			// added shows as disabled.
			view.Enabled = m_bEnabled;
			m_lstViews.Add(view);
			return view;
		}
		internal void RemoveView(ToolStripItem view)
		{
			m_lstViews.Remove(view);
		}
		protected virtual ToolStripItem CreateViewItem(bool bToolBar)
		{
			if (bToolBar)
			{
				// A toolbar button with an image shows only the image and keeps its text as the
				// tooltip. Without an image, the text is shown instead.
				ToolStripButton btn = new ToolStripButton(m_oImage == null ? m_sText : null, m_oImage, new EventHandler(View_Click));
				// Mnemonic ampersands are removed for the tooltip, so "&Open" becomes "Open".
				btn.ToolTipText = m_sText.Replace("&", "");
				return btn;
			}
			return new ToolStripMenuItem(m_sText, m_oImage, new EventHandler(View_Click));
		}
		protected void View_Click(object sender, EventArgs e)
		{
			PerformClick();
		}
	}

	public class CommandBarButton : CommandBarItem
	{
		private Keys m_eShortcut = Keys.None;

		public CommandBarButton(string sText) : base(sText)
		{
		}
		public CommandBarButton(string sText, EventHandler handler) : this(null, sText, handler)
		{
		}
		public CommandBarButton(Image img, string sText, EventHandler handler) : base(sText)
		{
			m_oImage = img;
			if (handler != null)
				Click += handler;
		}
		public CommandBarButton(Image img, string sText, EventHandler handler, Keys shortcut) : this(img, sText, handler)
		{
			m_eShortcut = shortcut;
		}
		protected override ToolStripItem CreateViewItem(bool bToolBar)
		{
			ToolStripItem view = base.CreateViewItem(bToolBar);
			// Shortcuts apply only to menu views; a toolbar button for the same command gets none.
			if (view is ToolStripMenuItem && m_eShortcut != Keys.None)
			{
				((ToolStripMenuItem)view).ShortcutKeys = m_eShortcut;
			}
			return view;
		}
	}

	public class CommandBarCheckBox : CommandBarItem
	{
		private bool m_bChecked;

		public CommandBarCheckBox(string sText) : base(sText)
		{
		}
		public bool IsChecked
		{
			get { return m_bChecked; }
			set
			{
				m_bChecked = value;
				foreach (ToolStripItem view in m_lstViews)
				{
					// A view is either a menu item or a toolbar button, depending on whether the
					// base class built it for a menu or a toolbar.
					if (view is ToolStripMenuItem)
						((ToolStripMenuItem)view).Checked = value;
					else
						((ToolStripButton)view).Checked = value;
				}
			}
		}
		protected override ToolStripItem CreateViewItem(bool bToolBar)
		{
			ToolStripItem view = base.CreateViewItem(bToolBar);
			if (view is ToolStripMenuItem)
				((ToolStripMenuItem)view).Checked = m_bChecked;
			else
				((ToolStripButton)view).Checked = m_bChecked;
			return view;
		}
	}

	/// <summary>
	/// A drop-down menu; DropDown is raised each time before it opens.
	/// </summary>
	public class CommandBarMenu : CommandBarItem
	{
		/// <summary>
		/// One drop-down item is shared by every place this menu is added; CreateViewItem returns
		/// it each time instead of a new control.
		/// </summary>
		private ToolStripMenuItem m_oMenuItem;
		private CommandBarItemCollection m_oItems;

		public event EventHandler DropDown;

		public CommandBarMenu(string sText) : base(sText)
		{
			m_oMenuItem = new ToolStripMenuItem(sText);
			m_oMenuItem.DropDownOpening += new EventHandler(MenuItem_DropDownOpening);
			// Children go into the drop-down of that single item and are always built as menu
			// entries (toolbar flag false).
			m_oItems = new CommandBarItemCollection(m_oMenuItem.DropDownItems, false);
		}
		public CommandBarItemCollection Items
		{
			get { return m_oItems; }
		}
		protected override ToolStripItem CreateViewItem(bool bToolBar)
		{
			return m_oMenuItem;
		}
		private void MenuItem_DropDownOpening(object sender, EventArgs e)
		{
			if (DropDown != null)
				DropDown(this, e);
		}
	}

	public class CommandBarSeparator : CommandBarItem
	{
		public CommandBarSeparator() : base("-")
		{
		}
		/// <summary>
		/// A separator has no click handler attached, so a view never raises Click.
		/// </summary>
		protected override ToolStripItem CreateViewItem(bool bToolBar)
		{
			return new ToolStripSeparator();
		}
	}
}
