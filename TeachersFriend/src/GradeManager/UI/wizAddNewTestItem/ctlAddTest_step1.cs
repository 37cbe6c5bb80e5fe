/*
 * First wizard page of a test. UpdateUIData without saving loads the title, description, date and
 * weighting factor into its controls; with saving it writes them back to the test.
 */
using System;
using System.Windows.Forms;

namespace TeachersFriend.GradeManager.UI.wizAddNewTestItem
{
	/// <summary>
	/// Titel, Beschreibung, Datum und Bewertungsfaktor einer Prüfung.
	/// </summary>
	public class ctlAddTest_step1 : ctl_wizBasePage
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtTitel;
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.DateTimePicker dtDate;
		private System.Windows.Forms.NumericUpDown nudFac;
		protected TestItem m_ti;

		public ctlAddTest_step1(TestItem ti)
		{
			InitializeComponent();
			m_ti = ti;
		}

		public override void UpdateUIData(bool bSaveAndValidate)
		{
			if (!bSaveAndValidate)
			{
				txtTitel.Text = m_ti.TestTitel;
				txtDesc.Text = m_ti.TestDescription;
				dtDate.Value = m_ti.TestDate;
				nudFac.Value = m_ti.TestFactor;
			}
			else
			{
				m_ti.TestTitel = txtTitel.Text;
				m_ti.TestDescription = txtDesc.Text;
				m_ti.TestDate = dtDate.Value;
				m_ti.TestFactor = nudFac.Value;
			}
		}

		public override bool PageDataValid()
		{
			// Only an empty title is rejected; a title made only of spaces passes.
			return txtTitel.Text != "";
		}

		private void txtTitel_TextChanged(object sender, System.EventArgs e)
		{
			// Raised on each change of the title, including when it is loaded, so the
			// title-dependent validity can be checked again as it is typed.
			RaiseExternalStateEvent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtTitel = new System.Windows.Forms.TextBox();
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.dtDate = new System.Windows.Forms.DateTimePicker();
			this.nudFac = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.nudFac)).BeginInit();
			this.frmInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.Text = "Titel:";
			// 
			// txtTitel
			// 
			this.txtTitel.Location = new System.Drawing.Point(120, 30);
			this.txtTitel.Name = "txtTitel";
			this.txtTitel.Size = new System.Drawing.Size(304, 20);
			this.txtTitel.TabIndex = 0;
			this.txtTitel.TextChanged += new System.EventHandler(this.txtTitel_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.Text = "Beschreibung:";
			// 
			// txtDesc
			// 
			this.txtDesc.Location = new System.Drawing.Point(120, 62);
			this.txtDesc.Multiline = true;
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.Size = new System.Drawing.Size(304, 72);
			this.txtDesc.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 146);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.Text = "Datum:";
			// 
			// dtDate
			// 
			this.dtDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtDate.Location = new System.Drawing.Point(120, 144);
			this.dtDate.Name = "dtDate";
			this.dtDate.Size = new System.Drawing.Size(120, 20);
			this.dtDate.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 178);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 16);
			this.label4.Text = "Bewertungsfaktor:";
			// 
			// nudFac
			// 
			this.nudFac.DecimalPlaces = 2;
			this.nudFac.Increment = new decimal(new int[] { 25, 0, 0, 131072 });
			this.nudFac.Location = new System.Drawing.Point(120, 176);
			this.nudFac.Maximum = new decimal(4);
			this.nudFac.Name = "nudFac";
			this.nudFac.Size = new System.Drawing.Size(80, 20);
			this.nudFac.TabIndex = 3;
			this.nudFac.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudFac.Value = new decimal(1);
			// 
			// frmInfo
			// 
			this.frmInfo.Controls.AddRange(new Control[] { this.label1, this.txtTitel, this.label2, this.txtDesc,
				this.label3, this.dtDate, this.label4, this.nudFac });
			this.frmInfo.Text = "Allgemeine Angaben";
			// 
			// ctlAddTest_step1
			// 
			this.Name = "ctlAddTest_step1";
			((System.ComponentModel.ISupportInitialize)(this.nudFac)).EndInit();
			this.frmInfo.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
