/*
 * Holds a tree of word cards that XmlSerializer can write and read. Each folder keeps its own
 * cards and its subfolders in two lists, which are stored as WordCards and WordCardsSubFolders
 * items, with the name as the Foldername attribute. CopyItems gathers the cards of the whole tree
 * into a single target folder.
 */
using System;
using System.Xml.Serialization;

using GenericsLib;

namespace TeachersFriend.WCardManager
{
    /// <summary>
    /// Representation eines Blockes von Wörtern 
    /// </summary>
    [XmlRootAttribute("WordCardFolder", Namespace = "", IsNullable = false)]
    public class WCardFolder
    {

        protected string m_sFolderName;
        protected string m_sDesc;


        [XmlArrayItemAttribute(Type = typeof(WCardItem), ElementName = "WordCards")]
        public RollableArrayList m_lstWordCards = new RollableArrayList();
        [XmlArrayItemAttribute(Type = typeof(WCardFolder), ElementName = "WordCardsSubFolders")]
        public RollableArrayList m_lstFolders = new RollableArrayList();


        [XmlAttributeAttribute(AttributeName = "Foldername", DataType = "string")]
        public string Foldername
        {
            get { return m_sFolderName; }
            set { m_sFolderName = value; }
        }

        public void AddFolder(WCardFolder oNew)
        {
            m_lstFolders.Add(oNew);
        }

        public void AddItem(WCardItem oNew)
        {
            m_lstWordCards.Add(oNew);
        }

        /// <summary>
        /// Sets only the name; the card and subfolder lists are already created by their
        /// initializers.
        /// </summary>
        public WCardFolder(string sFolder)
        {
            m_sFolderName = sFolder;
        }

        /// <summary>
        /// Recurses into the subfolders first and then appends this folder's own cards, without
        /// creating any new cards or subfolders in the target. For example, folder A holds card a1
        /// and subfolder B, and B holds b1: the target receives b1 first, then a1.
        /// </summary>
        public void CopyItems(WCardFolder oTargetFolder)
        {

            for (int i = 0; i < m_lstFolders.Count; i++)
            {
                WCardFolder oCurFolder = (WCardFolder)m_lstFolders[i];
                oCurFolder.CopyItems(oTargetFolder);
            }


            for (int i = 0; i < m_lstWordCards.Count; i++)
            {
                WCardItem oCurItem = (WCardItem)m_lstWordCards[i];
                oTargetFolder.AddItem(oCurItem);
            }
        }


        /// <summary>
        /// XmlSerializer needs this parameterless constructor to rebuild folders when it
        /// deserializes them.
        /// </summary>
        public WCardFolder() : base() { }

        public string Description
        {
            get { return m_sDesc;}
            set { m_sDesc = value;}
        }
    }
}
