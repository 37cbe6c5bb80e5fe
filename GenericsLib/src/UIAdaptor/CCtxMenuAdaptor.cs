/*
 * Adaptor with its own context menu; when CtxMenu is non-null, ctlAdaptorBase shows it in
 * preference to any menu registered by type.
 */
using System.Windows.Forms;

namespace GenericsLib.UIAdaptor
{
	/// <summary>
	/// Summary description for CCtxMenuAdaptor.
	/// </summary>
	public class CCtxMenuAdaptor : CAdaptor
	{
		protected ContextMenu m_ctxMenu;

		public CCtxMenuAdaptor()
		{
		}
		public ContextMenu CtxMenu
		{
			get { return m_ctxMenu; }
			set { m_ctxMenu = value; }
		}
		protected override CAdaptor CreateAdaptor()
		{
			return new CCtxMenuAdaptor();
		}
	}
}
