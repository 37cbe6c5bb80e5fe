/*
 * Fills a read-only, multiline text box with the change log. The constructor loads a ChangeLogList
 * and writes each entry's header, one indented line per bullet with its date, type and
 * description, and a blank line after each entry.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace GenericsLib.UI.Forms.ChangeLog
{
	/// <summary>
	/// Shows the entries of ChangeLog.xml in the program folder.
	/// </summary>
	public class frmChangeLog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtLog;
		private System.Windows.Forms.Button btnClose;

		public frmChangeLog()
		{
			InitializeComponent();
			ChangeLogList oList = new ChangeLogList();
			oList.Load();
			StringBuilder sb = new StringBuilder();
			foreach (ChangeLogEntry oEntry in oList.ChangeLogEntries)
			{
				sb.AppendFormat("{0}\r\n", oEntry.Header);
				// The three-space indent sets bullets apart from their header, and "\r\n" is the
				// line break a multiline TextBox shows.
				foreach (ChangeLogBullet oBullet in oEntry.Bullets)
					sb.AppendFormat("   {0}  {1}: {2}\r\n", oBullet.DateString, oBullet.Type, oBullet.Desc);
				sb.Append("\r\n");
			}
			txtLog.Text = sb.ToString();
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.txtLog = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtLog
			// 
			this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.txtLog.Location = new System.Drawing.Point(8, 8);
			this.txtLog.Multiline = true;
			this.txtLog.Name = "txtLog";
			this.txtLog.ReadOnly = true;
			this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtLog.Size = new System.Drawing.Size(476, 312);
			this.txtLog.TabIndex = 1;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(396, 328);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(88, 24);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "&Schließen";
			// 
			// frmChangeLog
			// 
			this.AcceptButton = this.btnClose;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(492, 360);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.txtLog);
			this.Name = "frmChangeLog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Änderungen zu Vorversionen";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
