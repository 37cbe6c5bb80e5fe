/*
 * Edits the name and description of a word-card archive on one page. The parameterless constructor
 * creates a fresh WCardFolder, which the caller reads back through the WCardFolder property; the
 * other constructor edits a given folder in place. The welcome text is set in both cases. When
 * saving, the page writes its boxes straight into the shared folder.
 */
using System.Windows.Forms;

namespace TeachersFriend.WCardManager.UI.wizAddWCardFolder
{
	/// <summary>
	/// Name und Beschreibung eines Wortkartenarchivs: für ein neues Archiv als Assistent, für
	/// ein vorhandenes als Eigenschaften.
	/// </summary>
	public class PropPageCollectionAddWCardFolder : PropertyCollection
	{
		protected WCardFolder m_oFolder;

		public PropPageCollectionAddWCardFolder() : this(new WCardFolder())
		{
		}

		public PropPageCollectionAddWCardFolder(WCardFolder oFolder)
		{
			m_oFolder = oFolder;
			SetWelcomeInfo("Neues Wortkartenarchiv anlegen.",
				"Dieser Assistent unterstützt Sie beim Anlegen eines neuen Wortkartenarchivs.\r\n\r\n" +
				"Mit einem Wortkartenarchiv können Sie Lernwörter verwalten und drucken.\r\n\r\n" +
				"- Ihre Angaben können später verändert werden.\r\n");
			PropPageAdd(new ctl_wizAddWCardFolder(m_oFolder));
		}

		public WCardFolder WCardFolder
		{
			get { return m_oFolder; }
		}

		protected override string GetWizzardHeaderString()
		{
			return "Wortkartenarchiv";
		}
	}

	public class ctl_wizAddWCardFolder : ctl_wizBasePage
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtDesc;
		protected WCardFolder m_oFolder;

		public ctl_wizAddWCardFolder(WCardFolder oFolder)
		{
			InitializeComponent();
			m_oFolder = oFolder;
		}

		public override void UpdateUIData(bool bSaveAndValidate)
		{
			if (!bSaveAndValidate)
			{
				// Loading copies the folder's current values, so editing an existing archive
				// starts from them.
				txtName.Text = m_oFolder.Foldername;
				txtDesc.Text = m_oFolder.Description;
			}
			else
			{
				m_oFolder.Foldername = txtName.Text;
				m_oFolder.Description = txtDesc.Text;
			}
		}

		public override bool PageDataValid()
		{
			// A name is required; the description may stay empty.
			return txtName.Text != "";
		}

		/// <summary>
		/// Only txtName raises the state event, since it is the only box that affects validity.
		/// </summary>
		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			RaiseExternalStateEvent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.frmInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.Text = "Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(120, 30);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(304, 20);
			this.txtName.TabIndex = 0;
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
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
			this.txtDesc.Size = new System.Drawing.Size(304, 96);
			this.txtDesc.TabIndex = 1;
			// 
			// frmInfo
			// 
			this.frmInfo.Controls.Add(this.txtDesc);
			this.frmInfo.Controls.Add(this.txtName);
			this.frmInfo.Controls.Add(this.label2);
			this.frmInfo.Controls.Add(this.label1);
			this.frmInfo.Text = "Allgemeine Angaben";
			// 
			// ctl_wizAddWCardFolder
			// 
			this.Name = "ctl_wizAddWCardFolder";
			this.frmInfo.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
