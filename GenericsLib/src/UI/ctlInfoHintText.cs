/*
 * Pairs a stretched 32x32 system icon with an anchored label. InfoHint reads and writes the label
 * text, and InfoHintPicture switches the icon between the information and warning icons, starting
 * with information.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GenericsLib.UI
{
	/// <summary>
	/// A hint line with a picture in front: the OK picture or the warning picture.
	/// </summary>
	public class ctlInfoHintText : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox picHint;
		private System.Windows.Forms.Label lblHint;

		public ctlInfoHintText()
		{
			InitializeComponent();
			InfoHintPicture(true);
		}
		public string InfoHint
		{
			get { return lblHint.Text; }
			set { lblHint.Text = value; }
		}
		public void InfoHintPicture(bool bOK)
		{
			picHint.Image = bOK ? SystemIcons.Information.ToBitmap() : SystemIcons.Warning.ToBitmap();
		}
		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.picHint = new System.Windows.Forms.PictureBox();
			this.lblHint = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// picHint
			// 
			this.picHint.Location = new System.Drawing.Point(0, 0);
			this.picHint.Name = "picHint";
			this.picHint.Size = new System.Drawing.Size(32, 32);
			this.picHint.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picHint.TabStop = false;
			// 
			// lblHint
			// 
			this.lblHint.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblHint.Location = new System.Drawing.Point(40, 0);
			this.lblHint.Name = "lblHint";
			this.lblHint.Size = new System.Drawing.Size(360, 32);
			// 
			// ctlInfoHintText
			// 
			this.Controls.Add(this.lblHint);
			this.Controls.Add(this.picHint);
			this.Name = "ctlInfoHintText";
			this.Size = new System.Drawing.Size(400, 32);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
