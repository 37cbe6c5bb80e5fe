/*
 * Dialog for entering one pupil's points on each exercise of a points-based test. On load it
 * stacks a label and a NumericUpDown for each exercise in the scrolling panel, 26 pixels apart.
 * Each spinner is prefilled from the existing result and capped at the exercise's maximum. Every
 * change recomputes the read-only total, and the presence checkbox enables or disables the whole
 * panel. OK writes presence back and, for a present pupil, stores each spinner's value as an
 * entered exercise result.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace TeachersFriend.GradeManager.UI
{
	/// <summary>
	/// Eingabe der Punkte eines Schülers je Aufgabe einer Punktprüfung, mit Summe und Anwesenheit.
	/// </summary>
	public class frmNoteInput : TeachersFriend.frmDialogBase
	{
		private System.Windows.Forms.Label lblPupil;
		private System.Windows.Forms.CheckBox chkPresent;
		private System.Windows.Forms.Panel panExercises;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtTotal;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private TestResultPointedPositive m_oTestResult;
		/// <summary>
		/// Spinners in exercise order. Each carries its Exercise in Tag, which btnOK_Click uses to
		/// find or create the matching result.
		/// </summary>
		private ArrayList m_lstNuds = new ArrayList();

		public frmNoteInput()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Must be set before the form is shown, because the Load handler reads the test and
		/// exercises through it.
		/// </summary>
		public TestResultPointedPositive TestResult
		{
			get { return m_oTestResult; }
			set { m_oTestResult = value; }
		}

		private void frmNoteInput_Load(object sender, System.EventArgs e)
		{
			TestItemPointedPositive ti = (TestItemPointedPositive)m_oTestResult.Test;
			lblPupil.Text = m_oTestResult.Pupil.GetDisplayText() + " - " + ti.TestTitel;
			chkPresent.Checked = m_oTestResult.PresentForTest;
			int iTop = 4;
			foreach (Exercise ex in ti.Exercises)
			{
				Label lbl = new Label();
				lbl.Location = new System.Drawing.Point(4, iTop + 2);
				lbl.Size = new System.Drawing.Size(220, 16);
				lbl.Text = ex.ExerciseName + " (max. " + ex.ExercisePts.ToString() + ")";
				NumericUpDown nud = new NumericUpDown();
				nud.Location = new System.Drawing.Point(232, iTop);
				nud.Size = new System.Drawing.Size(72, 20);
				nud.DecimalPlaces = 1;
				// The step width comes from the test's point step, so a step of 0.5 makes each
				// arrow click add half a point.
				nud.Increment = ti.PointStep;
				nud.Maximum = ex.ExercisePts;
				nud.TextAlign = HorizontalAlignment.Center;
				ExerciseResult er = m_oTestResult.ExerciseResultFind(ex);
				// A NumericUpDown rejects a Value above its Maximum. A stored result larger than
				// the exercise's points is therefore not loaded, and the spinner stays at 0.
				if (er != null && er.Points <= ex.ExercisePts)
					nud.Value = er.Points;
				nud.Tag = ex;
				// The handler is attached after Value is set, so prefilling does not update the
				// total once per spinner. UpdateTotal runs once after the loop instead.
				nud.ValueChanged += new EventHandler(nud_ValueChanged);
				panExercises.Controls.Add(lbl);
				panExercises.Controls.Add(nud);
				m_lstNuds.Add(nud);
				iTop += 26;
			}
			UpdateTotal();
			UpdateEnabled();
		}

		private void UpdateTotal()
		{
			decimal dTotal = 0;
			foreach (NumericUpDown nud in m_lstNuds)
				dTotal += nud.Value;
			txtTotal.Text = dTotal.ToString();
		}

		private void UpdateEnabled()
		{
			panExercises.Enabled = chkPresent.Checked;
		}

		private void nud_ValueChanged(object sender, EventArgs e)
		{
			UpdateTotal();
		}

		private void chkPresent_CheckedChanged(object sender, EventArgs e)
		{
			UpdateEnabled();
		}

		/// <summary>
		/// Schreibt Anwesenheit und, für einen anwesenden Schüler, die Punkte zurück.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			m_oTestResult.PresentForTest = chkPresent.Checked;
			// For an absent pupil the existing exercise results are left as they are; only the
			// presence flag changes.
			if (chkPresent.Checked)
			{
				foreach (NumericUpDown nud in m_lstNuds)
				{
					Exercise ex = (Exercise)nud.Tag;
					ExerciseResult er = m_oTestResult.ExerciseResultFind(ex);
					if (er == null)
						er = m_oTestResult.ExerciseResultCreate(ex);
					er.Points = nud.Value;
					er.Entered = true;
				}
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblPupil = new System.Windows.Forms.Label();
			this.chkPresent = new System.Windows.Forms.CheckBox();
			this.panExercises = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.txtTotal = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPupil
			// 
			this.lblPupil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblPupil.Location = new System.Drawing.Point(16, 8);
			this.lblPupil.Name = "lblPupil";
			this.lblPupil.Size = new System.Drawing.Size(320, 20);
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
			// panExercises
			// 
			this.panExercises.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.panExercises.AutoScroll = true;
			this.panExercises.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panExercises.Location = new System.Drawing.Point(16, 56);
			this.panExercises.Name = "panExercises";
			this.panExercises.Size = new System.Drawing.Size(320, 176);
			this.panExercises.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.label1.Location = new System.Drawing.Point(16, 242);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.Text = "Gesamtpunkte:";
			// 
			// txtTotal
			// 
			this.txtTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.txtTotal.Location = new System.Drawing.Point(120, 240);
			this.txtTotal.Name = "txtTotal";
			this.txtTotal.ReadOnly = true;
			this.txtTotal.Size = new System.Drawing.Size(72, 20);
			this.txtTotal.TabStop = false;
			this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnOK.Location = new System.Drawing.Point(168, 272);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(256, 272);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Abbrechen";
			// 
			// frmNoteInput
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(352, 304);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtTotal);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panExercises);
			this.Controls.Add(this.chkPresent);
			this.Controls.Add(this.lblPupil);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNoteInput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Punkte eingeben";
			this.Load += new System.EventHandler(this.frmNoteInput_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
