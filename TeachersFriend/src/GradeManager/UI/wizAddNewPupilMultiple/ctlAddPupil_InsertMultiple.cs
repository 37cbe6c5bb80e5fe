/*
 * Provides the first page of the clipboard import wizard, where the user pastes pupil lines into a
 * multiline text box. The text is copied into the owning collection's m_RawStringData on save in
 * UpdateUIData or right after the paste button runs. It is read back from there when the page is
 * loaded. Any edit raises the external state event, and PageDataValid rejects the page while the
 * box is empty.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GenericsLib.UI;
using TeachersFriend.GradeManager.UI.wizAddNewPupil;


namespace TeachersFriend.GradeManager.UI.wizAddNewPupilMultiple
{
    public class ctlAddPupil_InsertMultiple : ctl_wizBasePage
    {
        private System.Windows.Forms.TextBox txtPasteZone;
        private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button btnPaste;
        private GenericsLib.UI.ctlInfoHintText ctlHint;

                     


        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected PropPageCollectionAddNewPupilMultiple m_Data;

        /// <summary>
        /// The parameterless constructor leaves m_Data null. UpdateUIData and the paste button need
        /// the collection passed to the other constructor.
        /// </summary>
        public ctlAddPupil_InsertMultiple()
        {
            // Erforderlich für die Windows Form-Designerunterstützung
            InitializeComponent();
        }

        public ctlAddPupil_InsertMultiple(PropPageCollectionAddNewPupilMultiple p)
        {
            // Erforderlich für die Windows Form-Designerunterstützung
            InitializeComponent();
            m_Data = p;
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
            this.txtPasteZone = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
			this.btnPaste = new System.Windows.Forms.Button();
			this.ctlHint = new GenericsLib.UI.ctlInfoHintText();
			this.frmInfo.SuspendLayout();
			this.frmInfo.Controls.Add(this.ctlHint);
			this.frmInfo.Controls.Add(this.btnPaste);
			this.frmInfo.Controls.Add(this.textBox1);
			this.frmInfo.Controls.Add(this.txtPasteZone);
			this.frmInfo.Name = "frmInfo";
			this.frmInfo.Text = "Daten importieren...";
			this.frmInfo.Enter += new System.EventHandler(this.frmInfo_Enter);
			// 
			// txtPasteZone
			// 
			this.txtPasteZone.Location = new System.Drawing.Point(8, 104);
			this.txtPasteZone.Multiline = true;
			this.txtPasteZone.Name = "txtPasteZone";
			this.txtPasteZone.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtPasteZone.Size = new System.Drawing.Size(432, 128);
			this.txtPasteZone.TabIndex = 0;
			this.txtPasteZone.Text = "";
			this.txtPasteZone.TextChanged += new System.EventHandler(this.txtPasteZone_TextChanged);
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox1.Location = new System.Drawing.Point(16, 64);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(368, 32);
			this.textBox1.TabIndex = 2;
			this.textBox1.TabStop = false;
			this.textBox1.Text = "     - Jede Zeile sollte datei einem Schüler entsprechen\r\n     - Vor- und Nachname " +
				"sollten durch \",\" (Komma) getrennt sein";
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// btnPaste
			// 
			this.btnPaste.Location = new System.Drawing.Point(296, 240);
			this.btnPaste.Name = "btnPaste";
			this.btnPaste.Size = new System.Drawing.Size(144, 24);
			this.btnPaste.TabIndex = 3;
			this.btnPaste.Text = "Zwischenablage einfügen";
			this.btnPaste.Click += new System.EventHandler(this.button1_Click);
			// 
			// ctlHint
			// 
			this.ctlHint.InfoHint = "Markieren und kopieren Sie die Schülerdaten aus dem Quelldokument (z.B. Excel-Dat" +
				"ei) in die Zwischenablage und fügen dann den Inhalt der Zwischenablage hier ein" +
				".";
			this.ctlHint.Location = new System.Drawing.Point(0, 16);
			this.ctlHint.Name = "ctlHint";
			this.ctlHint.Size = new System.Drawing.Size(440, 40);
			this.ctlHint.TabIndex = 47;
			this.ctlHint.TabStop = false;
			// 
			// ctlAddPupil_InsertMultiple
			// 
			this.Name = "ctlAddPupil_InsertMultiple";
			this.Load += new System.EventHandler(this.ctlAddPupil_InsertMultiple_Load);
			this.frmInfo.ResumeLayout(false);

		}
        #endregion




        public override void UpdateUIData(bool bSaveAndValidate)
        {
            if (bSaveAndValidate)
            {
                // Lines splits the text at line breaks, giving one string per intended pupil. The
                // result page parses these strings.
                m_Data.m_RawStringData = this.txtPasteZone.Lines;
            }
            else
            {
                txtPasteZone.Lines = m_Data.m_RawStringData;
            }

        }

        private void frmInfo_Enter(object sender, System.EventArgs e)
        {
        
        }

        public override bool PageDataValid()
        {
            // Only a completely empty box fails. Text made of spaces or blank lines passes here
            // and yields no pupils on the next page.
            if(this.txtPasteZone.Text == "")
                return false;
            return true;
        }

        private void ctlAddPupil_InsertMultiple_Load(object sender, System.EventArgs e)
        {

        }

        private void txtPasteZone_TextChanged(object sender, System.EventArgs e)
        {
            RaiseExternalStateEvent();
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // Paste inserts the clipboard text at the caret. The lines are then stored at once, so
            // m_RawStringData is current even before the page saves.
            this.txtPasteZone.Paste();
            m_Data.m_RawStringData = this.txtPasteZone.Lines;
        }

        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {

        }
    }
}
