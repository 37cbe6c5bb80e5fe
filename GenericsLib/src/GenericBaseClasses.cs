/*
 * Builds a small object model: a base item with a display text and a list of name/value
 * attributes, a container holding ordered child items, and a leaf holding none. Adding an
 * attribute whose name already exists overwrites that entry's value instead of adding a second
 * entry. Containers may hold other containers, so the items form a tree.
 */
using System.Collections;
namespace GenericsLib
{
		public class GenAttrib
	{
		private string m_sName;
		private string m_sValue;
		public GenAttrib()
		{

		}
		public GenAttrib(string sName,string sValue)
		{
			m_sName = sName;
			m_sValue = sValue; 
		}
		public string Name{ get{return m_sName;} set{m_sName =value;} }
		public string Value{ get{return m_sValue;} set{m_sValue = value;} }
	}
	public class GenericBase
	{
		private string m_sDisplayText;
		/// <summary>
		/// Falls back to a fixed placeholder when the text was never set or was set to empty.
		/// </summary>
		public virtual string GetDisplayText()
		{
			if( !string.IsNullOrEmpty(m_sDisplayText) )
				return m_sDisplayText;
			else
				return "<no Display Text>";
		}
		public void SetDisplayText(string s)
		{
			m_sDisplayText = s;
		}
		public ArrayList m_lstAttributes = new ArrayList();
		public GenericBase()
		{
		}
		
		public GenAttrib AttributeGet(int index)
		{
			return (GenAttrib) m_lstAttributes[index];
		}
		public int AttributeCount(){ return m_lstAttributes.Count; }
		/// <summary>
		/// Stores the passed object only when its name is new; otherwise it copies the value into
		/// the existing entry and does not keep the object.
		/// </summary>
		public void AttributeAddOrSet(GenAttrib nga)
		{
			GenAttrib ga = AttributeFind(nga.Name);
			if( ga != null )
				ga.Value = nga.Value;
			else
				m_lstAttributes.Add( nga );
		}
		public void AttributeAddOrSet(string sName, string sValue)
		{
			GenAttrib ga = AttributeFind(sName);
			if( ga != null )
				ga.Value = sValue;
			else
			{
				ga = new GenAttrib(sName,sValue);
				m_lstAttributes.Add( ga );
			}
		}
		/// <summary>
		/// Scans linearly with case-sensitive ordinal string equality and returns the first match,
		/// or null if there is none.
		/// </summary>
		public GenAttrib	AttributeFind(string sName)
		{
			foreach(GenAttrib ga in m_lstAttributes)
				if( ga.Name == sName )
					return ga;
			return null;
		}
	}
	public class GenericContainer : GenericBase
	{
		ArrayList m_lstSubElements = new ArrayList();
		public GenericContainer()
		{
		}
		public int		SubItemCount { get{ return m_lstSubElements.Count;}}
		public GenericBase		SubItemGet(int idx)	{ return (GenericBase) m_lstSubElements[idx]; }
		public void		SubItemAdd(GenericBase Item) { m_lstSubElements.Add( Item ); }
	}
	public class GenericLeaf : GenericBase
	{
		public GenericLeaf()
		{
		}
	}
}
