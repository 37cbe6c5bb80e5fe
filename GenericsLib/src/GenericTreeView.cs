/*
 * Shows a GenericContainer tree in a WinForms TreeView and passes mouse and label-edit events on
 * as events that carry the node's GenericBase. ElementsExpandAll rebuilds the whole view from
 * RootElement and tags each node with its item, so RootElement must be set first. Node images and
 * right-click menus are chosen by matching an item's exact runtime type against registered
 * mappings, so a subclass of a registered type matches nothing. Before-edit and after-edit
 * subscribers can veto a label edit by returning false.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GenericsLib
{
	/// <summary>
	/// Summary description for GenericTreeView.
	/// </summary>
	// This should work for (almost) all kinds of objects
	public class GenericTreeView : System.Windows.Forms.UserControl
	{
		public System.Windows.Forms.TreeView tvw;
		private System.Windows.Forms.Button button1;
	

		#region properties
		private GenericContainer m_RootElement;
		public GenericContainer RootElement
		{
			set {m_RootElement=value;}
			get {return m_RootElement;}
		}
		public ImageList ImageList
		{
			set {tvw.ImageList=value;}
		}
		public bool LabelEdit
		{
			set { tvw.LabelEdit = value;}
			get { return tvw.LabelEdit;}
		}
		#endregion

		#region ImageMapping
		/// <summary>
		/// Type-to-image entries, searched in insertion order; the first exact type match wins.
		/// </summary>
		private ArrayList m_lstImageMappings = new ArrayList();
		private class ImageMapping
		{
			public int iImageIdx;
			public System.Type oObjectType;

			public ImageMapping(System.Type t, int iImgIndex)
			{
				oObjectType=t;
				iImageIdx=iImgIndex;
			}
		}
		/// <summary>
		/// Appends without checking for an existing entry for the same type, so an earlier entry
		/// shadows a later one.
		/// </summary>
		public void ImageMappingAdd(System.Type t, int iImageIdx)
		{
			ImageMapping o = new ImageMapping(t,iImageIdx);
			this.m_lstImageMappings.Add(o);
		}
		#endregion
		/// <summary>
		/// Clears and repopulates the view; the root node gets no mapped image, and every container
		/// node ends up expanded.
		/// </summary>
		public void ElementsExpandAll()
		{
			this.tvw.Nodes.Clear();
			string sDisplayName = m_RootElement.GetDisplayText();
			TreeNode  nodRoot = new TreeNode();
			nodRoot.Text = sDisplayName;
			nodRoot.Tag  = this.m_RootElement;
			tvw.Nodes.Add(nodRoot);
			FlushToTree(nodRoot, m_RootElement);
		}
		/// <summary>
		/// Depth-first: each child node is attached to its parent before recursing into it, and the
		/// parent is expanded once all its children are in.
		/// </summary>
		private void FlushToTree(TreeNode nodParent,GenericContainer  conParent)
		{
			// Iterate over elements in the element container.
			for(int t=0;t<conParent.SubItemCount;t++)
			{
				GenericBase gb = conParent.SubItemGet(t);
				TreeNode newNode = new TreeNode();
				newNode.Text = gb.GetDisplayText();
				newNode.Tag  = gb;
				// Set ImageIndex
				SetImage(newNode);
				nodParent.Nodes.Add(newNode);
				if( gb is GenericContainer)
					FlushToTree(newNode,(GenericContainer)gb);
			}
			nodParent.Expand();
		}
		// Set Image index to tree node.
		private void SetImage(TreeNode tn)
		{
			// Mappings are ignored when no ImageList is assigned; unmatched nodes keep the view's
			// default image index.
			if( tvw.ImageList == null )
				return;
			// The cast holds because FlushToTree tags every node it creates with a GenericBase.
			GenericBase oTag = (GenericBase)tn.Tag;
			// Find match first.
			foreach( ImageMapping im in m_lstImageMappings)
				if( im.oObjectType == oTag.GetType())
				{
					tn.ImageIndex = im.iImageIdx;
					tn.SelectedImageIndex = im.iImageIdx;
					return;
				}
		}

		private System.ComponentModel.Container components = null;

		public GenericTreeView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
            this.tvw = new System.Windows.Forms.TreeView();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tvw
            // 
            this.tvw.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.tvw.ImageIndex = -1;
            this.tvw.Location = new System.Drawing.Point(8, 40);
            this.tvw.Name = "tvw";
            this.tvw.SelectedImageIndex = -1;
            this.tvw.Size = new System.Drawing.Size(160, 352);
            this.tvw.TabIndex = 0;
            this.tvw.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvw_MouseDown);
            this.tvw.DoubleClick += new System.EventHandler(this.tvw_DoubleClick);
            this.tvw.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvw_AfterSelect);
            this.tvw.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvw_AfterLabelEdit);
            this.tvw.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvw_BeforeLabelEdit);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(8, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(56, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // GenericTreeView
            // 
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tvw);
            this.Name = "GenericTreeView";
            this.Size = new System.Drawing.Size(176, 400);
            this.Load += new System.EventHandler(this.GenericTreeView_Load);
            this.ResumeLayout(false);

        }
		#endregion

		#region BeforeLabelEdit
		/// <summary>
		/// A false return cancels the edit before it starts; with several subscribers only the last
		/// one's return value counts.
		/// </summary>
		public delegate bool GenericBeforeLabelEditHandler(TreeNode tn,GenericBase genBase);
		public event GenericBeforeLabelEditHandler GenericBeforeLabelEdit;
		#endregion

		#region AfterLabelEdit
		/// <summary>
		/// As with the before-edit event, only the last subscriber's return value is used.
		/// </summary>
		public delegate bool GenericAfterLabelEditHandler(TreeNode tn,GenericBase genBase);
		public event GenericAfterLabelEditHandler GenericAfterLabelEdit;
		#endregion
		#region DoubleClick
		public delegate void GenericDoubleClickEventHandler(TreeNode tn,GenericBase genBase,bool bRightClick);
		public	event GenericDoubleClickEventHandler GenericOnDoubleClick;
		#endregion

		#region Click
		public delegate void GenericClickEventHandler(TreeNode tn,GenericBase genBase,bool bRightClick);
		public	event GenericClickEventHandler GenericOnClick;
		#endregion


		private void tvw_DoubleClick(object sender, System.EventArgs e)
		{
			// Acts on the selected node; the right-click flag is always false for double-clicks.
			TreeNode tn = tvw.SelectedNode;
			if( tn == null )
				return;
			if(tn.Tag is GenericBase)
			{
				GenericBase genBase = (GenericBase)tn.Tag;
				if( GenericOnDoubleClick != null )
					GenericOnDoubleClick(tn,genBase,false);
			}
		}

		private void tvw_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The node under the pointer: the selection changes only after mouse-down.
			TreeNode tn = tvw.GetNodeAt(e.X, e.Y);
			if( tn == null )
				return;
			// Only the first registration whose type equals the item's exact type opens, at the
			// pointer position.
			GenericBase genBase = (GenericBase)tn.Tag;
			if( e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				// Check if contextmenu is defined for this
				foreach( CtxMenuMapping cm in m_lstContextMenuMappings)
					if( cm.m_oMenuOnType == genBase.GetType())
					{
						cm.m_oMenu.Show(tvw,new Point(e.X,e.Y));
						break;
					}
			}
			// The click event is raised after the menu lookup and reports whether the right button
			// was pressed.
			if( tn.Tag is GenericBase)
			{
				genBase = (GenericBase)tn.Tag;
				if( GenericOnClick != null )
					GenericOnClick(tn,genBase,e.Button == System.Windows.Forms.MouseButtons.Right);
			}
		}

		private void tvw_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			TreeNode tn = e.Node;
			if( tn == null )
				return;
			if(tn.Tag is GenericBase)
			{
				GenericBase genBase = (GenericBase)tn.Tag;
				// With no subscriber the edit proceeds.
				if( GenericBeforeLabelEdit != null )
					e.CancelEdit = !GenericBeforeLabelEdit(tn,genBase);
			}
		}
		private void tvw_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			TreeNode tn = e.Node;
			if( tn == null )
				return;
			if(tn.Tag is GenericBase)
			{
				GenericBase genBase = (GenericBase)tn.Tag;
				// The subscriber sees the new label as the node's text; false restores the old one.
				string sOldText = tn.Text;
				// Label is null when the user cancels the edit, and the text then stays as it was.
				if( e.Label != null )
					tn.Text = e.Label;
				if( GenericAfterLabelEdit != null && !GenericAfterLabelEdit(tn,genBase) )
				{
					e.CancelEdit = true;
					tn.Text = sOldText;
				}
			}
		}
		private void tvw_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			
		}
		/// <summary>
		/// Pairs a context menu with the exact item type it opens for.
		/// </summary>
		public class CtxMenuMapping
		{
			public ContextMenu m_oMenu;
			public Type m_oMenuOnType;
		}
		protected ArrayList m_lstContextMenuMappings = new ArrayList();
		/// <summary>
		/// With several registrations for one type, the earliest wins.
		/// </summary>
		public void RegisterContextMenu(ContextMenu menu, Type ObjectType)
		{
			CtxMenuMapping cm = new CtxMenuMapping();
			cm.m_oMenu =menu;
			cm.m_oMenuOnType = ObjectType;
			m_lstContextMenuMappings.Add(cm);
		}
		private void GenericTreeView_Load(object sender, System.EventArgs e)
		{
		
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			
		}

	}
}
