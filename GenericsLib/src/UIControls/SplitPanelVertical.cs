/*
 * Designer-built user control that stacks a top panel, a horizontal splitter and a bottom panel
 * filling the rest, so dragging the splitter resizes the top panel against the bottom one. The
 * panels and splitter are public fields that callers can fill with their own controls. Each panel
 * starts with a text label, and the load handler does nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace GenericsLib.UIControls 
{
	public class SplitPanelVertical : System.Windows.Forms.UserControl
	{
		public System.Windows.Forms.Panel panTop;
		public System.Windows.Forms.Splitter splitter1;
		public System.Windows.Forms.Panel panBottom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.ComponentModel.Container components = null;

		public SplitPanelVertical()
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
            this.panTop = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panBottom = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panTop.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Controls.Add(this.label1);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(150, 232);
            this.panTop.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 232);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(150, 8);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // panBottom
            // 
            this.panBottom.Controls.Add(this.label2);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBottom.Location = new System.Drawing.Point(0, 240);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(150, 128);
            this.panBottom.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.Location = new System.Drawing.Point(8, 216);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "top";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Bottom";
            // 
            // SplitPanelVertical
            // 
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panTop);
            this.Name = "SplitPanelVertical";
            this.Size = new System.Drawing.Size(150, 368);
            this.Load += new System.EventHandler(this.SplitPanelVertical_Load);
            this.panTop.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void SplitPanelVertical_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
