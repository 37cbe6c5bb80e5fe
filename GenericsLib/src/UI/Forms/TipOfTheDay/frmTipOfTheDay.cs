/*
 * Shows tips one line at a time from a UTF-8 text file next to the program. The constructor reads
 * the file if it exists and picks a random starting line. ShowTip puts the current line in the
 * label, and btnNext_Click moves on cyclically.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GenericsLib.UI.Forms.TipOfTheDay
{
	/// <summary>
	/// Shows one tip at a time; the tips are the lines of Tips.txt in the program folder.
	/// </summary>
	public class frmTipOfTheDay : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblTip;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnClose;
		private string[] m_arrTips = new string[0];
		private int m_iTip = 0;

		public frmTipOfTheDay()
		{
			InitializeComponent();
			string sFile = Application.StartupPath + "\\Tips.txt";
			if (File.Exists(sFile))
				m_arrTips = File.ReadAllLines(sFile, System.Text.Encoding.UTF8);
			if (m_arrTips.Length > 0)
				m_iTip = new Random().Next(m_arrTips.Length);
			ShowTip();
		}
		private void ShowTip()
		{
			if (m_arrTips.Length == 0)
				lblTip.Text = "Keine Tipps vorhanden.";
			else
				lblTip.Text = m_arrTips[m_iTip];
			// Next is enabled only with two or more tips, so the modulo in btnNext_Click never
			// divides by zero when clicked.
			btnNext.Enabled = m_arrTips.Length > 1;
		}
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// With 3 tips, index 2 wraps to (2 + 1) % 3 = 0.
			m_iTip = (m_iTip + 1) % m_arrTips.Length;
			ShowTip();
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblTip = new System.Windows.Forms.Label();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(16, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(360, 24);
			this.lblTitle.Text = "Wussten Sie schon...";
			// 
			// lblTip
			// 
			this.lblTip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTip.Location = new System.Drawing.Point(16, 48);
			this.lblTip.Name = "lblTip";
			this.lblTip.Size = new System.Drawing.Size(360, 120);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(192, 184);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(88, 24);
			this.btnNext.TabIndex = 0;
			this.btnNext.Text = "&Nächster Tipp";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(288, 184);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(88, 24);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "&Schließen";
			// 
			// frmTipOfTheDay
			// 
			this.AcceptButton = this.btnClose;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(392, 224);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.lblTip);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTipOfTheDay";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Tipp des Tages";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
