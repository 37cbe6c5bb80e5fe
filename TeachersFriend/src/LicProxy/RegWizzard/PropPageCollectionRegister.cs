/*
 * Collects the user's first and last name in a one-page registration wizard with a welcome page,
 * and stores them through RegistrationInfo. The page loads the stored data in its constructor and
 * fills its boxes from it. On saving it rebuilds the entries from the two boxes, and FinalValidate
 * then writes them out and always accepts.
 */
using System.Windows.Forms;
using VellaZa.Shareware;

namespace TeachersFriend.LicProxy.RegWizzard
{
	/// <summary>
	/// Die Registrierungsdaten des Benutzers, gespeichert in RegistrationInfo.xml.
	/// </summary>
	public class PropPageCollectionRegister : PropertyCollection
	{
		private ctl_wizRegister m_oPage;

		public PropPageCollectionRegister()
		{
			SetWelcomeInfo("Programm registrieren", "Dieser Assistent nimmt Ihre Registrierungsdaten auf.\r\n\r\n- Ihre Angaben können später verändert werden.\r\n");
			m_oPage = new ctl_wizRegister();
			PropPageAdd(m_oPage);
		}

		protected override string GetWizzardHeaderString()
		{
			return "Programm registrieren";
		}

		public override void FinalValidate(FinalValidateEventArgs fvea)
		{
			m_oPage.RegistrationInfo.Save();
			fvea.FinalValid = true;
		}
	}

	public class ctl_wizRegister : ctl_wizBasePage
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.TextBox txtLastName;
		private RegistrationInfo m_oRegInfo = new RegistrationInfo();

		public ctl_wizRegister()
		{
			InitializeComponent();
			// Loaded here so the first UpdateUIData(false) can show names stored earlier.
			m_oRegInfo.Load();
		}

		public RegistrationInfo RegistrationInfo
		{
			get { return m_oRegInfo; }
		}

		public override void UpdateUIData(bool bSaveAndValidate)
		{
			if (!bSaveAndValidate)
			{
				// The lookup key is the control's Name set in InitializeComponent, so renaming a
				// box changes which entry is read.
				txtFirstName.Text = m_oRegInfo.GetInfo(txtFirstName.Name);
				txtLastName.Text = m_oRegInfo.GetInfo(txtLastName.Name);
			}
			else
			{
				m_oRegInfo.RegInfo.Clear();
				m_oRegInfo.AddInfo(txtFirstName);
				m_oRegInfo.AddInfo(txtLastName);
			}
		}

		public override bool PageDataValid()
		{
			// Both names are required; a name made only of spaces still counts as filled.
			return txtFirstName.Text != "" && txtLastName.Text != "";
		}

		private void txt_TextChanged(object sender, System.EventArgs e)
		{
			RaiseExternalStateEvent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.frmInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// frmInfo
			// 
			this.frmInfo.Controls.Add(this.txtLastName);
			this.frmInfo.Controls.Add(this.txtFirstName);
			this.frmInfo.Controls.Add(this.label2);
			this.frmInfo.Controls.Add(this.label1);
			this.frmInfo.Text = "Ihre Daten";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.Text = "Vorname:";
			// 
			// txtFirstName
			// 
			this.txtFirstName.Location = new System.Drawing.Point(120, 30);
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.Size = new System.Drawing.Size(240, 20);
			this.txtFirstName.TabIndex = 0;
			this.txtFirstName.TextChanged += new System.EventHandler(this.txt_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.Text = "Nachname:";
			// 
			// txtLastName
			// 
			this.txtLastName.Location = new System.Drawing.Point(120, 62);
			this.txtLastName.Name = "txtLastName";
			this.txtLastName.Size = new System.Drawing.Size(240, 20);
			this.txtLastName.TabIndex = 1;
			this.txtLastName.TextChanged += new System.EventHandler(this.txt_TextChanged);
			// 
			// ctl_wizRegister
			// 
			this.Name = "ctl_wizRegister";
			this.frmInfo.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
