using System;
using System.Collections;
using System.Windows.Forms;

namespace GenericsLib.UIAdaptor
{
    public delegate void AdaptorItemDoubleClickEventHandler(CAdaptor selAdaptor);
    public delegate void AdaptorItemClickEventHandler(CAdaptor selAdaptor,Object selWrappedObject,bool bRightClick);
    public delegate void AdaptorItemChangeEventHandler(CAdaptor selAdaptor);
    /// <summary>
    /// Carries both the source adaptor and the target adaptor of a drag-and-drop.
    /// </summary>
    public delegate void AdaptorItemDragDropEventHandler(CAdaptor oAdaSource, CAdaptor oAdaTarget);
    public delegate void AdaptorControlKeyPressEventHandler(Object sender, KeyEventArgs e);
    /// <summary>
    /// The handler returns the image index to show for the given adaptor.
    /// </summary>
    public delegate int Adaptor2ImageIndexEventHandler(CAdaptor selAdaptor);

    /// <summary>
    /// One node of a tree of adaptors; each wraps a domain object and carries the text, image
    /// and children that a tree or list view shows for it.
    /// </summary>
    public class CAdaptor
    {
        protected string m_sDisplayText = "";
        protected object m_oWrappedObject;
        protected object m_oDetailsLinkObject;
        protected int m_iImageIdx = -1;
        protected ArrayList m_lstSubItems = new ArrayList();

        public event Adaptor2ImageIndexEventHandler Adaptor2ImageIndexEvent;

        public CAdaptor()
        {
        }
        public string DisplayText
        {
            get { return m_sDisplayText; }
            set { m_sDisplayText = value; }
        }
        public object WrappedObject
        {
            get { return m_oWrappedObject; }
            set { m_oWrappedObject = value; }
        }
        /// <summary>
        /// Any object the caller links to this item, e.g. the detail view to show for it.
        /// </summary>
        public object DetailsLinkObject
        {
            get { return m_oDetailsLinkObject; }
            set { m_oDetailsLinkObject = value; }
        }
        /// <summary>
        /// -1 means no image of its own; a handler of Adaptor2ImageIndexEvent answers instead.
        /// </summary>
        public int ImageIdx
        {
            get
            {
                if (Adaptor2ImageIndexEvent != null)
                    return Adaptor2ImageIndexEvent(this);
                return m_iImageIdx;
            }
            set { m_iImageIdx = value; }
        }
        public int SubItemCount
        {
            get { return m_lstSubItems.Count; }
        }
        public CAdaptor SubItemGet(int idx)
        {
            return (CAdaptor)m_lstSubItems[idx];
        }
        public CAdaptor SubItemAdd(CAdaptor ada)
        {
            m_lstSubItems.Add(ada);
            return ada;
        }
        public CAdaptor SubItemAdd(string sDisplayText)
        {
            return SubItemAdd(sDisplayText, null);
        }
        public CAdaptor SubItemAdd(int iValue)
        {
            return SubItemAdd(iValue.ToString());
        }
        public CAdaptor SubItemAdd(decimal dValue)
        {
            return SubItemAdd(dValue.ToString());
        }
        public CAdaptor SubItemAdd(string sDisplayText, object oWrapped)
        {
            CAdaptor ada = CreateAdaptor();
            ada.DisplayText = sDisplayText;
            ada.WrappedObject = oWrapped;
            return SubItemAdd(ada);
        }
        /// <summary>
        /// Creates the children of SubItemAdd(string...); derived adaptors answer their own type.
        /// </summary>
        protected virtual CAdaptor CreateAdaptor()
        {
            return new CAdaptor();
        }
    }
}
