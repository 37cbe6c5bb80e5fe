/*
 * Holds the wizard page that copies pupils from another saved grade file into m_oGrade. Browse
 * opens a file dialog filtered for grade documents and loads the chosen file into a new Grade
 * through ObjectSaveWrapper. It then hands that Grade's Pupils to the embedded selection control,
 * where all of them start checked. The page counts as valid while at least one pupil is checked,
 * and selection changes are passed on through RaiseExternalStateEvent. The pupils are only copied
 * when ImportFile is called.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GenericsLib;
using GenericsLib.Bases;
using GenericsLib.ExceptionHelper;

namespace TeachersFriend.GradeManager.UI.wizAddNewPupilMultiple
{
	public class ctlAddPupil_ImportTMFile : ctl_wizBasePage
	{
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox txtFilename;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.OpenFileDialog dlgFileOpen;
		private System.Windows.Forms.TextBox textBox2;
		private ctl_SelectPupil2Import ctl_SelectPupil2Import1;
		/// <summary>
		/// Set only by the Grade constructor; ImportFile passes it on unchecked.
		/// </summary>
		protected Grade m_oGrade;
		private System.ComponentModel.IContainer components = null;

		public ctlAddPupil_ImportTMFile()
		{
			InitializeComponent();
		}

		public ctlAddPupil_ImportTMFile(Grade g)
		{
			InitializeComponent();
			m_oGrade = g;	
			// Only this constructor subscribes, so the parameterless instance does not pass on
			// selection changes.
			ctl_SelectPupil2Import1.SelectionChanged += new SelectionChangedEventHandler(ctl_SelectPupil2Import1_SelectionChanged);
		}
			
		/// <summary>
		/// Nothing on this page calls it, so the copying happens only when a caller invokes it.
		/// </summary>
		public void ImportFile()
		{
			ctl_SelectPupil2Import1.ImportSelectedPupils(m_oGrade);
		}

		protected void ctl_SelectPupil2Import1_SelectionChanged(object o)
		{
			RaiseExternalStateEvent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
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

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.txtFilename = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.dlgFileOpen = new System.Windows.Forms.OpenFileDialog();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.ctl_SelectPupil2Import1 = new TeachersFriend.GradeManager.UI.wizAddNewPupilMultiple.ctl_SelectPupil2Import();
			this.frmInfo.SuspendLayout();
			// 
			// frmInfo
			// 
			this.frmInfo.Controls.Add(this.ctl_SelectPupil2Import1);
			this.frmInfo.Controls.Add(this.textBox2);
			this.frmInfo.Controls.Add(this.btnBrowse);
			this.frmInfo.Controls.Add(this.txtFilename);
			this.frmInfo.Controls.Add(this.textBox1);
			this.frmInfo.Name = "frmInfo";
			this.frmInfo.Text = "Schüler von anderer TeachersMate-Datei übernehmen";
			this.frmInfo.Enter += new System.EventHandler(this.frmInfo_Enter);
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox1.Location = new System.Drawing.Point(8, 24);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(424, 16);
			this.textBox1.TabIndex = 2;
			this.textBox1.TabStop = false;
			this.textBox1.Text = "Wählen Sie die TeachersMate-Datei, deren Schüler Sie importieren möchten.";
			// 
			// txtFilename
			// 
			this.txtFilename.Location = new System.Drawing.Point(8, 48);
			this.txtFilename.Name = "txtFilename";
			this.txtFilename.ReadOnly = true;
			this.txtFilename.Size = new System.Drawing.Size(312, 20);
			this.txtFilename.TabIndex = 3;
			this.txtFilename.Text = "";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(328, 46);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(112, 23);
			this.btnBrowse.TabIndex = 4;
			this.btnBrowse.Text = "Datei auswählen...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
			// textBox2
			// 
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox2.Location = new System.Drawing.Point(8, 232);
			this.textBox2.Multiline = true;
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(424, 32);
			this.textBox2.TabIndex = 7;
			this.textBox2.TabStop = false;
			this.textBox2.Text = "Nach der Beendigung dieses Assistenten werden die markierten Schülerdaten importiert.";
			// 
			// ctl_SelectPupil2Import1
			// 
			this.ctl_SelectPupil2Import1.Location = new System.Drawing.Point(8, 72);
			this.ctl_SelectPupil2Import1.Name = "ctl_SelectPupil2Import1";
			this.ctl_SelectPupil2Import1.Size = new System.Drawing.Size(432, 152);
			this.ctl_SelectPupil2Import1.TabIndex = 8;
			// 
			// ctlAddPupil_ImportTMFile
			//
			this.Name = "ctlAddPupil_ImportTMFile";
			this.Load += new System.EventHandler(this.ctlAddPupil_ImportTMFile_Load);
			this.frmInfo.ResumeLayout(false);

		}
		#endregion

		#region override members
		/// <summary>
		/// Empty because the page keeps no values of its own; the selection lives in the embedded
		/// control.
		/// </summary>
		public  override void UpdateUIData(bool bSaveAndValidate)
		{
		}
		#endregion override members

		private void frmInfo_Enter(object sender, System.EventArgs e)
		{
		
		}


		public override bool PageDataValid()
		{
			// SelectedPupils builds a new list on each call; after deselecting all, the count is 0
			// and the page is invalid.
			if(ctl_SelectPupil2Import1.SelectedPupils.Count > 0)
				return true;
			return false;
		}

		private void ctlAddPupil_ImportTMFile_Load(object sender, System.EventArgs e)
		{
			// Focus starts on the browse button, since the list is empty until a file is chosen.
			this.btnBrowse.Select();
			this.btnBrowse.Focus();
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The dialog opens in the application's startup folder on every click.
				dlgFileOpen.InitialDirectory = System.Windows.Forms.Application.StartupPath;
				DocTypeGrade doc = new DocTypeGrade();
				dlgFileOpen.Filter = doc.GetFileDialogFilterString();
			
				if(dlgFileOpen.ShowDialog() == DialogResult.OK)
				{
					ObjectSaveWrapper osw = new ObjectSaveWrapper();
					// The file is loaded into a separate Grade, so m_oGrade is untouched until
					// ImportFile.
					osw.Object2Save = new Grade();
					bool b = osw.Load(dlgFileOpen.FileName, true);	
					// On a false return the list and the file name box both keep the previous
					// file.
					if(b)
					{
						this.txtFilename.Text = dlgFileOpen.FileName;
						Grade g = (Grade) osw.Object2Save;
						// Setting AvailablePupils rebuilds the list with every pupil checked.
						ctl_SelectPupil2Import1.AvailablePupils = g.Pupils;
					}
				}
				// Raised also after a cancelled dialog or a failed load, so the host checks
				// validity again in every case.
				RaiseExternalStateEvent();
			}
			catch(Exception ex)
			{
				GenericsLib.ExceptionHelper.frmCLRExceptionTree frmError = new GenericsLib.ExceptionHelper.frmCLRExceptionTree("Fehler beim Laden der Schülerliste.", ex);
				frmError.ShowDialog();
				frmError.Dispose();
			}
		}
	}
}
