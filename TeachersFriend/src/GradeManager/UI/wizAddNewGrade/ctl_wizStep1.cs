/*
 * First page of the new-class wizard, editing a Grade's name, school year, subject and
 * description. On load it fills in the current school year for a class that has none. UpdateUIData
 * moves values between the controls and the Grade in the direction its flag gives, and
 * PageDataValid requires a name and a year. Edits to those two fields raise the state event, while
 * subject and description are only read when the data is saved.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TeachersFriend;
namespace TeachersFriend.GradeManager.UI.wizAddNewGrade
{
	/// <summary>
	/// Summary description for ctl_wizStep1.
	/// </summary>
	public class ctl_wizStep1 : ctl_wizBasePage
	{
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtYear;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtProfession;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// The Grade edited by this page; UpdateUIData and the load handler both need it set
		/// through the constructor below.
		/// </summary>
		protected Grade m_Grade;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ctl_wizStep1()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		public ctl_wizStep1(Grade g)
		{
			InitializeComponent();
			this.m_Grade = g;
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
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtYear = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtProfession = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.frmInfo.SuspendLayout();
			// 
			// frmInfo
			// 
			this.frmInfo.Controls.Add(this.label4);
			this.frmInfo.Controls.Add(this.txtProfession);
			this.frmInfo.Controls.Add(this.txtDesc);
			this.frmInfo.Controls.Add(this.label3);
			this.frmInfo.Controls.Add(this.txtYear);
			this.frmInfo.Controls.Add(this.label2);
			this.frmInfo.Controls.Add(this.label1);
			this.frmInfo.Controls.Add(this.txtName);
			this.frmInfo.Name = "frmInfo";
			this.frmInfo.Text = "Allgemeine Angaben";
			this.frmInfo.Enter += new System.EventHandler(this.frmInfo_Enter);
			// 
			// txtDesc
			// 
			this.txtDesc.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.txtDesc.Location = new System.Drawing.Point(32, 128);
			this.txtDesc.Multiline = true;
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.Size = new System.Drawing.Size(400, 128);
			this.txtDesc.TabIndex = 4;
			this.txtDesc.Text = "";
			this.txtDesc.Leave += new System.EventHandler(this.txtCommonLeave);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(32, 112);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 24);
			this.label3.TabIndex = 19;
			this.label3.Text = "Beschreibung:";
			// 
			// txtYear
			// 
			this.txtYear.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.txtYear.Location = new System.Drawing.Point(112, 56);
			this.txtYear.Name = "txtYear";
			this.txtYear.Size = new System.Drawing.Size(104, 20);
			this.txtYear.TabIndex = 2;
			this.txtYear.Text = "";
			this.txtYear.TextChanged += new System.EventHandler(this.txtYear_TextChanged);
			this.txtYear.Leave += new System.EventHandler(this.txtCommonLeave);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(32, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 24);
			this.label2.TabIndex = 17;
			this.label2.Text = "Jahrgang:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 34);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 16;
			this.label1.Text = "Klassenname:";
			// 
			// txtName
			// 
			this.txtName.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.txtName.Location = new System.Drawing.Point(112, 32);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(104, 20);
			this.txtName.TabIndex = 1;
			this.txtName.Text = "";
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			this.txtName.Leave += new System.EventHandler(this.txtCommonLeave);
			// 
			// txtProfession
			// 
			this.txtProfession.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.txtProfession.Location = new System.Drawing.Point(112, 80);
			this.txtProfession.Name = "txtProfession";
			this.txtProfession.Size = new System.Drawing.Size(104, 20);
			this.txtProfession.TabIndex = 3;
			this.txtProfession.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(32, 83);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 16);
			this.label4.TabIndex = 23;
			this.label4.Text = "Fach:";
			// 
			// ctl_wizStep1
			// 
			this.Name = "ctl_wizStep1";
			this.Load += new System.EventHandler(this.ctl_wizStep1_Load);
			this.Validating += new CancelEventHandler(this.ctl_wizStep1_Validating);
			this.Enter += new System.EventHandler(this.ctl_wizStep1_Enter);
			this.frmInfo.ResumeLayout(false);

		}
		#endregion

		private void ctl_wizStep1_Load(object sender, System.EventArgs e)
		{
			// The school year counts from September: month 10 of year Y gives "Y / Y+1", and month
			// 3 of year Y gives "Y-1 / Y".
			DateTime actTime = DateTime.Now;
			string sYear;
			int iYear;
			// for schoolbeginner
			if ( actTime.Month > 8)
				iYear = actTime.Year;
			else 
				iYear = actTime.Year-1;
			// Only the Grade changes here, and txtYear shows the value once UpdateUIData(false)
			// copies it in. A null GradeYear is not equal to "" and is left as it is.
			sYear = iYear.ToString()+ " / " + (iYear+1).ToString(); 
			// Only a new class gets the current school year; an edited one keeps its own.
			if ( m_Grade.GradeYear == "" )
				m_Grade.GradeYear = sYear;
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			this.RaiseExternalStateEvent();
		}
		public override bool PageDataValid()
		{
			// Subject and description may stay empty.
			if ( (this.txtName.Text != "" ) && ( this.txtYear.Text != "") )
				return true;
			else 
				return false;

		}

		private void ctl_wizStep1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
		
		}

		private void txtYear_TextChanged(object sender, System.EventArgs e)
		{
			this.RaiseExternalStateEvent();
		}
		public override void UpdateUIData(bool bSaveAndValidate)
		{
			// true writes all four fields into the Grade; false fills the controls from it.
			if ( bSaveAndValidate )
			{
				this.m_Grade.GradeYear = this.txtYear.Text;
				this.m_Grade.GradeDesc = this.txtDesc.Text;
				this.m_Grade.GradeName = this.txtName.Text;
				this.m_Grade.GradeProf = this.txtProfession.Text;
			}
			else
			{
				this.txtYear.Text = m_Grade.GradeYear;
				this.txtDesc.Text = this.m_Grade.GradeDesc;
				this.txtName.Text = this.m_Grade.GradeName;
				this.txtProfession.Text = this.m_Grade.GradeProf;
			}
		}

		private void ctl_wizStep1_Enter(object sender, System.EventArgs e)
		{
			// Focus goes to the class name each time the page is entered.
			this.txtName.Focus();
		}

		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			this.RaiseExternalStateEvent();
		}

		private void txtCommonLeave(object sender, System.EventArgs e)
		{

		}

		private void frmInfo_Enter(object sender, System.EventArgs e)
		{

		}
		#region helper
		#endregion
	}
}
