/*
 * Holds the wizard page that edits a Pupil's first name, last name and birthday. UpdateUIData
 * copies between the controls and m_oPupil in the direction its flag chooses. PageDataValid only
 * requires a first name, and each edit of that box calls RaiseExternalStateEvent so the host can
 * check again. chkCreateMore is public so the owning collection can hide it and read it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace TeachersFriend.GradeManager.UI.wizAddNewPupil
{
	public class ctlAddPupil_ManageProps : ctl_wizBasePage
	{
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.TextBox txtLastName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dtBirthday;
		public System.Windows.Forms.CheckBox chkCreateMore;
		protected Pupil m_oPupil;

		private System.ComponentModel.IContainer components = null;

		public ctlAddPupil_ManageProps()
			:base ()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// The setter only swaps the reference; the controls show the new pupil only after
		/// UpdateUIData(false).
		/// </summary>
		public Pupil Pupil
		{
			get
			{
				return m_oPupil;
			}
			set
			{
				m_oPupil = value;
			}
		}


		public ctlAddPupil_ManageProps(Pupil p)
			: base ()
		{
			InitializeComponent();

			// Stored after InitializeComponent; the controls are not filled from the pupil here.
			m_oPupil = p;
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.dtBirthday = new System.Windows.Forms.DateTimePicker();
			this.chkCreateMore = new System.Windows.Forms.CheckBox();
			this.frmInfo.SuspendLayout();
			// 
			// frmInfo
			// 
			this.frmInfo.Controls.Add(this.chkCreateMore);
			this.frmInfo.Controls.Add(this.dtBirthday);
			this.frmInfo.Controls.Add(this.label3);
			this.frmInfo.Controls.Add(this.label2);
			this.frmInfo.Controls.Add(this.label1);
			this.frmInfo.Controls.Add(this.txtLastName);
			this.frmInfo.Controls.Add(this.txtFirstName);
			this.frmInfo.Name = "frmInfo";
			this.frmInfo.Text = "Allgemeine Angaben";
			this.frmInfo.Enter += new System.EventHandler(this.frmInfo_Enter);
			// 
			// txtFirstName
			// 
			this.txtFirstName.Location = new System.Drawing.Point(88, 32);
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.Size = new System.Drawing.Size(240, 20);
			this.txtFirstName.TabIndex = 0;
			this.txtFirstName.Text = "";
			this.txtFirstName.TextChanged += new System.EventHandler(this.txtFirstName_TextChanged);
			// 
			// txtLastName
			// 
			this.txtLastName.Location = new System.Drawing.Point(88, 64);
			this.txtLastName.Name = "txtLastName";
			this.txtLastName.Size = new System.Drawing.Size(240, 20);
			this.txtLastName.TabIndex = 1;
			this.txtLastName.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 24);
			this.label1.TabIndex = 0;
			this.label1.Text = "Vorname:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 24);
			this.label2.TabIndex = 2;
			this.label2.Text = "Nachname:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 112);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 24);
			this.label3.TabIndex = 3;
			this.label3.Text = "Geburtsdatum::";
			// 
			// dtBirthday
			// 
			this.dtBirthday.Location = new System.Drawing.Point(112, 112);
			this.dtBirthday.Name = "dtBirthday";
			this.dtBirthday.Size = new System.Drawing.Size(216, 20);
			this.dtBirthday.TabIndex = 4;
			// 
			// chkCreateMore
			// 
			this.chkCreateMore.Location = new System.Drawing.Point(16, 240);
			this.chkCreateMore.Name = "chkCreateMore";
			this.chkCreateMore.Size = new System.Drawing.Size(216, 24);
			this.chkCreateMore.TabIndex = 5;
			this.chkCreateMore.Text = "Weitere Schüler anlegen";
			// 
			// ctlAddPupil_ManageProps
			//
			this.Name = "ctlAddPupil_ManageProps";
			this.Load += new System.EventHandler(this.ctlAddPupil_ManageProps_Load);
			this.frmInfo.ResumeLayout(false);

		}
		#endregion

		#region override members
		/// <summary>
		/// true writes the controls into m_oPupil, false loads m_oPupil into the controls; both
		/// need m_oPupil set, which the parameterless constructor leaves null.
		/// </summary>
		public  override void UpdateUIData(bool bSaveAndValidate)
		{
			if(bSaveAndValidate)
			{
				m_oPupil.Birthday = dtBirthday.Value;
				m_oPupil.FirstName = txtFirstName.Text;
				m_oPupil.LastName = txtLastName.Text;
			}
			else
			{
				// DateTimePicker.Value throws ArgumentOutOfRangeException if the birthday lies
				// outside the picker's MinDate to MaxDate range.
				dtBirthday.Value = m_oPupil.Birthday;
				txtFirstName.Text = m_oPupil.FirstName;
				txtLastName.Text = m_oPupil.LastName;
			}
		}
		#endregion override members

		private void frmInfo_Enter(object sender, System.EventArgs e)
		{
		
		}


		public override bool PageDataValid()
		{
			// Only the first name is checked, so an empty last name passes, and so does a first
			// name made only of spaces.
			if(txtFirstName.Text == "")
				return false;
			return true;
		}

		private void txtFirstName_TextChanged(object sender, System.EventArgs e)
		{
			// Only this box raises the state event, matching PageDataValid, which reads nothing
			// else.
			RaiseExternalStateEvent();
		}

		private void ctlAddPupil_ManageProps_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
