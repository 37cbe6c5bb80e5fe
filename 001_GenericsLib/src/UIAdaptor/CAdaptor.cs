using System;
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
}
