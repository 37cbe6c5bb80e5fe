/*
 * Builds a detail pane for one TestContainer: a list view with one numbered row per sub-category
 * followed by one row per test, plus summary boxes for description, factor, overall average and
 * counts of all, graded and ungraded tests. InitRightPane stores the container and calls
 * UpdateDataView. UpdateDataView rebuilds the column header, collects rows into an adaptor while
 * adding up averages, writes the summary fields and fills the list last. Two context menus, one
 * for sub-category rows and one for test rows, send Open, Move and Properties to the same three
 * handlers. Those handlers pass the selected object to the grade manager returned by GetGradeMan.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GenericsLib.UIAdaptor;
using TeachersFriend.Controls;

namespace TeachersFriend.GradeManager.UI
{
	/// <summary>
	/// Derives from ctlDetailBase, which supplies panTop, panButton, lvwDetails, lblInfo,
	/// lblDetaiInfoDetails and picHiint, since they are used here but not declared.
	/// </summary>
	public class ctlTestCollection : ctlDetailBase
	{
		private Label label1;
		private Label label2;
		private ImageList imgLst;
		private ContextMenu ctxMenuTest;
		private MenuItem mnuCtxTestOpen;
		private TextBox txtNotUsed;
		private TextBox txtUsed;
		private Label label4;
		private TextBox txtAll;
		private GenericsLib.UI.ctlInfoHintText ctlHint;
		private MenuItem mnuCtxTestMove;
		private ContextMenu ctxMenuTestCollection;
		private MenuItem mnuCtxTestCollectionOpen;
		private MenuItem mnuCtxTestCollectionMove;
		private MenuItem mnuCtxTestProperties;
		private MenuItem menuItem2;
		private MenuItem mnuCtxTestCollectionProperties;
		private MenuItem menuItem4;
		private Label label8;
		private TextBox txtFac;
		private Label label5;
		private TextBox txtDescription;
		private Label label6;
		private TextBox txtAverage;

		/// <summary>
		/// Null until InitRightPane runs; UpdateDataView dereferences it without a check, so it
		/// must be called only after a container is set.
		/// </summary>
		protected TestContainer m_oTestCollection;

		/// <summary>
		/// The order of SubItemAdd calls must match the order of sub-items added per row in
		/// UpdateDataView.
		/// </summary>
		protected void InitColumns()
		{
			// Each SubItemAdd defines one column, eight in all, so every row below sets one
			// display text plus seven sub-items.
			CAdaptorWidth cH = new CAdaptorWidth();
			cH.SubItemAdd(ListViewWidth.IDAdapt);
			cH.SubItemAdd(ListViewWidth.TestDateAdapt);
			cH.SubItemAdd(ListViewWidth.TestTitelAdapt);
			cH.SubItemAdd(ListViewWidth.TestTypeStringAdapt);
			cH.SubItemAdd(ListViewWidth.TestNoteAverageAdapt);
			cH.SubItemAdd(ListViewWidth.TestFactor);
			cH.SubItemAdd(ListViewWidth.PupilPresentAdapt);
			cH.SubItemAdd(ListViewWidth.PupilUnPresentAdapt);

			HeaderInit(cH);
		}

		/// <summary>
		/// o must be a TestContainer, or the cast throws.
		/// </summary>
		public override void InitRightPane(object o)
		{
			m_oTestCollection = (TestContainer)o;
			UpdateDataView();
		}


		public override void UpdateDataView()
		{
			// The header is rebuilt on each refresh, so repeated calls do not depend on the
			// columns of an earlier call.
			InitColumns();
			// Rows collect here and reach the list only at the final ListViewFill call.
			CAdaptor cH = new CAdaptor();

            // Collects sub-category averages and the averages of completely entered tests; its add
            // count also yields the graded-test count.
            AverageNote oNoteCollection = new AverageNote();

			int iI = 0;

			bool bHasHiddenResults = false;

			CCtxMenuAdaptor oCtxA;
			// Sub-categories are listed before tests. iI is shared by both loops, so test
			// numbering continues after the last sub-category.
			foreach(TestContainer oC in m_oTestCollection.SubContainers)
			{
				// Incremented before use, so the first row shows 1.
				iI ++;
				oCtxA = new CCtxMenuAdaptor();
				oCtxA.WrappedObject = oC;
				oCtxA.DisplayText = iI.ToString();
				oCtxA.CtxMenu = this.ctxMenuTestCollection;
				cH.SubItemAdd(oCtxA);
				// Images 4 and 5 mark complete and incomplete sub-categories; tests use 2 and 3.
				// These indices depend on the order of images in imgLst.
				oCtxA.ImageIdx = oC.EnteredCompletely ? 4 : 5;
				
				// Sub-category rows have no date, so "-" keeps the sub-items aligned with the date
				// column.
				oCtxA.SubItemAdd("-");
				oCtxA.SubItemAdd(oC.Titel);
				oCtxA.SubItemAdd("<Kategorie>");

				AverageNote oNote = oC.AverageNoteGet();
				// Sub-category averages are always added, with no factor passed and whether or not
				// they are entered completely.
				oNoteCollection.AddResult(oNote);
				oCtxA.SubItemAdd(TFLayout.lvwLayoutNote(oNote.GetAverageNoteString()));
				oCtxA.SubItemAdd(oC.ParentFactor);
				
				// Placeholders for the present and absent columns keep each row as wide as the
				// header.
				oCtxA.SubItemAdd("-");
				oCtxA.SubItemAdd("-");
			}

			// The sub-category averages added so far are no tests; they stay out of the test counts.
			int iSubCategoryAdds = oNoteCollection.GetAddCount();
			CCtxMenuAdaptor oCtxA2;
			foreach(TestItem oT in this.m_oTestCollection.TestItems)
			{
				iI ++;
				oCtxA2 = new CCtxMenuAdaptor();
				oCtxA2.DisplayText = iI.ToString();
				cH.SubItemAdd(oCtxA2);
				oCtxA2.ImageIdx = oT.EnteredCompletely ? 2 : 3;

				oCtxA2.CtxMenu = ctxMenuTest;
				oCtxA2.WrappedObject = oT;

				oCtxA2.SubItemAdd(oT.TestDateString);
				oCtxA2.SubItemAdd(oT.TestTitel);
				oCtxA2.SubItemAdd(oT.GetTestTypeString());
				
				StatisticsTestItem oStat = oT.Statistics;
				// The test's own average appears in its row even when the test is incomplete and
				// kept out of oNoteCollection.
				AverageNote oNote = oStat.AverageNote;
				oCtxA2.SubItemAdd(TFLayout.lvwLayoutNote(oNote.GetAverageNoteString()));
				if (oT.EnteredCompletely)
				{
					// Only completely entered tests feed the overall average, weighted by their
					// own TestFactor. Incomplete ones are skipped and only raise the hint flag, so
					// the average can differ from the pupils' average.
					oNoteCollection.AddResult(oNote, oT.TestFactor);
				}
				else
				{
					bHasHiddenResults = true;
				}

				oCtxA2.SubItemAdd(oT.TestFactor);
				oCtxA2.SubItemAdd(oStat.PupilPresentCount);
				oCtxA2.SubItemAdd(oStat.PupilUnPresentCount);
			}

			this.txtDescription.Text = m_oTestCollection.Description;
			// Shows the factor of the displayed container itself, not the factors of its tests.
			this.txtFac.Text = m_oTestCollection.ParentFactor.ToString();
			
			// The hint is shown only when at least one test was left out of the average.
			this.ctlHint.Visible = bHasHiddenResults;
			this.lblDetaiInfoDetails.Text = m_oTestCollection.GetDisplayText();
			// Counts only the direct tests of this container; tests inside sub-categories are not
			// included.
			this.txtAll.Text = this.m_oTestCollection.TestItems.Count.ToString();
			// Derived as test count minus tests added. Example: 5 tests, 3 complete gives 2,
			// whatever the sub-categories.
			int iTestAdds = oNoteCollection.GetAddCount() - iSubCategoryAdds;
			this.txtNotUsed.Text = (this.m_oTestCollection.TestItems.Count - iTestAdds).ToString();
			// The overall average combines the sub-category averages and the factor-weighted
			// averages of complete tests.
			this.txtAverage.Text = oNoteCollection.GetAverageNoteString();
			this.txtUsed.Text = iTestAdds.ToString();
			
			// Filled after the summary fields; the header from InitColumns is already set, so each
			// row's eight entries line up with it.
			lvwDetails.ListViewFill(cH);
		}

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Controls must exist before InitRightPane is called, because UpdateDataView writes into
		/// them.
		/// </summary>
		public ctlTestCollection()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// imgLst was created with this container, so disposing it also releases the image
				// list.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Both context menus are wired to the same Open, Move and Properties handlers; only the
		/// Properties menu text differs between them.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ctlTestCollection));
			this.label1 = new System.Windows.Forms.Label();
			this.txtNotUsed = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtUsed = new System.Windows.Forms.TextBox();
			this.imgLst = new System.Windows.Forms.ImageList(this.components);
			this.ctxMenuTest = new System.Windows.Forms.ContextMenu();
			this.mnuCtxTestOpen = new System.Windows.Forms.MenuItem();
			this.mnuCtxTestMove = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuCtxTestProperties = new System.Windows.Forms.MenuItem();
			this.label4 = new System.Windows.Forms.Label();
			this.txtAll = new System.Windows.Forms.TextBox();
			this.ctlHint = new GenericsLib.UI.ctlInfoHintText();
			this.ctxMenuTestCollection = new System.Windows.Forms.ContextMenu();
			this.mnuCtxTestCollectionOpen = new System.Windows.Forms.MenuItem();
			this.mnuCtxTestCollectionMove = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuCtxTestCollectionProperties = new System.Windows.Forms.MenuItem();
			this.label8 = new System.Windows.Forms.Label();
			this.txtFac = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtAverage = new System.Windows.Forms.TextBox();
			this.panTop.SuspendLayout();
			this.panTop.Controls.Add(this.label8);
			this.panTop.Controls.Add(this.txtFac);
			this.panTop.Controls.Add(this.label5);
			this.panTop.Controls.Add(this.txtDescription);
			this.panTop.Controls.Add(this.label6);
			this.panTop.Controls.Add(this.txtAverage);
			this.panTop.Controls.Add(this.ctlHint);
			this.panTop.Controls.Add(this.label4);
			this.panTop.Controls.Add(this.txtAll);
			this.panTop.Controls.Add(this.label2);
			this.panTop.Controls.Add(this.txtUsed);
			this.panTop.Controls.Add(this.label1);
			this.panTop.Controls.Add(this.txtNotUsed);
			this.panTop.Name = "panTop";
			this.panTop.Size = new System.Drawing.Size(600, 224);
			this.panTop.Paint += new System.Windows.Forms.PaintEventHandler(this.panTop_Paint);
			this.panTop.Controls.SetChildIndex(this.picHiint, 0);
			this.panTop.Controls.SetChildIndex(this.lblDetaiInfoDetails, 0);
			this.panTop.Controls.SetChildIndex(this.lblInfo, 0);
			this.panTop.Controls.SetChildIndex(this.txtNotUsed, 0);
			this.panTop.Controls.SetChildIndex(this.label1, 0);
			this.panTop.Controls.SetChildIndex(this.txtUsed, 0);
			this.panTop.Controls.SetChildIndex(this.label2, 0);
			this.panTop.Controls.SetChildIndex(this.txtAll, 0);
			this.panTop.Controls.SetChildIndex(this.label4, 0);
			this.panTop.Controls.SetChildIndex(this.ctlHint, 0);
			this.panTop.Controls.SetChildIndex(this.txtAverage, 0);
			this.panTop.Controls.SetChildIndex(this.label6, 0);
			this.panTop.Controls.SetChildIndex(this.txtDescription, 0);
			this.panTop.Controls.SetChildIndex(this.label5, 0);
			this.panTop.Controls.SetChildIndex(this.txtFac, 0);
			this.panTop.Controls.SetChildIndex(this.label8, 0);
			this.panButton.Location = new System.Drawing.Point(0, 224);
			this.panButton.Name = "panButton";
			this.panButton.Size = new System.Drawing.Size(600, 116);
			this.panButton.Paint += new System.Windows.Forms.PaintEventHandler(this.panButton_Paint);
			this.splitTopBottom.Location = new System.Drawing.Point(0, 224);
			this.splitTopBottom.Name = "splitTopBottom";
			this.lvwDetails.Name = "lvwDetails";
			this.lvwDetails.Size = new System.Drawing.Size(600, 100);
			this.lvwDetails.Load += new System.EventHandler(this.lvwDetails_Load);
			this.lblDetaiInfoDetails.Name = "lblDetaiInfoDetails";
			this.lblDetaiInfoDetails.Text = "";
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Text = "Liste aller Prüfungen";
			this.picHiint.Image = ((System.Drawing.Image)(resources.GetObject("picHiint.Image")));
			this.picHiint.Name = "picHiint";
			this.label1.Location = new System.Drawing.Point(208, 136);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(144, 16);
			this.label1.TabIndex = 26;
			this.label1.Text = "Nicht bewertete Prüfungen:";
			this.txtNotUsed.Location = new System.Drawing.Point(360, 136);
			this.txtNotUsed.Name = "txtNotUsed";
			this.txtNotUsed.ReadOnly = true;
			this.txtNotUsed.Size = new System.Drawing.Size(80, 20);
			this.txtNotUsed.TabIndex = 25;
			this.txtNotUsed.TabStop = false;
			this.txtNotUsed.Text = "";
			this.txtNotUsed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.label2.Location = new System.Drawing.Point(208, 160);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(152, 16);
			this.label2.TabIndex = 28;
			this.label2.Text = "Bewertete Prüfungen:";
			this.txtUsed.Location = new System.Drawing.Point(360, 160);
			this.txtUsed.Name = "txtUsed";
			this.txtUsed.ReadOnly = true;
			this.txtUsed.Size = new System.Drawing.Size(80, 20);
			this.txtUsed.TabIndex = 27;
			this.txtUsed.TabStop = false;
			this.txtUsed.Text = "";
			this.txtUsed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.imgLst.ImageSize = new System.Drawing.Size(15, 14);
			this.imgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLst.ImageStream")));
			this.imgLst.TransparentColor = System.Drawing.Color.Transparent;
			this.ctxMenuTest.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuCtxTestOpen,
            this.mnuCtxTestMove,
            this.menuItem2,
            this.mnuCtxTestProperties});
			this.mnuCtxTestOpen.DefaultItem = true;
			this.mnuCtxTestOpen.Index = 0;
			this.mnuCtxTestOpen.Text = "Öffnen";
			this.mnuCtxTestOpen.Click += new System.EventHandler(this.mnuCtxTestOpen_Click);
			this.mnuCtxTestMove.Index = 1;
			this.mnuCtxTestMove.Text = "Verschieben...";
			this.mnuCtxTestMove.Click += new System.EventHandler(this.mnuCtxNoteProviderMove_Click);
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "-";
			this.mnuCtxTestProperties.Index = 3;
			this.mnuCtxTestProperties.Text = "Eigenschaften Prüfung...";
			this.mnuCtxTestProperties.Click += new System.EventHandler(this.mnuCtxNoteProviderProperties_Click);
			this.label4.Location = new System.Drawing.Point(208, 112);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(144, 16);
			this.label4.TabIndex = 42;
			this.label4.Text = "Prüfungen gesamt:";
			this.txtAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtAll.Location = new System.Drawing.Point(360, 112);
			this.txtAll.Name = "txtAll";
			this.txtAll.ReadOnly = true;
			this.txtAll.Size = new System.Drawing.Size(80, 20);
			this.txtAll.TabIndex = 41;
			this.txtAll.TabStop = false;
			this.txtAll.Text = "";
			this.txtAll.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ctlHint.InfoHint = "Es existieren Prüfungen, die noch nicht vollständig eingegeben wurden. In die Durchschnittsnote wurden diese NICHT mit eingerechnet! Das Ergebnis kann sich so vom Schülerschnitt unterscheiden.";
			this.ctlHint.Location = new System.Drawing.Point(0, 184);
			this.ctlHint.Name = "ctlHint";
			this.ctlHint.Size = new System.Drawing.Size(584, 40);
			this.ctlHint.TabIndex = 46;
			this.ctlHint.TabStop = false;
			this.ctlHint.Load += new System.EventHandler(this.ctlHint_Load);
			this.ctxMenuTestCollection.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuCtxTestCollectionOpen,
            this.mnuCtxTestCollectionMove,
            this.menuItem4,
            this.mnuCtxTestCollectionProperties});
			this.mnuCtxTestCollectionOpen.DefaultItem = true;
			this.mnuCtxTestCollectionOpen.Index = 0;
			this.mnuCtxTestCollectionOpen.Text = "Öffnen";
			this.mnuCtxTestCollectionOpen.Click += new System.EventHandler(this.mnuCtxTestOpen_Click);
			this.mnuCtxTestCollectionMove.Index = 1;
			this.mnuCtxTestCollectionMove.Text = "Verschieben...";
			this.mnuCtxTestCollectionMove.Click += new System.EventHandler(this.mnuCtxNoteProviderMove_Click);
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "-";
			this.mnuCtxTestCollectionProperties.Index = 3;
			this.mnuCtxTestCollectionProperties.Text = "Eigenschaften Kategorie...";
			this.mnuCtxTestCollectionProperties.Click += new System.EventHandler(this.mnuCtxNoteProviderProperties_Click);
			this.label8.Location = new System.Drawing.Point(16, 138);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(96, 16);
			this.label8.TabIndex = 52;
			this.label8.Text = "Bewertungsfaktor:";
			this.txtFac.Location = new System.Drawing.Point(120, 136);
			this.txtFac.Name = "txtFac";
			this.txtFac.ReadOnly = true;
			this.txtFac.Size = new System.Drawing.Size(80, 20);
			this.txtFac.TabIndex = 51;
			this.txtFac.TabStop = false;
			this.txtFac.Text = "";
			this.txtFac.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.label5.Location = new System.Drawing.Point(16, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 16);
			this.label5.TabIndex = 50;
			this.label5.Text = "Beschreibung:";
			this.txtDescription.Location = new System.Drawing.Point(120, 72);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ReadOnly = true;
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDescription.Size = new System.Drawing.Size(320, 32);
			this.txtDescription.TabIndex = 49;
			this.txtDescription.TabStop = false;
			this.txtDescription.Text = "textBox1";
			this.label6.Location = new System.Drawing.Point(16, 112);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(96, 16);
			this.label6.TabIndex = 48;
			this.label6.Text = "Notendurchschnitt:";
			this.txtAverage.BackColor = System.Drawing.SystemColors.Info;
			this.txtAverage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtAverage.Location = new System.Drawing.Point(120, 112);
			this.txtAverage.Name = "txtAverage";
			this.txtAverage.ReadOnly = true;
			this.txtAverage.Size = new System.Drawing.Size(80, 20);
			this.txtAverage.TabIndex = 47;
			this.txtAverage.TabStop = false;
			this.txtAverage.Text = "";
			this.txtAverage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.Name = "ctlTestCollection";
			this.Load += new System.EventHandler(this.ctlTestCollection_Load);
			this.panTop.ResumeLayout(false);
		}

		private void textBox1_TextChanged(object sender, EventArgs e)
		{
		}

		private void panTop_Paint(object sender, PaintEventArgs e)
		{
		}

		private void ctlTestCollection_Load(object sender, EventArgs e)
		{
			// The image list is attached on Load so the ImageIdx values set per row resolve to
			// images.
			this.lvwDetails.ImageList = this.imgLst;
		}


		private void mnuCtxChangeTestView_Click(object sender, EventArgs e)
		{
			CAdaptor oAdp = lvwDetails.GetSelectedAdaptor();
			if (oAdp == null)
			{
				return;
			}

			if (oAdp.WrappedObject is TestResult)
			{
				TestResult oTR = ((TestResult)oAdp.WrappedObject);
				TestItem oT = oTR.Test;
				frmGradeMan oFM = (frmGradeMan)(this.Parent.Parent);
			}

		}

		/// <summary>
		/// Shared by both context menus, so the selection can be a test or a sub-category.
		/// </summary>
		private void mnuCtxTestOpen_Click(object sender, System.EventArgs e)
		{
			object o = this.lvwDetails.GetSelectedInnerObject();

			// The selected row's inner object goes to the grade manager unchanged, together with
			// null as the second argument.
			GetGradeMan().TvwShowObjectByType(o, null);
		}

		private void lvwDetails_Load(object sender, System.EventArgs e)
		{
		
		}

		private void panButton_Paint(object sender, PaintEventArgs e)
		{
		
		}

		public override bool HandlesObjectsOfThisType(object o)
		{
			// Returns true only when o is itself a ctlTestCollection; null or any other type gives
			// false.
			if (o is ctlTestCollection )
				return true;
			
			return false;
		}

		private void ctlHint_Load(object sender, System.EventArgs e)
		{
			
		}

		private void mnuCtxNoteProviderMove_Click(object sender, System.EventArgs e)
		{
			object o = this.lvwDetails.GetSelectedInnerObject();

			// Only NoteProvider selections can be moved; anything else is ignored.
			if (o is NoteProvider)
			{
				this.GetGradeMan().cmdMoveNoteProvider((NoteProvider)o);
			}
		
		}

		private void mnuCtxNoteProviderProperties_Click(object sender, System.EventArgs e)
		{
			// The selection must be set first, because the property command acts on the active
			// selection.
			GetGradeMan().SetActiveSelection(
				this.lvwDetails.GetSelectedInnerObject()
				);
	
			GetGradeMan().cmdGenericPropertyShow();
		}

	}

}
