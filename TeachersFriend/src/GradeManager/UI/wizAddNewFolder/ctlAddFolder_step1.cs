/*
 * Single wizard page for a test category, holding its title, description and weighting factor.
 * UpdateUIData copies between the controls and the TestContainer in the direction its flag picks.
 * PageDataValid accepts the page once the title is non-empty. Every title change raises the
 * external state event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TeachersFriend;
namespace TeachersFriend.GradeManager.UI.wizAddNewFolder
{
	/// <summary>
	/// Summary description for ctlAddFolder_step1.
	/// </summary>
	public class ctlAddFolder_step1 : ctl_wizBasePage
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtTitel;
		private System.Windows.Forms.TextBox txtDesc;
		private NumericUpDown nudFac;
		private Label label4;
		private Label label5;
		protected TestContainer m_oTestContainer;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Leaves m_oTestContainer unset; UpdateUIData needs the constructor that takes a
		/// container.
		/// </summary>
		public ctlAddFolder_step1()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public ctlAddFolder_step1(TestContainer tc)
		{
			InitializeComponent();
			this.m_oTestContainer = tc;
		}

		#region overridden methods
		/// <summary>
		/// Carries the data from the UI to the model
		/// </summary>
		public override void UpdateUIData(bool bSaveAndValidate)
		{
			// false loads the container into the controls; true writes the controls back into it.
			if ( !bSaveAndValidate)
			{
				this.txtDesc.Text = m_oTestContainer.Description;
				this.txtTitel.Text = m_oTestContainer.Titel;
				// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum,
				// so ParentFactor must fit the range set in InitializeComponent.
				this.nudFac.Value = m_oTestContainer.ParentFactor;
			}
			else
			{
				m_oTestContainer.Description = this.txtDesc.Text;
				m_oTestContainer.Titel = this.txtTitel.Text;
				m_oTestContainer.ParentFactor = this.nudFac.Value;
			}
		}

		/// <summary>
		/// needed to be overwridden by derived classes to give back a correct
		/// status if the data on the page is valid.
		/// </summary>
		/// <returns></returns>
		public override bool PageDataValid()
		{
			// Only an empty title fails; a title made of spaces passes.
			return ( txtTitel.Text != "" );
		}


		#endregion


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
			this.label2 = new System.Windows.Forms.Label();
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtTitel = new System.Windows.Forms.TextBox();
			this.nudFac = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.frmInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudFac)).BeginInit();
			// 
			// frmInfo
			// 
			this.frmInfo.Controls.Add(this.label5);
			this.frmInfo.Controls.Add(this.label4);
			this.frmInfo.Controls.Add(this.nudFac);
			this.frmInfo.Controls.Add(this.txtTitel);
			this.frmInfo.Controls.Add(this.label3);
			this.frmInfo.Controls.Add(this.label2);
			this.frmInfo.Controls.Add(this.txtDesc);
			this.frmInfo.Name = "frmInfo";
			this.frmInfo.Text = "Allgemeine Angaben";
			this.frmInfo.Enter += new System.EventHandler(this.frmInfo_Enter);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 104);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "Beschreibung:";
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// txtDesc
			// 
			this.txtDesc.Location = new System.Drawing.Point(120, 104);
			this.txtDesc.Multiline = true;
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.Size = new System.Drawing.Size(304, 64);
			this.txtDesc.TabIndex = 3;
			this.txtDesc.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 42);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "Titel:";
			// 
			// txtTitel
			// 
			this.txtTitel.Location = new System.Drawing.Point(120, 40);
			this.txtTitel.Name = "txtTitel";
			this.txtTitel.Size = new System.Drawing.Size(304, 20);
			this.txtTitel.TabIndex = 1;
			this.txtTitel.Text = "";
			this.txtTitel.TextChanged += new System.EventHandler(this.txtTitel_TextChanged);
			// 
			// nudFac
			// 
			this.nudFac.DecimalPlaces = 2;
			this.nudFac.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.nudFac.Increment = new System.Decimal(new int[] {
																	 25,
																	 0,
																	 0,
																	 131072});
			this.nudFac.Location = new System.Drawing.Point(120, 184);
			this.nudFac.Maximum = new System.Decimal(new int[] {
																   4,
																   0,
																   0,
																   0});
			this.nudFac.Name = "nudFac";
			this.nudFac.Size = new System.Drawing.Size(80, 20);
			this.nudFac.TabIndex = 4;
			this.nudFac.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudFac.Value = new System.Decimal(new int[] {
																 1,
																 0,
																 0,
																 0});
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 186);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 16);
			this.label4.TabIndex = 9;
			this.label4.Text = "Bewertungsfaktor:";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(16, 216);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(408, 40);
			this.label5.TabIndex = 10;
			this.label5.Text = "Der Bewertungsfaktor gibt an, wie diese Prüfung bei der Berechung von Durchschnit" +
				"tsnoten (z.B. Klassendurchschnitt, Schülernote) berücksichtigt wird. Beispiel:  S" +
				"chulaufgabe 2fach, Extemporalie 1fach";
			// 
			// ctlAddFolder_step1
			// 
			this.Name = "ctlAddFolder_step1";
			this.Size = new System.Drawing.Size(464, 312);
			this.Load += new System.EventHandler(this.ctlAddFolder_step1_Load);
			this.frmInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudFac)).EndInit();

		}

		#endregion

		#region private methods

		private void ctlAddFolder_step1_Load(object sender, System.EventArgs e)
		{
			this.txtTitel.Focus();
		}

		private void label2_Click(object sender, System.EventArgs e)
		{

		}


		private void frmInfo_Enter(object sender, System.EventArgs e)
		{

		}


		private void txtTitel_TextChanged(object sender, System.EventArgs e)
		{
			// The title is the only field PageDataValid checks, so only its changes raise the
			// event.
			this.RaiseExternalStateEvent();
		}
		#endregion
	}
}
