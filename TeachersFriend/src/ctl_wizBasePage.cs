using System;
using System.Windows.Forms;

namespace TeachersFriend
{
	/// <summary>
	/// Eine Seite eines Assistenten oder Eigenschaftsdialogs. Die Seite legt ihre Steuerelemente
	/// in frmInfo ab; dessen Text ist die Überschrift der Seite.
	/// </summary>
	public class ctl_wizBasePage : System.Windows.Forms.UserControl
	{
		protected System.Windows.Forms.GroupBox frmInfo;
		private frmWizzardBase m_oWizzardFrame;

		/// <summary>
		/// Der Zustand der Seite hat sich geändert; der Rahmen prüft seine Schaltflächen neu.
		/// </summary>
		public event EventHandler ExternalStateEvent;

		public ctl_wizBasePage()
		{
			InitializeComponent();
		}

		public frmWizzardBase WizzardFrame
		{
			get { return m_oWizzardFrame; }
			set { m_oWizzardFrame = value; }
		}

		/// <summary>
		/// false: Daten in die Steuerelemente laden; true: Eingaben in die Daten zurückschreiben.
		/// </summary>
		public virtual void UpdateUIData(bool bSaveAndValidate)
		{
		}
		public virtual bool PageDataValid()
		{
			return true;
		}
		/// <summary>
		/// Letzte Prüfung, bevor die Seite mit Weiter verlassen wird.
		/// </summary>
		public virtual bool PageFinalValidate()
		{
			return true;
		}
		public virtual void BeforePageEnter()
		{
		}
		public virtual void BeforePageLeave()
		{
		}
		public virtual string GetInfoFrameText()
		{
			return frmInfo.Text;
		}
		protected void RaiseExternalStateEvent()
		{
			if (ExternalStateEvent != null)
				ExternalStateEvent(this, EventArgs.Empty);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.frmInfo = new System.Windows.Forms.GroupBox();
			this.SuspendLayout();
			// 
			// frmInfo
			// 
			this.frmInfo.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.frmInfo.Location = new System.Drawing.Point(8, 8);
			this.frmInfo.Name = "frmInfo";
			this.frmInfo.Size = new System.Drawing.Size(448, 296);
			this.frmInfo.TabIndex = 0;
			this.frmInfo.TabStop = false;
			// 
			// ctl_wizBasePage
			// 
			this.Controls.Add(this.frmInfo);
			this.Name = "ctl_wizBasePage";
			this.Size = new System.Drawing.Size(464, 312);
			this.ResumeLayout(false);
		}
		#endregion
	}

	/// <summary>
	/// Begrüßungsseite eines Assistenten.
	/// </summary>
	public class ctl_wizWelcomePage : ctl_wizBasePage
	{
		private System.Windows.Forms.Label lblText;

		public ctl_wizWelcomePage(string sTitle, string sText)
		{
			this.lblText = new System.Windows.Forms.Label();
			this.lblText.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblText.Location = new System.Drawing.Point(16, 24);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(416, 256);
			this.lblText.Text = sText;
			this.frmInfo.Controls.Add(this.lblText);
			this.frmInfo.Text = sTitle;
		}
	}
}
