/*
 * Base user control for showing a CAdaptor hierarchy. It keeps the root adaptor, image mappings
 * and context-menu mappings, and turns the selected adaptor into events, menus and default
 * actions. Subclasses supply the actual control by overriding GetSelectedAdaptor and ImageList. In
 * the base class both return null, so every selection-driven helper here does nothing until a
 * subclass reports a selection. Subclass input handlers call the protected Raise* methods,
 * CtxMenuShowAssigned and ExecuteDefaultMenuItem.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;

namespace GenericsLib.UIAdaptor
{
	/// <summary>
	/// Summary description for ctlAdaptorBase.
	/// </summary>
	public class ctlAdaptorBase : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Pairs a menu with a wrapped-object type; a null type matches any non-null wrapped
		/// object.
		/// </summary>
		public class CtxMenuMapping
		{
			public ContextMenu m_oMenu;
			public Type m_oMenuOnType;

			public CtxMenuMapping() {}
		}

		/// <summary>
		/// Holds either a type or a display text and leaves the other null; text mappings are
		/// consulted only for adaptors whose wrapped object is null.
		/// </summary>
		protected class ImageMapping
		{
			public int iImageIdx;
			public Type oObjectType;
			public string DisplayText;

			public ImageMapping(Type t, int iImgIndex)
			{
				oObjectType = t;
				iImageIdx = iImgIndex;
			}
			public ImageMapping(string t, int iImgIndex)
			{
				DisplayText = t;
				iImageIdx = iImgIndex;
			}
		}
		private System.ComponentModel.Container components = null;
		public event AdaptorItemClickEventHandler AdaptorItemClickEvent;
		public event AdaptorItemChangeEventHandler AdaptorItemChangeEvent;
		public event AdaptorItemDoubleClickEventHandler AdaptorItemDoubleClickEvent;
		public event AdaptorControlKeyPressEventHandler AdaptorControlKeyPressEvent;
		protected System.Collections.ArrayList m_lstImageMappings = new System.Collections.ArrayList();
		protected System.Collections.ArrayList m_lstContextMenuMappings = new System.Collections.ArrayList();
		protected CAdaptor m_RootElement = null;

		public ctlAdaptorBase()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		public CAdaptor RootElement
		{
			get { return m_RootElement; }
			set { m_RootElement = value; }
		}
		public virtual System.Windows.Forms.ImageList ImageList
		{
			set {}
			get { return null;}
		}
		public void ImageMappingAdd(Type t, int iImageIdx)
		{
			ImageMapping orm = new ImageMapping(t, iImageIdx);
			m_lstImageMappings.Add(orm);
		}
		public void ImageMappingAdd(string s, int iImageIdx)
		{
			ImageMapping orm = new ImageMapping(s, iImageIdx);
			m_lstImageMappings.Add(orm);
		}
		/// <summary>
		/// Mappings are searched in registration order and the first match wins, so register a
		/// null-type catch-all last.
		/// </summary>
		public void RegisterContextMenu(ContextMenu menu, Type ObjectType)
		{
			CtxMenuMapping mapping = new CtxMenuMapping();
			mapping.m_oMenu = menu;
			mapping.m_oMenuOnType = ObjectType;
			m_lstContextMenuMappings.Add(mapping);
		}
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// ctlAdaptorBase
			// 
			this.Name = "ctlAdaptorBase";
			this.Size = new System.Drawing.Size(448, 280);
			this.Load += new System.EventHandler(this.ctlAdaptorBase_Load);

		}
		#endregion

		private void ctlAdaptorBase_Load(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Matches the exact runtime type only, so subclasses of a mapped type get no image, and
		/// returns -1 when nothing matches. Example: mappings [(string,2),(int,5)] and a wrapped 7
		/// give 5.
		/// </summary>
		protected int Object2ImageIndex(CAdaptor ada)
		{
			object oObject = ada.WrappedObject;
			
			if(oObject != null)
			{
				foreach (ImageMapping orm in m_lstImageMappings)
				{
					if(orm.oObjectType == oObject.GetType())
						return orm.iImageIdx;
				}
			}
			else
			{
				string sText = ada.DisplayText;
				foreach (ImageMapping orm in m_lstImageMappings)
				{
					if(sText == orm.DisplayText)
						return orm.iImageIdx;
				}
			}
			return -1;
		}
		public virtual CAdaptor GetSelectedAdaptor()
		{
			return null;
		}
		public object GetSelectedInnerObject()
		{
			CAdaptor ada = GetSelectedAdaptor();
			if(ada != null)
				return ada.WrappedObject;
			else 
				return null;
		}
		/// <summary>
		/// Lookup order: first the adaptor's own CtxMenu, if it is a CCtxMenuAdaptor with a menu
		/// set. Otherwise the first registered mapping whose type is null or equals the wrapped
		/// object's exact type. Adaptors with a null wrapped object only get a menu of their own.
		/// </summary>
		protected ContextMenu GetSelectedContextMenu()
		{
			CAdaptor ada = GetSelectedAdaptor();
			if(ada == null)
				return null;

			if(ada is CCtxMenuAdaptor)
			{
				CCtxMenuAdaptor a = (CCtxMenuAdaptor)ada;
				if(a.CtxMenu != null)
				{
					return a.CtxMenu;
				}
			}
			foreach (CtxMenuMapping orm in m_lstContextMenuMappings)
			{
				if(ada.WrappedObject != null)
				{
					if(orm.m_oMenuOnType == null ||
						orm.m_oMenuOnType == ada.WrappedObject.GetType())
					{ return orm.m_oMenu; }
				}
			}
			return null;
		}
		
		/// <summary>
		/// Clicks every menu item flagged DefaultItem in the selected adaptor's menu; nothing
		/// happens when there is no selection or no menu.
		/// </summary>
		protected void ExecuteDefaultMenuItem()
		{
			ContextMenu cm = GetSelectedContextMenu();
			if(cm != null)
			{
				foreach (MenuItem mi in cm.MenuItems)
				{
					if(mi.DefaultItem)
						mi.PerformClick();
				}
			}
		}
		protected void CtxMenuShowAssigned(int iPosX, int iPosY)
		{
			ContextMenu cm = GetSelectedContextMenu();
			if(cm != null)
			{
				cm.Show(this, new System.Drawing.Point(iPosX, iPosY)); 
			}
		}
		/// <summary>
		/// Returns without raising when nothing is selected; the third argument tells handlers
		/// whether the right button was pressed.
		/// </summary>
		protected void RaiseAdaptorItemClickEvent(System.Windows.Forms.MouseEventArgs e)
		{
			if(AdaptorItemClickEvent != null)
			{
				CAdaptor ada = GetSelectedAdaptor();
				if(ada == null)
					return;
				AdaptorItemClickEvent(ada,
					ada.WrappedObject, e.Button == MouseButtons.Right);
			}
		}
		protected void RaiseAdaptorItemDoubleClickEvent(System.EventArgs e)
		{
			if(AdaptorItemDoubleClickEvent != null)
			{
				CAdaptor ada = GetSelectedAdaptor();
				if(ada == null)
					return;
				AdaptorItemDoubleClickEvent(ada);
			}
		}
		protected void RaiseAdaptorControlKeyEvent(System.Windows.Forms.KeyEventArgs e)
		{
			if(AdaptorControlKeyPressEvent != null)
				AdaptorControlKeyPressEvent(this, e);
		}
		protected void RaiseAdaptorItemChangeEvent()
		{
			if(AdaptorItemChangeEvent != null)
			{
				CAdaptor ada = GetSelectedAdaptor();
				if(ada == null)
					return;
				AdaptorItemChangeEvent(ada);
			}
		}
	}
}
