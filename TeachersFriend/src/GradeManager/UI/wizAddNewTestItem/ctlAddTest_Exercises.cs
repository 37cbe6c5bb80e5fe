/*
 * Wizard page where the exercises of a points-based test are added or removed and the point step
 * is set. On entry it records the total points and a percentage copy of the note key, if the key
 * has six steps. On save, AdaptNoteKey rewrites the key for a changed total, or builds it from a
 * generated default when there is no copy. The page is valid only while the total is above zero.
 */
using System;
using System.Windows.Forms;

namespace TeachersFriend.GradeManager.UI.wizAddNewTestItem
{
	/// <summary>
	/// Die Aufgaben einer Punktprüfung (Name und Punkte) und die Punkteschrittweite. Ohne Punkte
	/// geht es nicht weiter; beim Verlassen hat der Notenschlüssel seine sechs Stufen, bei
	/// geänderter Gesamtpunktzahl mit denselben Prozentwerten.
	/// </summary>
	public class ctlAddTest_Exercises : ctl_wizBasePage
	{
		private System.Windows.Forms.ListView lvwExercises;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colPts;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblTotal;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.NumericUpDown nudPts;
		private System.Windows.Forms.NumericUpDown nudStep;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		protected TestItemPointedPositive m_ti;
		/// <summary>
		/// Percentage copy of the note key taken on page entry. It is null when there was no
		/// six-step key or the total was zero.
		/// </summary>
		private NoteKeyPercent m_oKeyOnEnter;
		private decimal m_dPointsOnEnter;

		public ctlAddTest_Exercises(TestItemPointedPositive ti)
		{
			InitializeComponent();
			m_ti = ti;
		}

		public override void UpdateUIData(bool bSaveAndValidate)
		{
			if (!bSaveAndValidate)
			{
				nudStep.Value = m_ti.PointStep;
				FillList();
			}
			else
			{
				m_ti.PointStep = nudStep.Value;
				AdaptNoteKey();
			}
		}

		public override void BeforePageEnter()
		{
			m_dPointsOnEnter = m_ti.PointsMax;
			m_oKeyOnEnter = null;
			if (m_ti.NoteKey.NoteSteps.Count == 6 && m_dPointsOnEnter > 0)
			{
				m_oKeyOnEnter = new NoteKeyPercent();
				m_oKeyOnEnter.SetFromPointedNoteKey(m_ti.NoteKey);
			}
		}

		private void AdaptNoteKey()
		{
			// With no points there is nothing to scale, so the key stays as it is.
			if (m_ti.PointsMax == 0)
				return;
			// There are three cases. With no copy, a generated default key is applied. An
			// unchanged total keeps the current key. A changed total reapplies the copied
			// percentages, so a key captured at 40 points is mapped onto 50.
			if (m_oKeyOnEnter == null)
			{
				m_oKeyOnEnter = new NoteKeyPercent();
				m_oKeyOnEnter.GenerateKuMiKey();
			}
			else if (m_ti.PointsMax == m_dPointsOnEnter)
				return;
			m_oKeyOnEnter.GetPointedNoteKey(m_ti);
			// Recording the new total means a second save with the same exercises leaves the key
			// alone.
			m_dPointsOnEnter = m_ti.PointsMax;
		}

		public override bool PageDataValid()
		{
			return m_ti.PointsMax > 0;
		}

		private void FillList()
		{
			lvwExercises.Items.Clear();
			foreach (Exercise ex in m_ti.Exercises)
			{
				ListViewItem lvi = new ListViewItem(ex.ExerciseName);
				lvi.SubItems.Add(ex.ExercisePts.ToString());
				lvi.Tag = ex;
				lvwExercises.Items.Add(lvi);
			}
			lblTotal.Text = "Gesamtpunkte: " + m_ti.PointsMax.ToString();
			// Clearing the list drops any selection, so Remove is disabled until a row is selected
			// again.
			btnRemove.Enabled = false;
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			Exercise ex = new Exercise(m_ti);
			ex.ExerciseUID = m_ti.ExerciseUIDNextValid;
			// An empty name falls back to a numbered one: with two exercises already present, the
			// new one is called Aufgabe 3.
			ex.ExerciseName = txtName.Text != "" ? txtName.Text : "Aufgabe " + (m_ti.ExerciseCount + 1).ToString();
			ex.ExercisePts = nudPts.Value;
			m_ti.ExerciseAdd(ex);
			txtName.Text = "";
			FillList();
			// PageDataValid depends on the total, so every list change raises the state event.
			RaiseExternalStateEvent();
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			if (lvwExercises.SelectedItems.Count == 0)
				return;
			m_ti.ExerciseRemove((Exercise)lvwExercises.SelectedItems[0].Tag);
			FillList();
			RaiseExternalStateEvent();
		}

