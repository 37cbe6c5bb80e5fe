/*
 * Edits the front and back text of one WCardItem on a single page. There is no welcome page, since
 * SetWelcomeInfo is never called. The page copies the item's texts into its boxes when loading and
 * writes them straight back into the same item when saving.
 */
using System.Windows.Forms;

namespace TeachersFriend.WCardManager.UI.wizAddWCard
{
	/// <summary>
	/// Vorder- und Rückseite einer Wortkarte.
	/// </summary>
	public class PropPageCollectionAddWCard : PropertyCollection
	{
		protected WCardItem m_oItem;

		public PropPageCollectionAddWCard(WCardItem oItem)
		{
			m_oItem = oItem;
			PropPageAdd(new ctl_wizAddWCard(m_oItem));
		}

		protected override string GetWizzardHeaderString()
		{
			return "Wortkarte";
		}
	}

	public class ctl_wizAddWCard : ctl_wizBasePage
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtFront;
		private System.Windows.Forms.TextBox txtBack;
		protected WCardItem m_oItem;

		public ctl_wizAddWCard(WCardItem oItem)
		{
			InitializeComponent();
			m_oItem = oItem;
		}

		public override void UpdateUIData(bool bSaveAndValidate)
		{
			if (!bSaveAndValidate)
			{
				txtFront.Text = m_oItem.FrontSideText;
				txtBack.Text = m_oItem.BackSideText;
			}
			else
			{
				m_oItem.FrontSideText = txtFront.Text;
				m_oItem.BackSideText = txtBack.Text;
			}
		}

		public override bool PageDataValid()
		{
			// Only the front side is required; an empty back side is allowed.
			return txtFront.Text != "";
		}

		/// <summary>
		/// Only txtFront is wired to this handler, as it is the one box that decides validity.
		/// </summary>
		private void txtFront_TextChanged(object sender, System.EventArgs e)
		{
			RaiseExternalStateEvent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtFront = new System.Windows.Forms.TextBox();
			this.txtBack = new System.Windows.Forms.TextBox();
			this.frmInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.Text = "Vorderseite:";
			// 
			// txtFront
			// 
			this.txtFront.Location = new System.Drawing.Point(120, 30);
			this.txtFront.Name = "txtFront";
			this.txtFront.Size = new System.Drawing.Size(304, 20);
			this.txtFront.TabIndex = 0;
			this.txtFront.TextChanged += new System.EventHandler(this.txtFront_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.Text = "Rückseite:";
			// 
			// txtBack
			// 
			this.txtBack.Location = new System.Drawing.Point(120, 62);
			this.txtBack.Name = "txtBack";
			this.txtBack.Size = new System.Drawing.Size(304, 20);
			this.txtBack.TabIndex = 1;
			// 
			// frmInfo
			// 
			this.frmInfo.Controls.Add(this.txtBack);
			this.frmInfo.Controls.Add(this.txtFront);
			this.frmInfo.Controls.Add(this.label2);
			this.frmInfo.Controls.Add(this.label1);
			this.frmInfo.Text = "Wortkarte";
			// 
			// ctl_wizAddWCard
			// 
			this.Name = "ctl_wizAddWCard";
			this.frmInfo.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
