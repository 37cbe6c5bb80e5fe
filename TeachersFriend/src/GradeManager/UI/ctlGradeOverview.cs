/*
 * Shows one grade's summary as a right-hand pane. The top panel has read-only boxes for
 * description, pupil count, test count and file name, and the list has two rows, tests and pupils,
 * each with its count. The type is checked with HandlesObjectsOfThisType, InitRightPane then
 * stores the frmGradeMan, and UpdateDataView fills every field and row from its Grade. Each row
 * carries its own context menu. That menu's "open" item asks the grandparent frmGradeMan to
 * activate a test or pupil pane for the same Grade.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GenericsLib.UIAdaptor;


namespace TeachersFriend.GradeManager.UI
{
	/// <summary>
	/// Summary description for ctlGradeOverview.
	/// </summary>
	public class ctlGradeOverview : ctlDetailBase
	{
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList imgLst;
        /// <summary>
        /// The txt boxes are read-only and not tab stops, so their text changes only when
        /// UpdateDataView writes it.
        /// </summary>
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPupilCount;
        private System.Windows.Forms.TextBox txtTestCount;
        private System.Windows.Forms.TextBox txtDesc;

        /// <summary>
        /// Each menu holds one default "Öffnen" item. The pupils item is wired to
        /// mnuCtxMenoForPupils_Open_Click and the tests item to ctxMenuForTests_Open_Click.
        /// </summary>
        private System.Windows.Forms.ContextMenu ctxMenuForPupils;
        private System.Windows.Forms.MenuItem ctxMenuForPupils_Open;
        private System.Windows.Forms.ContextMenu ctxMenuForTests;
        private System.Windows.Forms.MenuItem ctxMenuForTests_Open;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Set only by InitRightPane. UpdateDataView dereferences it, so it must not run before
        /// InitRightPane.
        /// </summary>
        protected frmGradeMan m_GradeManDoc;

        /// <summary>
        /// The cast throws unless o is a frmGradeMan; HandlesObjectsOfThisType checks that type
        /// first.
        /// </summary>
        public override void InitRightPane(object o)
        {
            m_GradeManDoc = (frmGradeMan)o;
            this.UpdateDataView();
        }


        /// <summary>
        /// Builds two columns, a category and a count. Each row must add exactly one subitem to
        /// match the count column.
        /// </summary>
        protected void InitColumns()
        {
            CAdaptor adaptHeaders = new CAdaptor();

            adaptHeaders.SubItemAdd(ListViewWidth.GenericCatAdapt);
            adaptHeaders.SubItemAdd(ListViewWidth.GenericCountAdapt);

            HeaderInit(adaptHeaders);
        }

        /// <summary>
        /// Rebuilds the headers and all rows on every call, so calling it again replaces the view
        /// instead of appending to it.
        /// </summary>
        public override void UpdateDataView()
        {
            this.InitColumns();

            // The counts shown in these boxes are read from Grade separately from the counts in
            // the list rows below.
            lblDetaiInfoDetails.Text = this.m_GradeManDoc.Grade.GetDisplayText();
            this.txtDesc.Text = this.m_GradeManDoc.Grade.GradeDesc;
            this.txtPupilCount.Text = m_GradeManDoc.Grade.PupilCount.ToString();
            this.txtTestCount.Text = m_GradeManDoc.Grade.TestItemCount.ToString();
            // A null file name shows as an empty box, because TextBox turns a null Text into an
            // empty string.
            this.txtFilePath.Text = this.m_GradeManDoc.DocumentFileName;

            // The rows are CCtxMenuAdaptor so each can carry a context menu. The casts below throw
            // InvalidCastException if SubItemAdd returns any other adaptor type.
            CCtxMenuAdaptor adapRoot = new CCtxMenuAdaptor();

            // The tests row is added first and then the pupils row. ImageIdx 1 and 0 index into
            // imgLst, which is attached to the list at load.
            CCtxMenuAdaptor testNode = (CCtxMenuAdaptor)adapRoot.SubItemAdd("Prüfungsansicht");
            testNode.ImageIdx = 1;
            // The row's context menu decides which "open" handler runs for that row.
            testNode.CtxMenu = this.ctxMenuForTests;
            // The count is shown as a text snapshot; it does not update until UpdateDataView runs
            // again.
            testNode.SubItemAdd(m_GradeManDoc.Grade.TestItemCount.ToString());

            // For example, a grade with 25 pupils gives the row "Schüleransicht" with image 0 and
            // the count subitem "25".
            CCtxMenuAdaptor pupilNode = (CCtxMenuAdaptor)adapRoot.SubItemAdd("Schüleransicht");
            pupilNode.ImageIdx = 0;
            pupilNode.CtxMenu = this.ctxMenuForPupils;
            pupilNode.SubItemAdd(m_GradeManDoc.Grade.PupilCount.ToString());

            // This calls the list directly instead of the base ListItemsFill, which forwards to
            // the same ListViewFill.
            lvwDetails.ListViewFill(adapRoot);
        }

		/// <summary>
		/// The base constructor runs first and builds the shared panel, list and splitter. This
		/// InitializeComponent then resizes them and adds the overview fields and menus.
		/// </summary>
		public ctlGradeOverview()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                // imgLst was created with components as its container, so disposing components
                // also releases the image list.
                if( components != null )
                    components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ctlGradeOverview));
            this.label1 = new System.Windows.Forms.Label();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.imgLst = new System.Windows.Forms.ImageList(this.components);
            this.ctxMenuForPupils = new System.Windows.Forms.ContextMenu();
            this.ctxMenuForPupils_Open = new System.Windows.Forms.MenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPupilCount = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTestCount = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.ctxMenuForTests = new System.Windows.Forms.ContextMenu();
            this.ctxMenuForTests_Open = new System.Windows.Forms.MenuItem();
            this.panTop.SuspendLayout();
            this.panTop.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.txtDesc,
                                                                                 this.label4,
                                                                                 this.label3,
                                                                                 this.txtTestCount,
                                                                                 this.label2,
                                                                                 this.txtPupilCount,
                                                                                 this.label1,
                                                                                 this.txtFilePath});
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(600, 224);
            this.panTop.Paint += new System.Windows.Forms.PaintEventHandler(this.panTop_Paint);
            this.panTop.Controls.SetChildIndex(this.picHiint, 0);
            this.panTop.Controls.SetChildIndex(this.lblDetaiInfoDetails, 0);
            this.panTop.Controls.SetChildIndex(this.lblInfo, 0);
            this.panTop.Controls.SetChildIndex(this.txtFilePath, 0);
            this.panTop.Controls.SetChildIndex(this.label1, 0);
            this.panTop.Controls.SetChildIndex(this.txtPupilCount, 0);
            this.panTop.Controls.SetChildIndex(this.label2, 0);
            this.panTop.Controls.SetChildIndex(this.txtTestCount, 0);
            this.panTop.Controls.SetChildIndex(this.label3, 0);
            this.panTop.Controls.SetChildIndex(this.label4, 0);
            this.panTop.Controls.SetChildIndex(this.txtDesc, 0);
            this.panButton.Location = new System.Drawing.Point(0, 224);
            this.panButton.Name = "panButton";
            this.panButton.Size = new System.Drawing.Size(600, 116);
            this.splitTopBottom.Location = new System.Drawing.Point(0, 224);
            this.splitTopBottom.Name = "splitTopBottom";
            this.lvwDetails.Name = "lvwDetails";
            this.lvwDetails.Size = new System.Drawing.Size(584, 100);
            this.lblDetaiInfoDetails.Name = "lblDetaiInfoDetails";
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Text = "Klassenarchiv";
            this.picHiint.Image = ((System.Drawing.Image)(resources.GetObject("picHiint.Image")));
            this.picHiint.Name = "picHiint";
            this.label1.Location = new System.Drawing.Point(16, 144);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 16);
            this.label1.TabIndex = 26;
            this.label1.Text = "Dateiname:";
            this.txtFilePath.BackColor = System.Drawing.Color.Beige;
            this.txtFilePath.Location = new System.Drawing.Point(120, 144);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            this.txtFilePath.Size = new System.Drawing.Size(408, 20);
            this.txtFilePath.TabIndex = 25;
            this.txtFilePath.TabStop = false;
            this.txtFilePath.Text = "";
            this.imgLst.ImageSize = new System.Drawing.Size(16, 16);
            this.imgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLst.ImageStream")));
            this.imgLst.TransparentColor = System.Drawing.Color.Transparent;
            this.ctxMenuForPupils.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                             this.ctxMenuForPupils_Open});
            this.ctxMenuForPupils_Open.DefaultItem = true;
            this.ctxMenuForPupils_Open.Index = 0;
            this.ctxMenuForPupils_Open.Text = "Öffnen";
            this.ctxMenuForPupils_Open.Click += new System.EventHandler(this.mnuCtxMenoForPupils_Open_Click);
            this.label2.Location = new System.Drawing.Point(16, 168);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 16);
            this.label2.TabIndex = 28;
            this.label2.Text = "Anzahl Schüler:";
            this.txtPupilCount.BackColor = System.Drawing.Color.Beige;
            this.txtPupilCount.Location = new System.Drawing.Point(120, 168);
            this.txtPupilCount.Name = "txtPupilCount";
            this.txtPupilCount.ReadOnly = true;
            this.txtPupilCount.Size = new System.Drawing.Size(72, 20);
            this.txtPupilCount.TabIndex = 27;
            this.txtPupilCount.TabStop = false;
            this.txtPupilCount.Text = "";
            this.txtPupilCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.label3.Location = new System.Drawing.Point(16, 192);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 16);
            this.label3.TabIndex = 30;
            this.label3.Text = "Anzahl Prüfungen:";
            this.txtTestCount.BackColor = System.Drawing.Color.Beige;
            this.txtTestCount.Location = new System.Drawing.Point(120, 192);
            this.txtTestCount.Name = "txtTestCount";
            this.txtTestCount.ReadOnly = true;
            this.txtTestCount.Size = new System.Drawing.Size(72, 20);
            this.txtTestCount.TabIndex = 29;
            this.txtTestCount.TabStop = false;
            this.txtTestCount.Text = "";
            this.txtTestCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.label4.Location = new System.Drawing.Point(16, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 16);
            this.label4.TabIndex = 31;
            this.label4.Text = "Beschreibung:";
            this.txtDesc.BackColor = System.Drawing.Color.Beige;
            this.txtDesc.Location = new System.Drawing.Point(120, 72);
            this.txtDesc.Multiline = true;
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.ReadOnly = true;
            this.txtDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDesc.Size = new System.Drawing.Size(408, 64);
            this.txtDesc.TabIndex = 32;
            this.txtDesc.TabStop = false;
            this.txtDesc.Text = "";
            this.ctxMenuForTests.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                            this.ctxMenuForTests_Open});
            this.ctxMenuForTests_Open.DefaultItem = true;
            this.ctxMenuForTests_Open.Index = 0;
            this.ctxMenuForTests_Open.Text = "Öffnen";
            this.ctxMenuForTests_Open.Click += new System.EventHandler(this.ctxMenuForTests_Open_Click);
            this.Name = "ctlGradeOverview";
            this.Load += new System.EventHandler(this.ctlGradeOverview_Load);
            this.panTop.ResumeLayout(false);

        }
		#endregion


        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// InitializeComponent subscribes this handler to panTop.Paint in addition to the base
        /// class's own handler, and both do nothing.
        /// </summary>
        private void panTop_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        /// <summary>
        /// The image list must be attached before rows are shown so that the row ImageIdx values
        /// resolve.
        /// </summary>
        private void ctlGradeOverview_Load(object sender, System.EventArgs e)
        {
            this.lvwDetails.ImageList = this.imgLst;
        }


        public override bool HandlesObjectsOfThisType(object o)
        {
            // This is a type test only. A null o is not a frmGradeMan, so it returns false.
            if (!(o is frmGradeMan))
                return false;

            return true;
        }

        /// <summary>
        /// Does nothing unless a row is selected. The selected adaptor is only checked; the new
        /// pane always gets the whole Grade.
        /// </summary>
        private void ctxMenuForTests_Open_Click(object sender, System.EventArgs e)
        {
            CAdaptor adapActive = this.lvwDetails.GetSelectedAdaptor();
            if (adapActive == null)
                return ;

            // A new ctlTestCollection is built on every click and passed together with
            // m_GradeManDoc.Grade, with null as the last argument.
            this.GetGradeMan().RightPaneActivateByRightPaneType(new ctlTestCollection(),
                                    this.m_GradeManDoc.Grade, null);
        }

        /// <summary>
        /// Same rule as the tests handler: a row must be selected, and the new pane receives the
        /// whole Grade.
        /// </summary>
        private void mnuCtxMenoForPupils_Open_Click(object sender, System.EventArgs e)
        {
            CAdaptor adapActive = this.lvwDetails.GetSelectedAdaptor();
            if (adapActive == null)
                return;

            // A new ctlPupilOverview is built on every click, in the same way as the tests handler
            // builds its pane.
            this.GetGradeMan().RightPaneActivateByRightPaneType(new ctlPupilOverview(),
                this.m_GradeManDoc.Grade, null);
        }
    }
}