		private void lvwExercises_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnRemove.Enabled = lvwExercises.SelectedItems.Count > 0;
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lvwExercises = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colPts = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblTotal = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.nudPts = new System.Windows.Forms.NumericUpDown();
			this.nudStep = new System.Windows.Forms.NumericUpDown();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.frmInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvwExercises
			// 
			this.lvwExercises.Columns.AddRange(new ColumnHeader[] { this.colName, this.colPts });
			this.lvwExercises.FullRowSelect = true;
			this.lvwExercises.HideSelection = false;
			this.lvwExercises.Location = new System.Drawing.Point(16, 24);
			this.lvwExercises.MultiSelect = false;
			this.lvwExercises.Name = "lvwExercises";
			this.lvwExercises.Size = new System.Drawing.Size(256, 176);
			this.lvwExercises.TabIndex = 0;
			this.lvwExercises.View = System.Windows.Forms.View.Details;
			this.lvwExercises.SelectedIndexChanged += new System.EventHandler(this.lvwExercises_SelectedIndexChanged);
			this.colName.Text = "Aufgabe";
			this.colName.Width = 170;
			this.colPts.Text = "Punkte";
			this.colPts.Width = 60;
			// 
			// lblTotal
			// 
			this.lblTotal.Location = new System.Drawing.Point(16, 208);
			this.lblTotal.Name = "lblTotal";
			this.lblTotal.Size = new System.Drawing.Size(256, 16);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(288, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 16);
			this.label1.Text = "Name der Aufgabe:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(288, 42);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(144, 20);
			this.txtName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(288, 70);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 16);
			this.label2.Text = "Punkte:";
			// 
			// nudPts
			// 
			this.nudPts.DecimalPlaces = 1;
			this.nudPts.Location = new System.Drawing.Point(288, 88);
			this.nudPts.Maximum = new decimal(1000);
			this.nudPts.Name = "nudPts";
			this.nudPts.Size = new System.Drawing.Size(72, 20);
			this.nudPts.TabIndex = 2;
			this.nudPts.Value = new decimal(10);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(288, 120);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(144, 24);
			this.btnAdd.TabIndex = 3;
			this.btnAdd.Text = "Aufgabe &hinzufügen";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(288, 152);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(144, 24);
			this.btnRemove.TabIndex = 4;
			this.btnRemove.Text = "Aufgabe &entfernen";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 240);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(136, 16);
			this.label3.Text = "Punkteschrittweite:";
			// 
			// nudStep
			// 
			this.nudStep.DecimalPlaces = 2;
			this.nudStep.Increment = new decimal(new int[] { 25, 0, 0, 131072 });
			this.nudStep.Location = new System.Drawing.Point(160, 238);
			this.nudStep.Maximum = new decimal(10);
			this.nudStep.Minimum = new decimal(new int[] { 25, 0, 0, 131072 });
			this.nudStep.Name = "nudStep";
			this.nudStep.Size = new System.Drawing.Size(72, 20);
			this.nudStep.TabIndex = 5;
			this.nudStep.Value = new decimal(new int[] { 5, 0, 0, 65536 });
			// 
			// frmInfo
			// 
			this.frmInfo.Controls.AddRange(new Control[] { this.lvwExercises, this.lblTotal, this.label1, this.txtName,
				this.label2, this.nudPts, this.btnAdd, this.btnRemove, this.label3, this.nudStep });
			this.frmInfo.Text = "Aufgaben";
			// 
			// ctlAddTest_Exercises
			// 
			this.Name = "ctlAddTest_Exercises";
			this.frmInfo.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
