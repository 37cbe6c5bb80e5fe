/*
 * A small control listing the grades 1 to 6 in one column and a count for each in a second column.
 * The designer fills six rows that carry only the grade labels. SetValues rebuilds the rows with
 * their counts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GenericsLib;
using GenericsLib.UIControls;
using GenericsLib.UIControls.CmdBar.UserInterface;
using VellaZa.LicManager;
using TeachersFriend.Controls;
using TeachersFriend.WCardManager;
using System.Collections.Generic;
using GenericsLib.UIAdaptor;
using TeachersFriend.Controls.wizPrintBias;
using TeachersFriend.LicProxy.RegWizzard;
using TeachersFriend.Controls.ppPreferences;
using GenericsLib.UI.Forms;
using ElroRix;

namespace TeachersFriend.Controls
{
    public class ctlNotesCount : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Uses the Details view so both columns show. The column widths of 40 and 49 fit inside
        /// the list's width of 93.
        /// </summary>
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ctlNotesCount()
        {
            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();
        }

        /// <summary> 
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Komponenten-Designer generierter Code
        /// <summary> 
        /// Die InitializeComponent-Methode unterstützt den Designer und darf nicht 
        /// mit dem Code-Editor bearbeitet werden. 
        /// </summary>
		private void InitializeComponent()
        {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("1");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("2");
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("3");
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("4");
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("5");
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("6");
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.BackColor = System.Drawing.SystemColors.Info;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                         this.columnHeader1,
                                                                                         this.columnHeader2});
            this.listView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.listView1.GridLines = true;
            this.listView1.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
                                                                                       listViewItem1,
                                                                                       listViewItem2,
                                                                                       listViewItem3,
                                                                                       listViewItem4,
                                                                                       listViewItem5,
                                                                                       listViewItem6});
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(93, 107);
            this.listView1.TabIndex = 0;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Note";
            this.columnHeader1.Width = 40;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Anzahl";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 49;
            // 
            // ctlNotesCount
            // 
            this.Controls.Add(this.listView1);
            this.Name = "ctlNotesCount";
            this.Size = new System.Drawing.Size(96, 112);
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Reads exactly arrValues[0] to arrValues[5], with index 0 as the count for grade 1. For
        /// example, {2,5,8,4,1,0} puts 8 beside grade 3. Extra entries are ignored, a shorter array
        /// throws IndexOutOfRangeException, and null throws NullReferenceException.
        /// </summary>
        public void SetValues(int[] arrValues)
        {
            // Clearing first replaces the designer rows and the result of any earlier call, so
            // repeated calls don't add duplicate rows.
            listView1.Items.Clear();
            for (int i = 0; i < 6; i++)
            {
                ListViewItem itmItem = new ListViewItem();
                itmItem.Text = (i + 1).ToString();
                itmItem.SubItems.Add(arrValues[i].ToString());
                listView1.Items.Add(itmItem);
            }
        }
    }
}
