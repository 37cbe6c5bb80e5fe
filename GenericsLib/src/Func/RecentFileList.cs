/*
 * Keeps a most-recent-first list of file names, persists it as RecentFiles.xml through
 * SaveableSimpleClass, and mirrors it as entries under a parent menu that is a MenuItem or a
 * CommandBarMenu. Each RecentFile remembers the menu entry built for it in RefMenu, which is not
 * serialized. Changes rebuild the menu block by removing every entry and appending all again in
 * list order. Clicking an entry finds its file by that reference and raises DoLoadRecentFileEvent
 * with the file name.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using GenericsLib.Bases;
using GenericsLib.UIControls.CmdBar.UserInterface;

namespace GenericsLib.Func
{
	[XmlRootAttribute("RecentFile",IsNullable=false)]
	public class RecentFile
	{
		public RecentFile(string sFileName)
		{
			FileName = sFileName;
		}
		public RecentFile(string sFileName, string sDisplayText)
		{
			DisplayText = sDisplayText;
			FileName = sFileName;
		}
		/// <summary>
		/// Parameterless constructor lets XmlSerializer create entries when loading.
		/// </summary>
		public RecentFile()
		{
		}
		public override string ToString()
		{
			if (DisplayText == "")
				return FileName;
			else
				return DisplayText;
		}
		/// <summary>
		/// Only FileName is compared, so a probe built from a name alone matches an entry whatever
		/// its display text.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is RecentFile && ((RecentFile)obj).FileName == this.FileName)
				return true;
			else
				return false;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}

		public string FileName;
		public string DisplayText = "";
		[XmlIgnore()]
		public object RefMenu;
	}

	[XmlRootAttribute("RecentFile",IsNullable=false)]
	public class RecentFileList : SaveableSimpleClass
	{
		[XmlArrayItem(Type = typeof(RecentFile), ElementName="Files")]
		public RollableArrayList m_RecFiles = new RollableArrayList();
		public int MaxFiles = 4;


		public RecentFileList()
		{
		}
		public RecentFileList(MenuItem par)
		{
			m_ParentMenu = par;
		}
		public RecentFileList(CommandBarMenu par)
		{
			m_ParentMenu = par;
		}

		public event LoadRecentFileEventHandler DoLoadRecentFileEvent;

		protected override string InternalGetDefaultFileName()
		{
			return "RecentFiles.xml";
		}
		protected object m_ParentMenu;

		/// <summary>
		/// Entries are taken off the old parent before switching; the new parent gets nothing until
		/// the next AppendToParent.
		/// </summary>
		public void SetParentMenu(MenuItem m)
		{
			RemoveAllFromParent();
			m_ParentMenu = m;
		}
		public void SetParentMenu(CommandBarItem m)
		{
			RemoveAllFromParent();
			m_ParentMenu = m;
		}

		public void RemoveFile(string sFileName)
		{
			RecentFile rf = (RecentFile)m_RecFiles.ElementFindEqual(new RecentFile(sFileName));
			if (rf != null)
			{
				RemoveItemFromParentMenu(rf);
				m_RecFiles.Remove(rf);
			}
		}
		public void AddFile(string sFileName)
		{
			AddFile(sFileName, sFileName);
		}
		public void AddFile(string sFileName, string sDisplayText)
		{
			// An existing name moves to the front and keeps its original display text; a new one
			// is inserted first.
			RecentFile rf = (RecentFile)m_RecFiles.ElementFindEqual(new RecentFile(sFileName));
			if (rf == null)
			{
				m_RecFiles.ElementInsertFirst(new RecentFile(sFileName, sDisplayText));
			}
			else
			{
				m_RecFiles.ElementMoveFirst(rf);
			}

			// Trims the list so at most MaxFiles entries remain; with MaxFiles 4 an added
			// fifth file drops the oldest.
			while (m_RecFiles.Count > MaxFiles)
			{
				// Index MaxFiles is the first entry past the limit; its menu entry is removed
				// before the list entry, while RefMenu is still reachable.
				RemoveItemFromParentMenu((RecentFile)m_RecFiles[MaxFiles]);
				m_RecFiles.RemoveAt(MaxFiles);
			}

			// Repopulate Menu
			RemoveAllFromParent();
			AppendToParent();
		}

		protected override object InternalGetObject2Save()
		{
			return this;
		}

		protected override void InternalSetLoadedObject(object o)
		{
			// Old menu entries must be removed while m_RecFiles still holds their RefMenu
			// references; loaded entries carry none, so AppendToParent builds fresh ones.
			RecentFileList rfl = (RecentFileList)o;
			RemoveAllFromParent();
			this.m_RecFiles = rfl.m_RecFiles;
			this.MaxFiles = rfl.MaxFiles;
			AppendToParent();
		}
		/// <summary>
		/// Does nothing for an entry without a menu reference; afterwards RefMenu is null, so a
		/// repeated removal is a no-op.
		/// </summary>
		protected void RemoveItemFromParentMenu(RecentFile rf)
		{
			if (m_ParentMenu != null && rf.RefMenu!=null)
			{
				if (m_ParentMenu is MenuItem)
				{
					MenuItem p = (MenuItem)m_ParentMenu;
					int iFoundNum = p.MenuItems.IndexOf((MenuItem)rf.RefMenu);
					if (iFoundNum != -1)
					{
						p.MenuItems.RemoveAt(iFoundNum);
					}
					rf.RefMenu = null;
				}
				if (m_ParentMenu is CommandBarMenu)
				{
					CommandBarMenu p = (CommandBarMenu)m_ParentMenu;
					CommandBarItem it = (CommandBarItem)rf.RefMenu;
					int iFoundNum = p.Items.IndexOf(it);
					if (iFoundNum != -1)
					{
						p.Items.RemoveAt(iFoundNum);
					}
					rf.RefMenu = null;
				}

			}
		}
		public void RemoveAllFromParent()
		{
			if (m_ParentMenu != null)
			{
				foreach (RecentFile rf in m_RecFiles)
				{
					RemoveItemFromParentMenu(rf);
				}
			}
		}
		public void AppendToParent()
		{
			if (m_ParentMenu != null)
			{
				foreach (RecentFile rf in m_RecFiles)
				{
					if (m_ParentMenu is MenuItem)
					{
						MenuItem mi = new MenuItem();
						// The menu shows FileName, not DisplayText.
						mi.Text = rf.FileName;
						mi.MergeType = MenuMerge.Add;
						mi.Click += new EventHandler(RecentFileMenu_Click);
						rf.RefMenu = mi;
						((MenuItem)m_ParentMenu).MenuItems.Add(mi);
					}
					if (m_ParentMenu is CommandBarMenu)
					{
						CommandBarMenu p = (CommandBarMenu)m_ParentMenu;
						CommandBarItem it = p.Items.AddButton(Images.History, rf.FileName, new System.EventHandler(RecentFileMenu_Click));
						rf.RefMenu = it;
					}
					
				}
			}
		}

		/// <summary>
		/// Matches the sender by reference against each entry's RefMenu; an unknown sender or no
		/// subscriber raises nothing.
		/// </summary>
		private void RecentFileMenu_Click(object sender, EventArgs e)
		{
			bool bFound = false;
			string s = "";
			foreach (RecentFile rf in m_RecFiles)
			{
				if (sender is MenuItem  && ((MenuItem)sender) == rf.RefMenu)
				{
					bFound = true;
					s = rf.FileName;
					break;
				}
				if (sender is CommandBarItem  && ((CommandBarItem)sender) == rf.RefMenu)
				{
					bFound = true;
					s = rf.FileName;
					break;
				}
			}
			if (bFound && DoLoadRecentFileEvent != null)
				DoLoadRecentFileEvent(s);
		}
	}
}
