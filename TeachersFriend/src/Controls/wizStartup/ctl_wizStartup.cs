/*
 * Shows a startup wizard page where the user picks a new class archive, a new word card archive,
 * or an existing file, and hands that choice back to the caller. On Load, the page fills its list
 * from the RecentFileList it was given and adds a trailing plain-string entry. UpdateUIData(true)
 * turns the checked option and the list selection into eDoWhat and File2Load.
 * PropPageCollectionWizStartup owns the single page and, in FinalValidate, copies whatever those
 * two fields hold at that moment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;

using GenericsLib;
using GenericsLib.Func;
using TeachersFriend.WCardManager;
using TeachersFriend.Controls;

namespace TeachersFriend.Controls.wizStartup
{
	/// <summary>
	/// Zusammenfassung für ctl_wizStartup.
	/// </summary>
	public class ctl_wizStartup : ctl_wizBasePage
	{
        #region UserInterface
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.RadioButton optNewGrad;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.RadioButton optNewWordCard;
        private System.Windows.Forms.RadioButton optOpenFile;
        private System.Windows.Forms.ListBox lstRecentFiles;
        #endregion

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Null when the parameterless constructor was used; Load then hides the open-file controls
        /// instead of reading it.
        /// </summary>
        protected RecentFileList m_RecentFiles;

        /// <summary>
        /// Keeps the default eStartupEnum value until UpdateUIData runs with bSaveAndValidate set
        /// to true.
        /// </summary>
        public eStartupEnum eDoWhat;
        /// <summary>
        /// Only the eLoadFile branch writes this, so after any other choice it still holds null or
        /// an earlier path.
        /// </summary>
        public string File2Load;

        public ctl_wizStartup()
        {
            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();
        }

        public ctl_wizStartup(RecentFileList rfl)
        {
            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();
            // The list is stored by reference, so entries Load adds here are also seen through the
            // collection's RecentFileList property.
            m_RecentFiles = rfl;
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.optNewGrad = new System.Windows.Forms.RadioButton();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.optNewWordCard = new System.Windows.Forms.RadioButton();
            this.optOpenFile = new System.Windows.Forms.RadioButton();
            this.lstRecentFiles = new System.Windows.Forms.ListBox();
            this.frmInfo.SuspendLayout();
            this.frmInfo.Controls.Add(this.lstRecentFiles);
            this.frmInfo.Controls.Add(this.optOpenFile);
            this.frmInfo.Controls.Add(this.textBox2);
            this.frmInfo.Controls.Add(this.optNewWordCard);
            this.frmInfo.Controls.Add(this.textBox1);
            this.frmInfo.Controls.Add(this.optNewGrad);
            this.frmInfo.Name = "frmInfo";
            this.frmInfo.Text = "Was möchten Sie tun?";
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(40, 40);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(392, 32);
            this.textBox1.TabIndex = 21;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "Mit einem Klassenarchiv können Sie Schüler, Prüfungen und Prüfungsergebnisse\r\nve" +
                "rwalten und auswerten.";
            // 
            // optNewGrad
            // 
            this.optNewGrad.Checked = true;
            this.optNewGrad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.optNewGrad.Location = new System.Drawing.Point(16, 16);
            this.optNewGrad.Name = "optNewGrad";
            this.optNewGrad.Size = new System.Drawing.Size(376, 24);
            this.optNewGrad.TabIndex = 1;
            this.optNewGrad.TabStop = true;
            this.optNewGrad.Text = "Neues Klassenarchiv erstellen...";
            // 
            // textBox2
            // 
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Location = new System.Drawing.Point(40, 104);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(392, 16);
            this.textBox2.TabIndex = 23;
            this.textBox2.TabStop = false;
            this.textBox2.Text = "Mit einem Wortkartenarchiv können Sie Lernwörter verwalten und drucken. ";
            // 
            // optNewWordCard
            // 
            this.optNewWordCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.optNewWordCard.Location = new System.Drawing.Point(16, 80);
            this.optNewWordCard.Name = "optNewWordCard";
            this.optNewWordCard.Size = new System.Drawing.Size(376, 24);
            this.optNewWordCard.TabIndex = 2;
            this.optNewWordCard.Text = "Neues Wortkartenarchiv erstellen...";
            // 
            // optOpenFile
            // 
            this.optOpenFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.optOpenFile.Location = new System.Drawing.Point(16, 136);
            this.optOpenFile.Name = "optOpenFile";
            this.optOpenFile.Size = new System.Drawing.Size(376, 24);
            this.optOpenFile.TabIndex = 3;
            this.optOpenFile.Text = "Bestehende Datei öffnen...";
            // 
            // lstRecentFiles
            // 
            this.lstRecentFiles.Location = new System.Drawing.Point(40, 160);
            this.lstRecentFiles.Name = "lstRecentFiles";
            this.lstRecentFiles.Size = new System.Drawing.Size(392, 95);
            this.lstRecentFiles.TabIndex = 4;
            this.lstRecentFiles.DoubleClick += new System.EventHandler(this.lstRecentFiles_DoubleClick);
            this.lstRecentFiles.SelectedIndexChanged += new System.EventHandler(this.lstRecentFiles_SelectedIndexChanged);
            this.lstRecentFiles.Enter += new System.EventHandler(this.lstRecentFiles_Enter);
            // 
            // ctl_wizStartup
            // 
            this.Name = "ctl_wizStartup";
            this.Load += new System.EventHandler(this.ctl_wizStartup_Load);
            this.frmInfo.ResumeLayout(false);

        }
		#endregion

        private void m_RecentFiles_Load(object sender, System.EventArgs e)
        {
        }

        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {
            RaiseExternalStateEvent();
        }

        public override bool PageDataValid()
        {
            // Every page state is accepted, because a missing or non-file selection falls back to
            // the file dialog in UpdateUIData.
            return true;
        }

        /// <summary>
        /// The options are checked in order, and the last checked option wins. Picking a file only
        /// counts when the selection is a RecentFile. The trailing "...Weitere Dateien..." string,
        /// or no selection at all, leads to the file dialog instead.
        /// </summary>
        public override void UpdateUIData(bool bSaveAndValidate)
        {
            // With false nothing happens; the page never pushes eDoWhat or File2Load back into the
            // controls.
            if (bSaveAndValidate)
            {
                if (this.optNewGrad.Checked)
                {
                    eDoWhat = eStartupEnum.eNewGrade;
                }

                if (this.optNewWordCard.Checked)
                {
                    eDoWhat = eStartupEnum.eNewWCard;
                }

                if (this.optOpenFile.Checked)
                {
                    // The type check also fails for a null SelectedItem, so no selection lands in
                    // the else branch.
                    if (lstRecentFiles.SelectedItem is RecentFile)
                    {
                        eDoWhat    = eStartupEnum.eLoadFile;
                        File2Load = ((RecentFile)lstRecentFiles.SelectedItem).FileName;
                    }
                    else
                    {
                        eDoWhat = eStartupEnum.eShowFileOpenDlg;
                    }
                }
            }
        }

        /// <summary>
        /// With no recent file list, the open-file option is hidden. An empty list is loaded first,
        /// and the two demo archives are added to it.
        /// </summary>
        private void ctl_wizStartup_Load(object sender, System.EventArgs e)
        {
            if (m_RecentFiles == null)
            {
                optOpenFile.Visible = false;
                lstRecentFiles.Visible = false;
                return;
            }
            if (m_RecentFiles.m_RecFiles.Count == 0)
            {
                // Load runs only while the in-memory list is empty, and the two demo files are
                // added afterwards even if Load found stored entries.
                m_RecentFiles.Load();
                // Falls erforderlich, Demo-Daten einfügen!
                m_RecentFiles.AddFile(Application.StartupPath +"\\Demo_Klasse_einfach.tmk","Beispiel einfach");
                // Both paths sit next to the executable: a StartupPath ending in \App gives
                // \App\Demo_Klasse_mit_Struktur.tmk.
                m_RecentFiles.AddFile(Application.StartupPath +"\\Demo_Klasse_mit_Struktur.tmk","Beispiel mit Kategorien");
            }
            // Clearing first keeps a repeated Load event from listing each file twice.
            lstRecentFiles.Items.Clear();
            foreach (RecentFile r in  m_RecentFiles.m_RecFiles)
            {
                lstRecentFiles.Items.Add (r);
            }
            // This selection is made before the trailing string is appended, so index 0 is a real
            // file whenever one exists.
            if (m_RecentFiles.m_RecFiles.Count > 0)
            {
                // These radio buttons share frmInfo, so checking this one unchecks optNewGrad,
                // which the designer had checked.
                optOpenFile.Checked = true;
                lstRecentFiles.SelectedIndex = 0;
            }
            // This entry is a plain string, not a RecentFile, and it always comes last;
            // UpdateUIData relies on that type check.
            lstRecentFiles.Items.Add ("...Weitere Dateien...");
        }

        private void lstRecentFiles_Enter(object sender, System.EventArgs e)
        {
            // Focusing the list switches to the open-file option and resets the selection to the
            // first entry.
            optOpenFile.Checked = true;
            if (lstRecentFiles.Items.Count > 0)
            {
                lstRecentFiles.SelectedItem = lstRecentFiles.Items[0];
            }
        }

        private void lstRecentFiles_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        private void lstRecentFiles_DoubleClick(object sender, System.EventArgs e)
        {
            // After Load the list holds at least the trailing entry, so a double click moves the
            // wizard to its next step.
            if (lstRecentFiles.Items.Count > 0)
            {
                WizzardFrame.cmdNextButton();
            }
        }

    }
    /// <summary>
    /// Wraps the startup page in a one-page wizard and exposes the user's choice through eDoWhat
    /// and FileName once it finishes.
    /// </summary>
    public class PropPageCollectionWizStartup : PropertyCollection
    {
        protected RecentFileList m_oRecentFiles;

        public  RecentFileList RecentFileList
        {
            get
            {
                return m_oRecentFiles;
            }
        }

        public eStartupEnum eDoWhat;
        public string FileName;

        private ctl_wizStartup m_oStartupPage;

        protected override string GetWizzardHeaderString()
        {
            return "Was möchten Sie tun?";
        } 
		
        public PropPageCollectionWizStartup(RecentFileList rfl)
        {
            m_oRecentFiles = rfl;
            // The page gets the same list object that the RecentFileList property returns.
            m_oStartupPage = new ctl_wizStartup(m_oRecentFiles);
            PropPageAdd (m_oStartupPage);
		}

        /// <summary>
        /// Copies the page's choice. FileName is only meaningful when eDoWhat is eLoadFile.
        /// </summary>
        public override void FinalValidate(FinalValidateEventArgs fvea)
        {
            // If UpdateUIData(true) has not run, these copies are the default eStartupEnum value
            // and null.
            eDoWhat   = m_oStartupPage.eDoWhat;
            FileName  = m_oStartupPage.File2Load;
            fvea.FinalValid = true;
        }
    }
}
