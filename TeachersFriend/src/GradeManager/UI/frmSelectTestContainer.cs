/*
 * Dialog that shows the class and its nested containers as a tree and returns the node the user
 * picks as the move target. Init must be called before the dialog is shown. The excluded container
 * is left out together with all of its descendants.
 */
using System;
using System.Windows.Forms;

namespace TeachersFriend.GradeManager.UI
{
	/// <summary>
	/// Auswahl der Klasse oder einer Kategorie als Ziel beim Verschieben; die verschobene
	/// Kategorie und ihre Unterkategorien werden nicht angeboten.
	/// </summary>
	public class frmSelectTestContainer : TeachersFriend.frmDialogBase
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TreeView tvwContainers;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private TestContainer m_oTarget;

		public frmSelectTestContainer()
		{
			InitializeComponent();
		}

		public void Init(Grade g, TestContainer oIgnore)
		{
			tvwContainers.Nodes.Clear();
			TreeNode oRoot = AddContainer(tvwContainers.Nodes, g, g.GetDisplayText(), oIgnore);
			tvwContainers.ExpandAll();
			tvwContainers.SelectedNode = oRoot;
			// Set explicitly so the class is the target even if assigning SelectedNode raises no
			// AfterSelect before the form is shown.
			m_oTarget = g;
		}

		private TreeNode AddContainer(TreeNodeCollection nodes, TestContainer tc, string sText, TestContainer oIgnore)
		{
			TreeNode n = new TreeNode(sText);
			n.Tag = tc;
			nodes.Add(n);
			foreach (TestContainer sub in tc.SubContainers)
			{
				// Skipping the node here also skips the recursion into it, so none of its
				// subcontainers appear.
				if (sub != oIgnore)
					AddContainer(n.Nodes, sub, sub.Titel, oIgnore);
			}
			return n;
		}

		/// <summary>
		/// Holds the last selected container whether the dialog was confirmed or cancelled, so the
		/// caller must check the dialog result.
		/// </summary>
		public TestContainer TargetTestContainer
		{
			get { return m_oTarget; }
		}

		private void tvwContainers_AfterSelect(object sender, TreeViewEventArgs e)
		{
			m_oTarget = (TestContainer)e.Node.Tag;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.tvwContainers = new System.Windows.Forms.TreeView();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(296, 16);
			this.label1.Text = "Wohin soll verschoben werden?";
			// 
			// tvwContainers
			// 
			this.tvwContainers.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.tvwContainers.HideSelection = false;
			this.tvwContainers.Location = new System.Drawing.Point(16, 32);
			this.tvwContainers.Name = "tvwContainers";
			this.tvwContainers.Size = new System.Drawing.Size(296, 200);
			this.tvwContainers.TabIndex = 0;
			this.tvwContainers.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwContainers_AfterSelect);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(144, 240);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(232, 240);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Abbrechen";
			// 
			// frmSelectTestContainer
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(328, 272);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tvwContainers);
			this.Controls.Add(this.label1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectTestContainer";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Verschieben";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
