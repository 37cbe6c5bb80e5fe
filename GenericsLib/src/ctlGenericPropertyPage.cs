/*
 * Fills a two-column details list view with the attributes of an assigned GenericBase, one row per
 * attribute with the name in the first column and the value in the second, in attribute order. The
 * rows are rebuilt from scratch whenever BaseObject is set and again on Load. The list does not
 * follow later attribute changes, so UpdateView must be called again to refresh it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GenericsLib
{
	/// <summary>
	/// Shows the attributes of a GenericBase as name/value rows.
	/// </summary>
	public class ctlGenericPropertyPage : System.Windows.Forms.UserControl
	{
		private GenericBase m_oBaseObject;
		public GenericBase BaseObject
		{
			get
			{
				return m_oBaseObject;
			}
			set
			{
				m_oBaseObject=value;
				UpdateView();
			}
		}
		private System.Windows.Forms.ListView lvwDetails;
		private System.Windows.Forms.ColumnHeader hdrName;
		private System.Windows.Forms.ColumnHeader hdrValue;
		private System.ComponentModel.Container components = null;

		public ctlGenericPropertyPage()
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lvwDetails = new System.Windows.Forms.ListView();
            this.hdrName = new System.Windows.Forms.ColumnHeader();
            this.hdrValue = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvwDetails
            // 
            this.lvwDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.lvwDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                         this.hdrName,
                                                                                         this.hdrValue});
            this.lvwDetails.GridLines = true;
            this.lvwDetails.HideSelection = false;
            this.lvwDetails.Location = new System.Drawing.Point(16, 8);
            this.lvwDetails.Name = "lvwDetails";
            this.lvwDetails.Size = new System.Drawing.Size(456, 288);
            this.lvwDetails.TabIndex = 0;
            this.lvwDetails.View = System.Windows.Forms.View.Details;
            // 
            // hdrName
            // 
            this.hdrName.Text = "Name";
            this.hdrName.Width = 205;
            // 
            // hdrValue
            // 
            this.hdrValue.Text = "Value";
            this.hdrValue.Width = 262;
            // 
            // ctlGenericPropertyPage
            // 
            this.Controls.Add(this.lvwDetails);
            this.Name = "ctlGenericPropertyPage";
            this.Size = new System.Drawing.Size(488, 312);
            this.Load += new System.EventHandler(this.ctlGenericPropertyPage_Load);
            this.ResumeLayout(false);

        }
		#endregion


		private void ctlGenericPropertyPage_Load(object sender, System.EventArgs e)
		{
			UpdateView();
		}
		public void UpdateView()
		{
			// Clearing first means a null object leaves an empty list rather than stale rows.
			lvwDetails.Items.Clear();
			if( m_oBaseObject == null )
				return;
			for(int i=0;i < m_oBaseObject.AttributeCount(); i++)
			{
				GenAttrib ga = m_oBaseObject.AttributeGet(i);
				ListViewItem lvw = new ListViewItem();
				lvw.Text = ga.Name;
				// The value goes in as the second column's subitem, while the item's own Text
				// fills the first column.
				lvw.SubItems.Add(ga.Value);
				lvwDetails.Items.Add(lvw);
			}
		}
	}
}
