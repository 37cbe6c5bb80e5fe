/*
 * Modal message dialog showing an icon, a text and an optional expandable details area. Callers
 * set error type, text and detail flags through write-only properties or one of the ShowDialog_
 * helpers. The detail flags take effect when the Load event runs, and the Details button
 * afterwards toggles between the full and a collapsed size.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace GenericsLib.ExceptionHelper
{
	public class frmException : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		#region private variables
		private System.Windows.Forms.ImageList imgList;
		private System.Windows.Forms.PictureBox picCurrent;
		/// <summary>
		/// picOK, picInfo and picFatal only hold images that DlgErrorType copies into picCurrent;
		/// Load hides them.
		/// </summary>
		private System.Windows.Forms.PictureBox picOK;
		private System.Windows.Forms.PictureBox picInfo;
		private System.Windows.Forms.PictureBox picFatal;
		private System.Windows.Forms.TextBox txtInfo;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnDetails;
		private System.ComponentModel.IContainer components;
		#endregion

		/// <summary>
		/// Starts expanded; the helpers and the Load handler decide the real starting state.
		/// </summary>
		protected bool m_bDetailsExpanded = true;
		protected bool m_bDetailsEnabled = true;
		/// <summary>
		/// Designer size captured on Load and reused as the expanded size.
		/// </summary>
		protected System.Drawing.Size m_StartupSize;

		public void ShowDialog_DetailsVisible(eDlgErrorType eErrorType, string sInfoText)
		{
			this.DlgErrorType = eErrorType;
			this.DlgCaptionText = sInfoText;
			this.DlgDetailButtonEnabled = true;
			this.DlgDetailsVisibleAtStartup = true;
			ShowDialog();
		}
		public void ShowDialog_Details(eDlgErrorType eErrorType, string sInfoText)
		{
			this.DlgErrorType = eErrorType;
			this.DlgCaptionText = sInfoText;
			this.DlgDetailButtonEnabled = true;
			this.DlgDetailsVisibleAtStartup = false;
			ShowDialog();
		}
		public void ShowDialog_NoDetails(eDlgErrorType eErrorType, string sInfoText)
		{
			this.DlgErrorType = eErrorType;
			this.DlgCaptionText = sInfoText;
			this.DlgDetailButtonEnabled = false;
			this.DlgDetailsVisibleAtStartup = false;
			ShowDialog();
		}

		public frmException()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Makes the fatal icon and the title FEHLER the default until a caller chooses another
			// type.
			this.DlgErrorType = eDlgErrorType.eFatal;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmException));
			this.picCurrent = new System.Windows.Forms.PictureBox();
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.picOK = new System.Windows.Forms.PictureBox();
			this.picInfo = new System.Windows.Forms.PictureBox();
			this.picFatal = new System.Windows.Forms.PictureBox();
			this.txtInfo = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnDetails = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// picCurrent
			// 
			this.picCurrent.Image = ((System.Drawing.Image)(resources.GetObject("picCurrent.Image")));
			this.picCurrent.Location = new System.Drawing.Point(8, 16);
			this.picCurrent.Name = "picCurrent";
			this.picCurrent.Size = new System.Drawing.Size(50, 50);
			this.picCurrent.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picCurrent.TabIndex = 0;
			this.picCurrent.TabStop = false;
			// 
			// imgList
			// 
			this.imgList.ImageSize = new System.Drawing.Size(16, 16);
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// picOK
			// 
			this.picOK.Image = ((System.Drawing.Image)(resources.GetObject("picOK.Image")));
			this.picOK.Location = new System.Drawing.Point(8, 176);
			this.picOK.Name = "picOK";
			this.picOK.Size = new System.Drawing.Size(50, 50);
			this.picOK.TabIndex = 1;
			this.picOK.TabStop = false;
			// 
			// picInfo
			// 
			this.picInfo.Image = ((System.Drawing.Image)(resources.GetObject("picInfo.Image")));
			this.picInfo.Location = new System.Drawing.Point(8, 120);
			this.picInfo.Name = "picInfo";
			this.picInfo.Size = new System.Drawing.Size(50, 50);
			this.picInfo.TabIndex = 2;
			this.picInfo.TabStop = false;
			// 
			// picFatal
			// 
			this.picFatal.Image = ((System.Drawing.Image)(resources.GetObject("picFatal.Image")));
			this.picFatal.Location = new System.Drawing.Point(8, 64);
			this.picFatal.Name = "picFatal";
			this.picFatal.Size = new System.Drawing.Size(50, 50);
			this.picFatal.TabIndex = 3;
			this.picFatal.TabStop = false;
			// 
			// txtInfo
			// 
			this.txtInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtInfo.Location = new System.Drawing.Point(80, 16);
			this.txtInfo.Multiline = true;
			this.txtInfo.Name = "txtInfo";
			this.txtInfo.ReadOnly = true;
			this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtInfo.Size = new System.Drawing.Size(288, 96);
			this.txtInfo.TabIndex = 5;
			this.txtInfo.Text = "Es ist eine Exception aufgetreten.";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(376, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(104, 24);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnDetails
			// 
			this.btnDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDetails.Location = new System.Drawing.Point(376, 88);
			this.btnDetails.Name = "btnDetails";
			this.btnDetails.Size = new System.Drawing.Size(104, 24);
			this.btnDetails.TabIndex = 6;
			this.btnDetails.Text = "Details >>";
			this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
			// 
			// frmException
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(488, 270);
			this.Controls.Add(this.btnDetails);
			this.Controls.Add(this.txtInfo);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.picFatal);
			this.Controls.Add(this.picInfo);
			this.Controls.Add(this.picOK);
			this.Controls.Add(this.picCurrent);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(496, 152);
			this.Name = "frmException";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Fehler";
			this.Load += new System.EventHandler(this.frmException_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs after the properties were set and before the form appears, so a disabled details
		/// button also forces the collapsed state.
		/// </summary>
		private void frmException_Load(object sender, System.EventArgs e)
		{
			m_StartupSize = this.Size;
			picInfo.Visible = false;
			picOK.Visible = false;
			picFatal.Visible = false;
			if (!m_bDetailsEnabled)
				m_bDetailsExpanded = false;
			UpdateDetailButton();
		}
		/// <summary>
		/// Expanded means a resizable window at the size recorded on Load; collapsed means a fixed
		/// border at MinimumSize, 496 by 152, which cuts the form down to its top area.
		/// </summary>
		protected void UpdateDetailButton()
		{
			this.btnDetails.Visible = m_bDetailsEnabled;
			if (this.m_bDetailsExpanded)
			{
				this.FormBorderStyle = FormBorderStyle.Sizable;
				this.btnDetails.Text = "<< Details";
				this.Size = m_StartupSize;
			}
			else
			{
				this.FormBorderStyle = FormBorderStyle.FixedDialog;
				this.Size = this.MinimumSize;
				this.btnDetails.Text = "Details >>";
			}
		}

		public bool DlgDetailButtonEnabled
		{
			set
			{
				this.m_bDetailsEnabled = value;
			}
		}
		public bool DlgDetailsVisibleAtStartup
		{
			set
			{
				this.m_bDetailsExpanded = value;
			}
		}

		public string DlgCaptionText
		{
			set
			{
				txtInfo.Text = value;
			}
		}

		/// <summary>
		/// Values not listed fall to default and leave icon and title as they were.
		/// </summary>
		public eDlgErrorType DlgErrorType
		{
			set
			{
				switch (value)
				{
					case eDlgErrorType.eFatal:
						picCurrent.Image = picFatal.Image; 
						this.Text = "FEHLER";
						break;
					case eDlgErrorType.eWarning:
						picCurrent.Image = picInfo.Image;
						this.Text = "WARNUNG";
						break;
					case eDlgErrorType.eOK:
						picCurrent.Image = picOK.Image;
						this.Text = "HINWEIS";
						break;
					default:
						break;
				}
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnDetails_Click(object sender, System.EventArgs e)
		{
			m_bDetailsExpanded = !m_bDetailsExpanded;
			UpdateDetailButton();
		}

	}
}
