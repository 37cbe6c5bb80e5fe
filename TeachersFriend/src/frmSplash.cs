/*
 * Shows the program name and version, either as a start screen that closes itself or as an info
 * window closed by a click. AutoClose must be set before the form loads, because Load copies it
 * into the timer. The timer then closes the form after 2000 ms.
 */
using System;
using System.Windows.Forms;

namespace TeachersFriend
{
	/// <summary>
	/// Startbild mit Name und Version des Programms. Mit AutoClose schließt es sich nach kurzer
	/// Zeit selbst; ohne ist es das Info-Fenster und schließt sich mit einem Klick.
	/// </summary>
	public class frmSplash : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Timer timClose;
		private bool m_bAutoClose = true;

		public frmSplash()
		{
			InitializeComponent();
			lblVersion.Text = "Version " + Application.ProductVersion;
		}

		public bool AutoClose
		{
			get { return m_bAutoClose; }
			set { m_bAutoClose = value; }
		}

		private void frmSplash_Load(object sender, System.EventArgs e)
		{
			timClose.Enabled = m_bAutoClose;
		}

		private void timClose_Tick(object sender, System.EventArgs e)
		{
			// Stopped first so the timer cannot tick again while the form closes.
			timClose.Enabled = false;
			this.Close();
		}

		private void frmSplash_Click(object sender, System.EventArgs e)
		{
			// Clicks on the form or on either label all land here, but they close the form only
			// without AutoClose.
			if (!m_bAutoClose)
				this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblName = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.timClose = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
			this.lblName.Location = new System.Drawing.Point(16, 40);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(368, 40);
			this.lblName.Text = "TeachersMate";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblName.Click += new System.EventHandler(this.frmSplash_Click);
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(16, 96);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(368, 24);
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblVersion.Click += new System.EventHandler(this.frmSplash_Click);
			// 
			// timClose
			// 
			this.timClose.Interval = 2000;
			this.timClose.Tick += new System.EventHandler(this.timClose_Tick);
			// 
			// frmSplash
			// 
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(400, 160);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.ControlBox = false;
			this.Name = "frmSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TeachersMate";
			this.Click += new System.EventHandler(this.frmSplash_Click);
			this.Load += new System.EventHandler(this.frmSplash_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
