/*
 * Shows the second page of the clipboard import wizard. It parses the lines in m_RawStringData
 * into Pupil objects, hands them to a selection control, and on finish imports the chosen ones
 * into m_Grade. Selection changes raise the external state event. PageDataValid accepts the page
 * only when at least one pupil is selected.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using GenericsLib.UI;
using TeachersFriend.GradeManager.UI.wizAddNewPupil;

namespace TeachersFriend.GradeManager.UI.wizAddNewPupilMultiple
{
    public class ctlAddPupil_InsertMultipleResult : ctl_wizBasePage
    {
        private System.Windows.Forms.TextBox textBox1;

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected PropPageCollectionAddNewPupilMultiple m_Data;
        private ctl_SelectPupil2Import ctl_SelectPupil2Import1;

        public ctlAddPupil_InsertMultipleResult()
        {
            // Erforderlich für die Windows Form-Designerunterstützung
            InitializeComponent();
        }

        public ctlAddPupil_InsertMultipleResult(PropPageCollectionAddNewPupilMultiple p)
        {
            // Erforderlich für die Windows Form-Designerunterstützung
            InitializeComponent();
            m_Data = p;

            // Subscribing here rather than in InitializeComponent means an instance made with the
            // parameterless constructor does not report selection changes.
            ctl_SelectPupil2Import1.SelectionChanged +=new SelectionChangedEventHandler(SelectionChanged);
        }

        protected void SelectionChanged(object sender)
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
            this.ctl_SelectPupil2Import1 = new ctl_SelectPupil2Import();
            this.frmInfo.SuspendLayout();
            this.frmInfo.Controls.Add(this.ctl_SelectPupil2Import1);
            this.frmInfo.Controls.Add(this.textBox1);
            this.frmInfo.Name = "frmInfo";
            this.frmInfo.Text = "Daten importieren...";
            this.frmInfo.Enter += new System.EventHandler(this.frmInfo_Enter);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(8, 24);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(424, 48);
            this.textBox1.TabIndex = 2;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "Folgende Schüler werden in das Klassenarchiv aufgenommen, wenn\r\nSie den Dialog m" +
                "it FERTIGSTELLEN beenden.";
            // 
            // ctl_SelectPupil2Import1
            // 
            this.ctl_SelectPupil2Import1.Location = new System.Drawing.Point(8, 88);
            this.ctl_SelectPupil2Import1.Name = "ctl_SelectPupil2Import1";
            this.ctl_SelectPupil2Import1.Size = new System.Drawing.Size(432, 168);
            this.ctl_SelectPupil2Import1.TabIndex = 3;
            // 
            // ctlAddPupil_InsertMultipleResult
            // 
            this.Name = "ctlAddPupil_InsertMultipleResult";
            this.Load += new System.EventHandler(this.ctlAddPupil_InsertMultipleResult_Load);
            this.frmInfo.ResumeLayout(false);

        }
        #endregion

        public void ImportSelectedPups()
        {
            // Called from the collection's FinalValidate. The selection control decides which
            // pupils are imported.
            this.ctl_SelectPupil2Import1.ImportSelectedPupils(m_Data.m_Grade);
         }

        public override void UpdateUIData(bool bSaveAndValidate)
        {
            // Saving does nothing here. Only loading rebuilds the offered list.
            if (bSaveAndValidate)
            {
                return;
            }

  		
            // The list is rebuilt from the raw lines every time the page loads. Going back and
            // pasting different text therefore replaces the pupils on offer.
            ArrayList arlPups = new ArrayList();

            String[] oSplitArray;
            foreach (string st in m_Data.m_RawStringData)
            {
                if(st.Trim() != "")
                {
                    // Each non-blank line is trimmed and split at commas. The first part becomes
                    // the last name, the second the first name, and any further parts are ignored.
                    // For example, "Müller, Anna" gives LastName "Müller" and FirstName "Anna".
                    // "Müller" alone leaves FirstName as a new Pupil has it.
                    oSplitArray = st.Trim().Split(new char[1]{','});
                    if (oSplitArray.Length > 0)
                    {
                        Pupil pup = new Pupil();
                        pup.LastName = oSplitArray[0].Trim();
                        if (oSplitArray.Length>1)
                        {
                            pup.FirstName = oSplitArray[1].Trim();
                        }

                        arlPups.Add(pup);
                    }
                }
            }

            this.ctl_SelectPupil2Import1.AvailablePupils = arlPups;
            
        }

        private void frmInfo_Enter(object sender, System.EventArgs e)
        {
        
        }

        public override bool PageDataValid()
        {
            // Zero selected pupils makes the page invalid, even when lines were parsed.
            if(this.ctl_SelectPupil2Import1.SelectedPupils.Count <= 0)
                return false;
            return true;
        }

        private void ctlAddPupil_InsertMultipleResult_Load(object sender, System.EventArgs e)
        {

        }

    }
}
