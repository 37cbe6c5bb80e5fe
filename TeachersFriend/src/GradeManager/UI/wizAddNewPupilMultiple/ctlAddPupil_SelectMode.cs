/*
 * Offers three ways to add pupils as radio buttons on one wizard page: direct entry, checked by
 * default, clipboard import and taking the list from another file. The chosen mode is kept only in
 * the buttons' Checked state, so other code reads the public buttons directly. A caller can hide
 * direct entry through DontShowDirectPupilInput, which takes effect in the Load handler by hiding
 * that option and its description and moving the check to clipboard import. The page never blocks
 * the wizard's next button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GenericsLib.UI;
using TeachersFriend.GradeManager.UI.wizAddNewPupil;

namespace TeachersFriend.GradeManager.UI.wizAddNewPupilMultiple
{
    /// <summary>
    /// Page where the teacher picks one of three import methods; the collection reads the public
    /// radio buttons in FinalValidate.
    /// </summary>
    public class ctlAddPupil_SelectMode : ctl_wizBasePage
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected PropPageCollectionAddNewPupilMultiple m_Data;
        private System.Windows.Forms.TextBox textBox2;
        /// <summary>
        /// Set before the page loads to hide the direct-entry option.
        /// </summary>
        private bool m_bDontShowDirectPupilInput = false;
        /// <summary>
        /// The three option buttons are public so code outside the page can test Checked, and
        /// because all three sit in frmInfo, checking one unchecks the others.
        /// </summary>
        public System.Windows.Forms.RadioButton optImportTMFile;
        private System.Windows.Forms.TextBox textBox1;
        public System.Windows.Forms.RadioButton optImportClipboard;
        private System.Windows.Forms.TextBox txtDirectEnterPupils;
        public System.Windows.Forms.RadioButton optDirectEnterPupils;



        public ctlAddPupil_SelectMode()
        {
            // Erforderlich für die Windows Form-Designerunterstützung
            InitializeComponent();
        }


        /// <summary>
        /// Must be called before the Load event, since only the Load handler reads the flag.
        /// </summary>
        public void DontShowDirectPupilInput()
        {
            m_bDontShowDirectPupilInput = true;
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
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.optImportTMFile = new System.Windows.Forms.RadioButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.optImportClipboard = new System.Windows.Forms.RadioButton();
            this.txtDirectEnterPupils = new System.Windows.Forms.TextBox();
            this.optDirectEnterPupils = new System.Windows.Forms.RadioButton();
            this.frmInfo.SuspendLayout();
            this.frmInfo.Controls.Add(this.txtDirectEnterPupils);
            this.frmInfo.Controls.Add(this.optDirectEnterPupils);
            this.frmInfo.Controls.Add(this.textBox2);
            this.frmInfo.Controls.Add(this.optImportTMFile);
            this.frmInfo.Controls.Add(this.textBox1);
            this.frmInfo.Controls.Add(this.optImportClipboard);
            this.frmInfo.Name = "frmInfo";
            this.frmInfo.Text = "Auswahl der Importmethode";
            this.frmInfo.Enter += new System.EventHandler(this.frmInfo_Enter);
            // 
            // textBox2
            // 
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Location = new System.Drawing.Point(40, 96);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(392, 32);
            this.textBox2.TabIndex = 27;
            this.textBox2.TabStop = false;
            this.textBox2.Text = "Mit dieser Option können Sie Schülerlisten nach TeachersMate importieren, die Sie " +
                "aus anderen Programmen oder Tabellen in die Zwischenablage kopiert haben.";
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // optImportTMFile
            // 
            this.optImportTMFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.optImportTMFile.Location = new System.Drawing.Point(16, 128);
            this.optImportTMFile.Name = "optImportTMFile";
            this.optImportTMFile.Size = new System.Drawing.Size(376, 24);
            this.optImportTMFile.TabIndex = 2;
            this.optImportTMFile.TabStop = true;
            this.optImportTMFile.Text = "Schülerliste aus anderer TeachersMate-Datei übernehmen";
            this.optImportTMFile.CheckedChanged += new System.EventHandler(this.optImportTMFile_CheckedChanged);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(40, 152);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(392, 32);
            this.textBox1.TabIndex = 25;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "Mit dieser Option können Sie die Schülerlisten von anderen TeachersMate-Dateien i" +
                "n dieses Klassenarchiv übernehmen.";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // optImportClipboard
            // 
            this.optImportClipboard.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.optImportClipboard.Location = new System.Drawing.Point(16, 72);
            this.optImportClipboard.Name = "optImportClipboard";
            this.optImportClipboard.Size = new System.Drawing.Size(376, 24);
            this.optImportClipboard.TabIndex = 1;
            this.optImportClipboard.TabStop = true;
            this.optImportClipboard.Text = "Schülerliste aus anderen Programmen importieren";
            this.optImportClipboard.CheckedChanged += new System.EventHandler(this.optImportClipboard_CheckedChanged);
            // 
            // txtDirectEnterPupils
            // 
            this.txtDirectEnterPupils.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDirectEnterPupils.Location = new System.Drawing.Point(40, 56);
            this.txtDirectEnterPupils.Multiline = true;
            this.txtDirectEnterPupils.Name = "txtDirectEnterPupils";
            this.txtDirectEnterPupils.ReadOnly = true;
            this.txtDirectEnterPupils.Size = new System.Drawing.Size(392, 16);
            this.txtDirectEnterPupils.TabIndex = 29;
            this.txtDirectEnterPupils.TabStop = false;
            this.txtDirectEnterPupils.Text = "Mit dieser Option können Sie Schülerdaten jetzt neu erfassen";
            // 
            // optDirectEnterPupils
            // 
            this.optDirectEnterPupils.Checked = true;
            this.optDirectEnterPupils.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.optDirectEnterPupils.Location = new System.Drawing.Point(16, 32);
            this.optDirectEnterPupils.Name = "optDirectEnterPupils";
            this.optDirectEnterPupils.Size = new System.Drawing.Size(376, 24);
            this.optDirectEnterPupils.TabIndex = 0;
            this.optDirectEnterPupils.TabStop = true;
            this.optDirectEnterPupils.Text = "Direkte Eingabe von Schülerndaten";
            // 
            // ctlAddPupil_SelectMode
            // 
            this.Name = "ctlAddPupil_SelectMode";
            this.Load += new System.EventHandler(this.ctlAddPupil_SelectMode_Load);
            this.frmInfo.ResumeLayout(false);

        }
        #endregion




        /// <summary>
        /// Stores and restores nothing in either direction, since the selected mode stays in the
        /// radio buttons themselves.
        /// </summary>
        public override void UpdateUIData(bool bSaveAndValidate)
        {
            if (bSaveAndValidate)
            {
            }
        }

        private void frmInfo_Enter(object sender, System.EventArgs e)
        {
        
        }

        /// <summary>
        /// Always valid, because one radio button is always checked: direct entry by default, or
        /// clipboard when direct entry is hidden.
        /// </summary>
        public override bool PageDataValid()
        {
            return true;
        }

        private void ctlAddPupil_SelectMode_Load(object sender, System.EventArgs e)
        {
            // Hiding the direct option alone would leave a hidden radio button checked, so
            // clipboard import is checked instead.
            if(m_bDontShowDirectPupilInput)
            {
                this.optDirectEnterPupils.Visible = false;
                this.txtDirectEnterPupils.Visible = false;
                // Setting Checked here also clears optDirectEnterPupils, because they share a
                // container, so afterwards only the visible clipboard and file options remain and
                // clipboard is the one selected.
                this.optImportClipboard.Checked = true;

            }
        }

        private void txtPasteZone_TextChanged(object sender, System.EventArgs e)
        {
            RaiseExternalStateEvent();
        }

        private void textBox2_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void optImportClipboard_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        private void optImportTMFile_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {

        }
    }
}
