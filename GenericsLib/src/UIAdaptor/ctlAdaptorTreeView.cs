/*
 * Tree-view host for an adaptor hierarchy rooted at RootElement. ElementsExpandAll keeps a single
 * top node for the root and calls FlushToTree. FlushToTree recursively reconciles each node's
 * children with its adaptor's children, reusing nodes that wrap an equal object so their expansion
 * state survives a refresh. Images come from SetImage, and mouse, selection and key events are
 * forwarded to the base class helpers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GenericsLib.UIAdaptor
{
	/// <summary>
	/// Summary description for ctlAdaptorTreeView.
	/// </summary>
	public class ctlAdaptorTreeView : ctlAdaptorBase
	{
		private System.Windows.Forms.TreeView tvw;
		private System.ComponentModel.Container components = null;
		public ctlAdaptorTreeView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		public bool LabelEdit
		{
			get {return tvw.LabelEdit;}
			set {tvw.LabelEdit = value;}
		}
		/// <summary>
		/// Requires RootElement to be set. Updates happen between BeginUpdate and EndUpdate, so the
		/// rebuild redraws once.
		/// </summary>
		public void ElementsExpandAll()
		{
			tvw.BeginUpdate();
			string sText = this.RootElement.DisplayText;
			TreeNode tn = null;
			if(tvw.Nodes.Count != 1)
			{
				tvw.Nodes.Clear();
				tn = new TreeNode();
				tvw.Nodes.Add(tn);
			}
			else
				tn = tvw.Nodes[0];
			tn.Text = sText;
			tn.Tag = RootElement;
			SetImage(tn);
			FlushToTree(tn, RootElement);
			tn.Expand();
			tvw.EndUpdate();
		}

		/// <summary>
		/// Each match is removed from nodParent while searching, so duplicates of one object cannot
		/// claim the same node; two adaptors with null wrapped objects count as equal. The array
		/// fixes the final order and then replaces all old children, dropping nodes whose object
		/// disappeared.
		/// </summary>
		private void FlushToTree(
			TreeNode nodParent,
			CAdaptor conParent)
		{
			System.Windows.Forms.TreeNode[] Nodes = new TreeNode[conParent.SubItemCount];
			for(int i=0; i<conParent.SubItemCount; i++)
			{
				CAdaptor ada = conParent.SubItemGet(i);
				TreeNode nod = null;

				bool bNew = false;
				foreach (TreeNode n in nodParent.Nodes)
				{
					if(n.Tag is CAdaptor)
					{
						CAdaptor a = (CAdaptor)n.Tag;
						if(a.WrappedObject == ada.WrappedObject ||
							(a.WrappedObject != null && a.WrappedObject.Equals(ada.WrappedObject)))
						{
							nod = n;
							nodParent.Nodes.Remove(n);
							break;
						}
					}
				}
				// Only new nodes take their initial state from CAdaptorTreeView.Expanded; reused
				// nodes keep whatever state the user left them in.
				if(nod == null)
				{
					nod = new TreeNode();
					bNew = true;
				}
				Nodes[i] = nod;
				// Text and Tag must be set before SetImage, which reads both.
				nod.Text = ada.DisplayText;
				nod.Tag = ada;
				SetImage(nod);
				FlushToTree(nod, ada);
				if(bNew)
				{
					if(ada is CAdaptorTreeView && ! ((CAdaptorTreeView)ada).Expanded)
						nod.Collapse();
					else
						nod.Expand();
				}
			}
			nodParent.Nodes.Clear();
			nodParent.Nodes.AddRange(Nodes);
		}
		/// <summary>
		/// Resizes by appending placeholder nodes or removing from the front, then overwrites nodes
		/// by position and hands their children to FlushToTree.
		/// </summary>
		private void FlushToTree2(
			TreeNode nodParent,
			CAdaptor conParent)
		{
			int iSub = nodParent.Nodes.Count - conParent.SubItemCount; 
			// Add missing elements
			if(iSub < 0)
			{
				for(int i=0; i < -iSub; i++)
				{
					nodParent.Nodes.Add("New Dummy Node");
				}
			}
			// Remove too many elements
			if(iSub > 0)
			{
				for(int i=0; i<iSub; i++)
				{
					nodParent.Nodes.RemoveAt(0);
				}
			}
			for(int i=0; i<conParent.SubItemCount; i++)
			{
				CAdaptor ada = conParent.SubItemGet(i);
				TreeNode nod = nodParent.Nodes[i];

				nod.Text = ada.DisplayText;
				nod.Tag = ada;
				SetImage(nod);
				FlushToTree(nod, ada);
			}

		}
		/// <summary>
		/// Priority: the adaptor's own ImageIdx unless it is -1, then an exact-type mapping, then a
		/// text mapping when the wrapped object is null. With no match the node keeps its previous
		/// image, and nothing happens without an ImageList.
		/// </summary>
		private void SetImage(TreeNode tn)
		{
			if(tvw.ImageList == null)
				return;

			CAdaptor ada = (CAdaptor)tn.Tag;
			Object o = ada.WrappedObject;
			// Set Image explicitly per element
			if(ada.ImageIdx != -1)
			{
				tn.ImageIndex = ada.ImageIdx;
				tn.SelectedImageIndex = ada.ImageIdx;
				return;
			}
			if(o != null)
			{
				foreach (ImageMapping orm in m_lstImageMappings)
				{
					if(orm.oObjectType == o.GetType())
					{
						tn.ImageIndex = orm.iImageIdx;
						tn.SelectedImageIndex = orm.iImageIdx;
						return;
					}
				}
			}
			else
			{
				string sText = tn.Text;
				foreach (ImageMapping orm in m_lstImageMappings)
				{
					if(sText == orm.DisplayText)
					{
						tn.ImageIndex = orm.iImageIdx;
						tn.SelectedImageIndex = orm.iImageIdx;
						return;
					}
				}
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tvw = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// tvw
			// 
			this.tvw.AllowDrop = true;
			this.tvw.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.tvw.HideSelection = false;
			this.tvw.ImageIndex = -1;
			this.tvw.Location = new System.Drawing.Point(0, 0);
			this.tvw.Name = "tvw";
			this.tvw.SelectedImageIndex = -1;
			this.tvw.Size = new System.Drawing.Size(192, 384);
			this.tvw.TabIndex = 0;
			this.tvw.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvw_KeyDown);
			this.tvw.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvw_MouseDown);
			this.tvw.Click += new System.EventHandler(this.tvw_Click);
			this.tvw.DoubleClick += new System.EventHandler(this.tvw_DoubleClick);
			this.tvw.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvw_AfterSelect);
			// 
			// ctlAdaptorTreeView
			// 
			this.Controls.Add(this.tvw);
			this.Name = "ctlAdaptorTreeView";
			this.Size = new System.Drawing.Size(200, 384);
			this.Load += new System.EventHandler(this.ctlAdaptorTreeView_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctlAdaptorTreeView_KeyDown);
			this.ResumeLayout(false);

		}
		#endregion

		private void ctlAdaptorTreeView_Load(object sender, System.EventArgs e)
		{
			tvw.Width = this.Width;
		}
		private void tvw_Click(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Throws when the tree is empty; the tree has a node after ElementsExpandAll.
		/// </summary>
		public TreeNode RootTreeNode
		{
			get { return tvw.Nodes[0]; }
		}
		public override CAdaptor GetSelectedAdaptor()
		{
			TreeNode no = tvw.SelectedNode;
			if(no == null)
				return null;
			return (CAdaptor)no.Tag;
		}

		/// <summary>
		/// Clicking empty space sets SelectedNode to null, so no click event or menu follows.
		/// </summary>
		private void tvw_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TreeNode no = tvw.GetNodeAt(e.X, e.Y);
			tvw.SelectedNode = no;
			RaiseAdaptorItemClickEvent(e);
			if(e.Button == MouseButtons.Right)
			{
				CtxMenuShowAssigned(e.X, e.Y);
			}
		}
		public override System.Windows.Forms.ImageList ImageList 
		{
			get { return tvw.ImageList; }
			set	{tvw.ImageList = value;}
		}
		private void tvw_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			tvw.SelectedNode = e.Node;
			RaiseAdaptorItemChangeEvent();
		}

		private void tvw_DoubleClick(object sender, System.EventArgs e)
		{
			ExecuteDefaultMenuItem();
			RaiseAdaptorItemDoubleClickEvent(e);
		}
		public void SelectWrappedObject(object o2Select)
		{
			SelectWrappedObject(o2Select, tvw.Nodes);
		}
		private void ctlAdaptorTreeView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			base.RaiseKeyEvent(sender, e);
		}

		private void tvw_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			RaiseAdaptorControlKeyEvent(e);
		}
		/// <summary>
		/// Depth-first search in node order. A match needs a non-null target, the same runtime type
		/// and Equals, and EnsureVisible expands the ancestors.
		/// </summary>
		private bool SelectWrappedObject(object o2Find, TreeNodeCollection tnColl)
		{
			bool bFound = false;
			foreach (TreeNode tn in tnColl)
			{
				CAdaptor ada = (CAdaptor)tn.Tag;
				if(ada != null && ada.WrappedObject != null &&
					o2Find != null &&
					ada.WrappedObject.GetType() == o2Find.GetType() &&
					ada.WrappedObject.Equals(o2Find))
				{
					tvw.SelectedNode = tn;
					tn.EnsureVisible();
					return true;
				}
				bFound = SelectWrappedObject(o2Find, tn.Nodes);
				if(bFound)
					return true;
			}
			return false;
		}
	}
}
