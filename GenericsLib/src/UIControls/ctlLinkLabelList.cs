/*
 * Mirrors the entries of a ContextMenu as a vertical, scrolling list of links below a bold header.
 * FillFromContextMenu rebuilds the links from the menu's current items, and each link keeps its
 * MenuItem in Tag so a click runs that item's own handler.
 */
using System;
using System.Windows.Forms;

namespace GenericsLib.UIControls
{
	/// <summary>
	/// A header and one link per entry of a context menu; a click on a link performs the click of
	/// its menu entry.
	/// </summary>
	public class ctlLinkLabelList : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.FlowLayoutPanel pnlLinks;

		public ctlLinkLabelList()
		{
			InitializeComponent();
		}
		public string HeaderText
		{
			get { return lblHeader.Text; }
			set { lblHeader.Text = value; }
		}
		/// <summary>
		/// Separators get no link; null clears the list.
		/// </summary>
		public void FillFromContextMenu(ContextMenu cm)
		{
			pnlLinks.Controls.Clear();
			if (cm == null)
				return;
			foreach (MenuItem mi in cm.MenuItems)
			{
				if (mi.Text == "-")
					continue;
				LinkLabel lnk = new LinkLabel();
				// Mnemonic ampersands are dropped, so "&Print" shows as "Print".
				lnk.Text = mi.Text.Replace("&", "");
				lnk.AutoSize = true;
				// The enabled state is copied only once; a later change in the menu needs another
				// fill.
				lnk.Enabled = mi.Enabled;
				lnk.Tag = mi;
				lnk.LinkClicked += new LinkLabelLinkClickedEventHandler(lnk_LinkClicked);
				pnlLinks.Controls.Add(lnk);
			}
		}
		private void lnk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			((MenuItem)((LinkLabel)sender).Tag).PerformClick();
		}
		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lblHeader = new System.Windows.Forms.Label();
			this.pnlLinks = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			// 
			// lblHeader
			// 
			this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(184, 20);
			// 
			// pnlLinks
			// 
			this.pnlLinks.AutoScroll = true;
			this.pnlLinks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLinks.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.pnlLinks.Name = "pnlLinks";
			this.pnlLinks.WrapContents = false;
			// 
			// ctlLinkLabelList
			// 
			this.Controls.Add(this.pnlLinks);
			this.Controls.Add(this.lblHeader);
			this.Name = "ctlLinkLabelList";
			this.Size = new System.Drawing.Size(184, 112);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
