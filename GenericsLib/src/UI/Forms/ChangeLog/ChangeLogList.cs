/*
 * Persists a change log as ChangeLog.xml: a list of entries, each with a header and a list of
 * dated bullets. The list serializes itself, and a successful Load swaps in the loaded entry list.
 */
using System;
using GenericsLib.Bases;
using System.Xml.Serialization;
using System.Collections;

namespace GenericsLib.UI.Forms.ChangeLog
{
	[XmlRootAttribute("ChangeLogList",IsNullable=false)]
	public class ChangeLogList : SaveableSimpleClass
	{
		protected ArrayList m_arrLogEntries = new ArrayList();

		/// <summary>
		/// Declaring the item type lets XmlSerializer write and read the untyped ArrayList elements
		/// as Entry elements.
		/// </summary>
		[XmlArrayItem(Type=typeof(ChangeLogEntry),ElementName="Entry")]
		public ArrayList ChangeLogEntries
		{
			get
			{
				return m_arrLogEntries;
			}
			set
			{
				m_arrLogEntries = value;
			}
		}

		public ChangeLogList()
		{
		}

		protected override string InternalGetDefaultFileName()
		{
			return "ChangeLog.xml";
		}

		protected override object InternalGetObject2Save()
		{
			return this;
		}

		protected override void InternalSetLoadedObject(object o)
		{
			ChangeLogList sw = (ChangeLogList)o;
			this.m_arrLogEntries = sw.m_arrLogEntries;
		}
	}

	[XmlRootAttribute("ChangeLogEntry",IsNullable=false)]
	public class ChangeLogEntry
	{
		public string Header
		{
			get
			{
				// XmlSerializer reads this getter too, so an entry with an empty header is saved
				// with the placeholder text as its header.
				if (m_sHeader != "")
					return m_sHeader;
				else
					return "<Keine Eintragung>";
			}
			set
			{
				m_sHeader = value;
			}
		}
		public void AddBullet(string sType, string sDesc, int iSpanH)
		{
			// Every bullet gets the current date as day and month, e.g. "27.2.".
			ChangeLogBullet clb = new ChangeLogBullet(DateTime.Now.ToString("d.M."), sType, sDesc, iSpanH);
			Bullets.Add(clb);
		}

		protected string m_sHeader = "";

		protected ArrayList m_lstBullets = new ArrayList();

		[XmlArrayItem(Type=typeof(ChangeLogBullet),ElementName="Bullet")]
		public ArrayList Bullets
		{
			get
			{
				return m_lstBullets;
			}
			set
			{
				m_lstBullets = value;
			}
		}
	}

	[XmlRootAttribute("ChangeLogBullet",IsNullable=false)]
	public class ChangeLogBullet
	{
		public string Type;
		public string Desc;
		public string DateString;
		public int SpanH;

		public ChangeLogBullet(string sDatestring, string sType, string sDesc, int iSpanH)
		{
			DateString = sDatestring;
			Type = sType;
			Desc = sDesc;
			SpanH = iSpanH;
		}

		/// <summary>
		/// Parameterless constructor needed by XmlSerializer to create bullets on load.
		/// </summary>
		public ChangeLogBullet()
		{
		}
	}
}
