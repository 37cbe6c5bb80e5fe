/*
 * Context-menu adaptor with an Expanded flag, which ctlAdaptorTreeView reads only when it first
 * creates a node, collapsing the node when the flag is false.
 */
namespace GenericsLib.UIAdaptor
{
	/// <summary>
	/// Summary description for CAdaptorTreeView.
	/// </summary>
	public class CAdaptorTreeView : CCtxMenuAdaptor
	{
		protected bool m_bExpanded = true;

		public CAdaptorTreeView()
		{
		}

		public bool Expanded
		{
			get { return m_bExpanded; }
			set { m_bExpanded = value; }
		}
		protected override CAdaptor CreateAdaptor()
		{
			return new CAdaptorTreeView();
		}
	}
}
