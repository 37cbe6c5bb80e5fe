/*
 * Hosts a sequence of page controls in one panel and steps through them with Back, Next and
 * Finish. InitPageCollection has to run before Load: it starts the collection in wizard mode, uses
 * its header as title and caption, and adds the welcome page (if wanted and offered) ahead of the
 * property pages. Load shows index 0. Every page change calls UpdateUIData on the leaving page,
 * swaps the controls and recomputes the buttons from the shown page's validity.
 */
using System;
using System.Windows.Forms;

namespace TeachersFriend
{
	/// <summary>
	/// Rahmen eines Assistenten: Überschrift, Begrüßungsseite, dann die Seiten der Reihe nach
	/// mit Zurück, Weiter, Fertigstellen und Abbrechen.
	/// </summary>
	public class frmWizzardBase : TeachersFriend.frmPropPageAndWizBase
	{
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.Panel pnlPage;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnFinish;
		private System.Windows.Forms.Button btnCancel;

		public frmWizzardBase()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Muss vor dem Laden des Fensters aufgerufen werden.
		/// </summary>
		public void InitPageCollection(PropertyCollection PropPageCollection, bool bShowWelcomePage)
		{
			m_PropertyPageCollection = PropPageCollection;
			m_PropertyPageCollection.BeginShow(eWizMode.eWizardMode);
			this.Text = m_PropertyPageCollection.WizzardHeader;
			this.lblHeader.Text = m_PropertyPageCollection.WizzardHeader;

			ctl_wizBasePage oWelcome = m_PropertyPageCollection.CreateWelcomePage();
			// The welcome page is added only when the caller asks for it and the collection
			// supplies one; otherwise index 0 is the first property page.
			if (bShowWelcomePage && oWelcome != null)
				AddWizPage(oWelcome);
			foreach (ctl_wizBasePage i in m_PropertyPageCollection.PropertyPages)
				AddWizPage(i);
		}

		private void AddWizPage(ctl_wizBasePage ctl)
		{
			ctl.Dock = DockStyle.Fill;
			ctl.WizzardFrame = this;
			ctl.ExternalStateEvent += new EventHandler(Page_ExternalStateEvent);
			m_oPages.Add(ctl);
		}

		protected override void ShowPage(int iPageIndex)
		{
			// Out-of-range indexes are ignored, so a step before the first or past the last page
			// leaves the current page shown.
			if (iPageIndex < 0 || iPageIndex >= m_oPages.Count)
				return;
			if (m_oCurrentPageControl != null)
			{
				// The leaving page gets UpdateUIData(true) and BeforePageLeave before it is
				// removed. The entering page gets UpdateUIData(false) and then BeforePageEnter.
				m_oCurrentPageControl.UpdateUIData(true);
				m_oCurrentPageControl.BeforePageLeave();
				pnlPage.Controls.Remove(m_oCurrentPageControl);
			}
			m_iCurrentPageIdx = iPageIndex;
			m_oCurrentPageControl = (ctl_wizBasePage)m_oPages[iPageIndex];
			pnlPage.Controls.Add(m_oCurrentPageControl);
			m_oCurrentPageControl.UpdateUIData(false);
			m_oCurrentPageControl.BeforePageEnter();
			UpdateButtons();
			m_oCurrentPageControl.Focus();
		}

		private bool IsLastPage
		{
			get { return m_iCurrentPageIdx == m_oPages.Count - 1; }
		}

		private void UpdateButtons()
		{
			// With three pages on index 1, Back is enabled and Next follows validity. On index 2,
			// Finish takes the place of Next and becomes the Enter-key button. An invalid page
			// disables Next and Finish but not Back.
			bool bValid = m_oCurrentPageControl.PageDataValid();
			btnBack.Enabled = m_iCurrentPageIdx > 0;
			btnNext.Enabled = bValid && !IsLastPage;
			btnFinish.Enabled = bValid && IsLastPage;
			this.AcceptButton = IsLastPage ? btnFinish : btnNext;
		}

		/// <summary>
		/// Der Standardschritt: weiter zur nächsten Seite, auf der letzten Seite fertigstellen.
		/// </summary>
		public void cmdNextButton()
		{
			// PerformClick raises no Click on a disabled button, so this step keeps the same rules
			// as the buttons.
			if (IsLastPage)
				btnFinish.PerformClick();
			else
				btnNext.PerformClick();
		}

		protected override void InternalOnWizzardFinished()
		{
			base.InternalOnWizzardFinished();
			this.DialogResult = DialogResult.OK;
		}

		private void Page_ExternalStateEvent(object sender, EventArgs e)
		{
			// Events from pages that are not shown are dropped, since the buttons describe only
			// the shown page.
			if (sender == m_oCurrentPageControl)
				UpdateButtons();
		}

		private void frmWizzardBase_Load(object sender, System.EventArgs e)
		{
			ShowPage(0);
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			ShowPage(m_iCurrentPageIdx - 1);
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if (!m_oCurrentPageControl.PageDataValid() || !m_oCurrentPageControl.PageFinalValidate())
				return;
			ShowPage(m_iCurrentPageIdx + 1);
		}

		private void btnFinish_Click(object sender, System.EventArgs e)
		{
			if (!m_oCurrentPageControl.PageDataValid() || !m_oCurrentPageControl.PageFinalValidate())
				return;
			// ShowPage does not run again before finishing, so the last page's UpdateUIData(true)
			// is called here.
			m_oCurrentPageControl.UpdateUIData(true);
			WizzardFinish();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// btnCancel also carries DialogResult.Cancel and is the form's CancelButton, so Escape
			// ends the dialog with Cancel.
			this.Close();
		}

		#region Vom Windows Form-Designer generierter Code
		private void InitializeComponent()
		{
			this.lblHeader = new System.Windows.Forms.Label();
			this.pnlPage = new System.Windows.Forms.Panel();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnFinish = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblHeader
			// 
			this.lblHeader.BackColor = System.Drawing.Color.White;
			this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.lblHeader.Size = new System.Drawing.Size(480, 40);
			this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlPage
			// 
			this.pnlPage.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.pnlPage.Location = new System.Drawing.Point(8, 48);
			this.pnlPage.Name = "pnlPage";
			this.pnlPage.Size = new System.Drawing.Size(464, 312);
			// 
			// btnBack
			// 
			this.btnBack.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnBack.Location = new System.Drawing.Point(112, 368);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(84, 24);
			this.btnBack.TabIndex = 1;
			this.btnBack.Text = "< &Zurück";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnNext.Location = new System.Drawing.Point(200, 368);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(84, 24);
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "&Weiter >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnFinish
			// 
			this.btnFinish.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnFinish.Location = new System.Drawing.Point(296, 368);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(84, 24);
			this.btnFinish.TabIndex = 3;
			this.btnFinish.Text = "&Fertigstellen";
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(388, 368);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(84, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmWizzardBase
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 400);
			this.Controls.Add(this.pnlPage);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnFinish);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmWizzardBase";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmWizzardBase_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
