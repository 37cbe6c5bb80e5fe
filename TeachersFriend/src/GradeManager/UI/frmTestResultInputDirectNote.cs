/*
 * Dialog for entering one note between 1 and 6 for a pupil in a directly graded test. A presence
 * checkbox enables the note spinner. OK writes the note back; for an absent pupil it clears the
 * note to 0 and marks the result as not present. Cancel writes nothing.
 */
using System;
using System.Windows.Forms;

namespace TeachersFriend.GradeManager.UI
{
	/// <summary>
	/// Eingabe der Note 1 bis 6 eines Schülers in einer Prüfung mit Direkteingabe.
	/// </summary>
	public class frmTestResultInputDirectNote : TeachersFriend.frmDialogBase
	{
		private System.Windows.Forms.Label lblPupil;
		private System.Windows.Forms.CheckBox chkPresent;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown nudNote;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private TestResultDirectInput m_oTestResult;

		public frmTestResultInputDirectNote()
		{
			InitializeComponent();
		}

		public TestResultDirectInput TestResult
		{
			get { return m_oTestResult; }
			set { m_oTestResult = value; }
		}

		private void frmTestResultInputDirectNote_Load(object sender, System.EventArgs e)
		{
			lblPupil.Text = m_oTestResult.Pupil.GetDisplayText() + " - " + m_oTestResult.Test.TestTitel;
			chkPresent.Checked = m_oTestResult.PresentForTest;
			// Without a complete earlier entry, the spinner keeps its designer default of 1.
			if (m_oTestResult.EnteredCompletely)
				nudNote.Value = m_oTestResult.DirectNote;
			// Matches the checkbox on load, because CheckedChanged only fires on later changes.
			nudNote.Enabled = chkPresent.Checked;
		}

		private void chkPresent_CheckedChanged(object sender, EventArgs e)
		{
			nudNote.Enabled = chkPresent.Checked;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (chkPresent.Checked)
			{
				m_oTestResult.DirectNote = (int)nudNote.Value;
			}
			else
			{
				// Absent pupils keep no note. The value 0 lies outside the spinner's 1..6 range,
				// so it can only be set here.
				m_oTestResult.DirectNote = 0;
				m_oTestResult.PresentForTest = false;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblPupil = new System.Windows.Forms.Label();
			this.chkPresent = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.nudNote = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.nudNote)).BeginInit();
			this.SuspendLayout();
			// 
			// lblPupil
			// 
			this.lblPupil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblPupil.Location = new System.Drawing.Point(16, 8);
			this.lblPupil.Name = "lblPupil";
			this.lblPupil.Size = new System.Drawing.Size(304, 20);
			// 
			// chkPresent
			// 
			this.chkPresent.Location = new System.Drawing.Point(16, 32);
			this.chkPresent.Name = "chkPresent";
			this.chkPresent.Size = new System.Drawing.Size(200, 20);
			this.chkPresent.TabIndex = 0;
			this.chkPresent.Text = "Schüler war anwesend";
			this.chkPresent.CheckedChanged += new System.EventHandler(this.chkPresent_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 66);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.Text = "Note:";
			// 
			// nudNote
			// 
			this.nudNote.Location = new System.Drawing.Point(88, 64);
			this.nudNote.Maximum = new decimal(6);
			this.nudNote.Minimum = new decimal(1);
			this.nudNote.Name = "nudNote";
			this.nudNote.Size = new System.Drawing.Size(56, 20);
			this.nudNote.TabIndex = 1;
			this.nudNote.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudNote.Value = new decimal(1);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(152, 104);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(240, 104);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Abbrechen";
			// 
			// frmTestResultInputDirectNote
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(336, 136);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.nudNote);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.chkPresent);
			this.Controls.Add(this.lblPupil);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTestResultInputDirectNote";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Note eingeben";
			this.Load += new System.EventHandler(this.frmTestResultInputDirectNote_Load);
			((System.ComponentModel.ISupportInitialize)(this.nudNote)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
