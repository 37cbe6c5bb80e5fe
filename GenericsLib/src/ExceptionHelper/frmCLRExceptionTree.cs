/*
 * Exception dialog that adds a read-only text box listing an exception and each inner exception
 * below the base dialog's message area. The constructor fills the box once; caption and error type
 * can still be changed through the base class before showing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace GenericsLib.ExceptionHelper
{
	public class frmCLRExceptionTree : frmException
	{
		private System.Windows.Forms.TextBox txtOut;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmCLRExceptionTree()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		public frmCLRExceptionTree(string sDlgCaption, Exception e)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			base.DlgCaptionText = sDlgCaption;
			base.DlgErrorType = eDlgErrorType.eFatal;
			base.DlgDetailButtonEnabled = true;
			base.DlgDetailsVisibleAtStartup = false;

			string sOut = GetExceptionText(e);
			txtOut.Text = sOut;
		}


		/// <summary>
		/// Recurses through InnerException, one block per level with message, source, stack trace
		/// and a dashed separator; the null at the end of the chain returns the empty string that
		/// stops it.
		/// </summary>
		protected string GetExceptionText(Exception e)
		{
			if (e == null)
				return "";
			string sOut = "";
			sOut += "Message: " + e.Message + "\r\n";
			sOut += "Source: " + e.Source + "\r\n";
			sOut += "StackTrace: " + e.StackTrace + "\r\n";
			sOut += "-----------------------------------\r\n";
			sOut += GetExceptionText(e.InnerException);
			return sOut;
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
			this.txtOut = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtOut
			// 
			this.txtOut.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtOut.Location = new System.Drawing.Point(8, 128);
			this.txtOut.Multiline = true;
			this.txtOut.Name = "txtOut";
			this.txtOut.ReadOnly = true;
			this.txtOut.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtOut.Size = new System.Drawing.Size(472, 136);
			this.txtOut.TabIndex = 7;
			this.txtOut.Text = "<Keine Details verfügbar>";
			// 
			// frmCLRExceptionTree
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(488, 269);
			this.Controls.Add(this.txtOut);
			this.Name = "frmCLRExceptionTree";
			this.Controls.SetChildIndex(this.txtOut, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
