/*
 * Tabbed property dialog that shows each page of a PropertyCollection on its own tab and validates
 * the collection on OK. InitPageCollection must run before the form loads: it registers the pages,
 * and Load then shows page 0. ShowPage writes the old page's data back before showing the new one.
 * OK writes back the current page before WizzardFinish validates.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using GenericsLib.ExceptionHelper;

namespace TeachersFriend
{
	/// <summary>
	/// Summary description for frmPropertyPageBase.
	/// </summary>
	public class frmPropertyPageBase : TeachersFriend.frmPropPageAndWizBase
	{
		private System.Windows.Forms.TabControl tabCtl;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmPropertyPageBase()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabCtl = new System.Windows.Forms.TabControl();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tabCtl
			// 
			this.tabCtl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabCtl.Location = new System.Drawing.Point(8, 8);
			this.tabCtl.Name = "tabCtl";
			this.tabCtl.SelectedIndex = 0;
			this.tabCtl.Size = new System.Drawing.Size(536, 336);
			this.tabCtl.TabIndex = 0;
			this.tabCtl.TabIndexChanged += new System.EventHandler(this.tabCtl_TabIndexChanged);
			this.tabCtl.SelectedIndexChanged += new System.EventHandler(this.tabCtl_SelectedIndexChanged);
			// 
			// btnOK
			// 
			this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(352, 352);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(96, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(456, 352);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmPropertyPageBase
			// 
			this.AcceptButton = this.btnOK;
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(552, 381);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tabCtl);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(560, 415);
			this.Name = "frmPropertyPageBase";
			this.ShowInTaskbar = false;
			this.Text = "frmPropertyPageBase";
			this.Load += new System.EventHandler(this.frmPropertyPageBase_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Initializes the class with the PropertyCollection.
		/// </summary>
		/// <param name="PropPageCollection"></param>
		public void InitPageCollection(PropertyCollection PropPageCollection) {
			// Starts the collection in property page mode. Pages are added in collection order,
			// which sets the tab order.
			m_PropertyPageCollection = PropPageCollection;
			m_PropertyPageCollection.BeginShow(eWizMode.ePropPageMode);

			foreach (ctl_wizBasePage i in m_PropertyPageCollection.PropertyPages) {
				AddWizPage(i);
			}
		 }

		/// <summary>
		/// Adds a Wizzard Page to the list.
		/// </summary>
		/// <param name="ctl">The control to add as page.</param>
		private void AddWizPage(ctl_wizBasePage ctl) {

			ctl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));

			// m_oPages and the tab pages are appended together, so a page's list index equals its
			// tab index. The tab itself stays empty until ShowPage attaches the control.
			m_oPages.Add(ctl);

			TabPage p = new TabPage();
			p.Text = ctl.GetInfoFrameText();
			this.tabCtl.TabPages.Add(p);
		}


		/// <summary>
		/// Displays the page with the specified index.
		/// </summary>
		/// <param name="iPageID">The page index.</param>
		protected override void ShowPage(int iPageID) {
			// A negative index, as SelectedIndex gives when no tab is selected, is ignored.
			if (iPageID < 0) {
				return;
			}
			// The page being left first writes its UI back to its data, then receives its leave
			// hook.
			if (m_oCurrentPageControl != null) {
				m_oCurrentPageControl.UpdateUIData(true);
				m_oCurrentPageControl.BeforePageLeave();
			}
						
			// Show 'em page...
			m_oCurrentPageControl = (ctl_wizBasePage)m_oPages[iPageID];		
			// The index is stored before SelectedIndex is changed, so the SelectedIndexChanged
			// event this raises sees matching indexes and does not call ShowPage again.
			m_iCurrentPageIdx = iPageID;
			if (this.tabCtl.SelectedIndex != iPageID)
				this.tabCtl.SelectedIndex = iPageID;

			TabPage t = this.tabCtl.TabPages[iPageID];
			t.Controls.Clear();

			// Establish Size!
			m_oCurrentPageControl.Width  = t.Width;
			// The page control is sized to fill the tab before it is added.
			m_oCurrentPageControl.Height = t.Height;

			t.Controls.Add(m_oCurrentPageControl);
			m_oCurrentPageControl.Show();
			// Data is loaded into the UI only after the control is on the tab and visible; the
			// enter hook and focus follow.
			m_oCurrentPageControl.UpdateUIData(false);
			m_oCurrentPageControl.BeforePageEnter();
			m_oCurrentPageControl.Focus();

		}


		private void frmPropertyPageBase_Load(object sender, System.EventArgs e)
		{
			this.tabCtl.TabIndex = 0;

			// Show inital page!!
			ShowPage(0);
		}

		private void tabCtl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (tabCtl.SelectedIndex != m_iCurrentPageIdx)
				ShowPage(tabCtl.SelectedIndex);
		}

		private void tabCtl_TabIndexChanged(object sender, System.EventArgs e)
		{
			ShowPage(tabCtl.TabIndex);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Apart from this, UI data is written back only when ShowPage leaves a page, so the
			// visible page is flushed here before validation. WizzardFinish then closes on success
			// or jumps to the failing page.
			if (m_oCurrentPageControl != null) {
				m_oCurrentPageControl.UpdateUIData(true);
			}
			
			
			// Wizzard Specific Validation!
			WizzardFinish();
		}

		/// <summary>
		/// Cancel closes without writing the current page's UI back.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

	}
}
