/*
 * Shows one pupil's results inside a test container as a detail pane. The list has one row per
 * sub-container, holding the pupil's average for it, then one row per direct test, holding the
 * pupil's note; summary boxes sit above the list. A host first checks HandlesObjectsOfThisType,
 * then calls InitRightPane, which stores the container and runs UpdateDataView to rebuild the row
 * tree and the weighted average. The context menu handlers read the selected row's wrapped object
 * and either move the tree to it or open an input dialog. After the dialog, the document is marked
 * dirty and the view and tree are rebuilt.
 */
using GenericsLib;
using GenericsLib.UIAdaptor;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TeachersFriend;
using TeachersFriend.Controls;

namespace TeachersFriend.GradeManager.UI
{
	/// <summary>
	/// This is the detail view of a pupil.
	/// </summary>
	public class ctlPupilTestResults : TeachersFriend.GradeManager.UI.ctlDetailBase
	{
		protected int m_iGlobCount = 0;
		private System.Windows.Forms.ImageList imgLst;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MenuItem mnuCtxChangeTestView;
		private System.Windows.Forms.MenuItem mnuCtxEditTestResults;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.ContextMenu ctxMenuPupilOverview;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtAverage;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// The container that contains all pupil specific stuff.
		/// </summary>
		protected PupilFilteredTestContainer m_oPupContainer;
		private System.Windows.Forms.TextBox txtPresent;
		private System.Windows.Forms.TextBox txtNotPresent;
		private System.Windows.Forms.TextBox txtInAverage;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ContextMenu ctxMenuPupilTestCollection;
		private System.Windows.Forms.MenuItem mnuCtxPupilTestCollectionOpen;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mnuCtxChangeTestCollectionView;
		/// <summary>
		/// Root of the row tree handed to lvwDetails. UpdateDataView replaces it on every call, and
		/// the menu handlers reach rows through the list's selection instead of this field.
		/// </summary>
		private CCtxMenuAdaptor m_adaRoot;

		/// <summary>
		/// Initializes the view.
		/// </summary>
		/// <param name="o">An instance of PupilFilteredTestContainer.</param>
		public override void InitRightPane(object o)
		{
			// The cast throws for any other type, which is why HandlesObjectsOfThisType accepts
			// only this type; every later UpdateDataView reads the stored container.
			m_oPupContainer = (PupilFilteredTestContainer) o;
			UpdateDataView();
		}

		protected void InitColumns()
		{
			// Six widths in the order UpdateDataView adds row cells: ID, date, title, type, note,
			// factor.
			CAdaptorWidth oWidths = new CAdaptorWidth();

			oWidths.SubItemAdd(ListViewWidth.IDAdapt);
			oWidths.SubItemAdd(ListViewWidth.TestDateAdapt);
			oWidths.SubItemAdd(ListViewWidth.TestTitelAdapt);
			oWidths.SubItemAdd(ListViewWidth.TestTypeStringAdapt);
			oWidths.SubItemAdd(ListViewWidth.NoteAdapt);
			oWidths.SubItemAdd(ListViewWidth.TestFactor);
			HeaderInit(oWidths);
		}

		/// <summary>
		/// Updates the whole detail view.
		/// </summary>
		public override void UpdateDataView()
		{
			InitColumns();

			lblDetaiInfoDetails.Text = m_oPupContainer.Pupil.GetDisplayText();

			AverageNote oAvgNote = new AverageNote();

			// One counter numbers rows across both loops, so sub-container rows come first and
			// test rows continue: with 2 sub-containers and 3 tests the IDs are 1, 2, 3, 4, 5.
			int iCount = 0;
			m_adaRoot = new CCtxMenuAdaptor();

			foreach(TestContainer oTestContainer in m_oPupContainer.TestContainer.SubContainers)
			{
				iCount++;
				// Each sub-container is wrapped with the same pupil, so its row carries only that
				// pupil's results for it; this wrapper is what the collection context menu later
				// reads.
				PupilFilteredTestContainer oTestCollectionPupContainer = new PupilFilteredTestContainer(m_oPupContainer.Pupil, oTestContainer);
				
				CCtxMenuAdaptor oNodeCollection = (CCtxMenuAdaptor) m_adaRoot.SubItemAdd(iCount.ToString(), oTestCollectionPupContainer);
				oNodeCollection.CtxMenu = ctxMenuPupilTestCollection;
				oNodeCollection.SubItemAdd("-");
				oNodeCollection.SubItemAdd(oTestContainer.Titel);
				oNodeCollection.SubItemAdd("<Kategorie>");
				AverageNote oTestCollectionNote = oTestCollectionPupContainer.AverageNoteGet();
				oNodeCollection.SubItemAdd(TFLayout.lvwLayoutNote(oTestCollectionNote.GetAverageNoteString()));
				// The sub-container's average enters the overall average as one result, and this
				// call passes no factor.
				oAvgNote.AddResult(oTestCollectionNote);
				oNodeCollection.SubItemAdd(oTestContainer.ParentFactor);
				// Image 4 marks a sub-container whose results are all entered, image 5 one that is
				// not. The indices refer to imgLst, which the Load handler attaches to the list.
				oNodeCollection.ImageIdx = oTestCollectionPupContainer.EnteredCompletely ? 4 : 5;
				}

				foreach(TestItem oTest in m_oPupContainer.TestContainer.TestItems)
				
				{
					iCount++;
					TestResult oTestResult = oTest.TestResultGet(m_oPupContainer.Pupil);
					CCtxMenuAdaptor oNode = (CCtxMenuAdaptor) m_adaRoot.SubItemAdd(iCount.ToString(), oTestResult);
					oNode.CtxMenu = ctxMenuPupilOverview;
					oNode.SubItemAdd(oTestResult.Test.TestDateString);
					oNode.SubItemAdd(oTestResult.Test.TestTitel);
					oNode.SubItemAdd(oTestResult.Test.GetTestTypeString());
					oNode.SubItemAdd(TFLayout.lvwLayoutNote(oTestResult.GetNoteAsString()));
					oNode.SubItemAdd(oTestResult.Test.TestFactor);

					// Only a completely entered result with the pupil present counts toward the
					// average, weighted by the test's factor. Incomplete rows get image 3 and
					// absent rows image 1. Completeness is checked first, so an incomplete result
					// never shows as absent.
					oNode.ImageIdx = 0;
					if (!oTestResult.EnteredCompletely)
					{
						oNode.ImageIdx = 3;
					}
					else if (!oTestResult.PresentForTest)
					{
						oNode.ImageIdx = 1;
					}
					else
					{
						oAvgNote.AddResult(oTestResult.GetNote(), oTestResult.Test.TestFactor);
					}
				}

			{
			// The counts come from statistics built from the pupil alone, not from the shown
			// container. The average box ends up showing oAvgNote from the rows above, because
			// that assignment comes last.
			StatisticsPupil oPupStats = new StatisticsPupil();
			oPupStats.CreateFromPupil(m_oPupContainer.Pupil);
			m_iGlobCount = 0;
			lvwDetails.ListViewFill(m_adaRoot);
			txtAverage.Text = oPupStats.AverageNote.GetAverageNoteString();
			txtAverage.Text = oAvgNote.GetAverageNoteString();
			txtInAverage.Text = oPupStats.CompletedTestsCountText;
			txtPresent.Text = oPupStats.PresentAtTestsCountText;
			txtNotPresent.Text = oPupStats.UnPresentCountText;
			lblDetaiInfoDetails.Text = m_oPupContainer.Pupil.GetDisplayText();
			}

		}
		/// <summary>
		/// Builds the child controls and menus; InitRightPane must run before UpdateDataView, which
		/// reads m_oPupContainer.
		/// </summary>
		public ctlPupilTestResults()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disposing components also releases imgLst, which was created inside that container.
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

		#region Vom Designer generierter Code
		/// <summary>
		/// Initializes the whole control and its subcontrols.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ctlPupilTestResults));
			this.txtPresent = new System.Windows.Forms.TextBox();
			this.imgLst = new System.Windows.Forms.ImageList(this.components);
			this.ctxMenuPupilOverview = new System.Windows.Forms.ContextMenu();
			this.mnuCtxEditTestResults = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuCtxChangeTestView = new System.Windows.Forms.MenuItem();
			this.label4 = new System.Windows.Forms.Label();
			this.txtNotPresent = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtAverage = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtInAverage = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ctxMenuPupilTestCollection = new System.Windows.Forms.ContextMenu();
			this.mnuCtxPupilTestCollectionOpen = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuCtxChangeTestCollectionView = new System.Windows.Forms.MenuItem();
			this.panTop.SuspendLayout();
			this.panTop.Controls.Add(this.label1);
			this.panTop.Controls.Add(this.label4);
			this.panTop.Controls.Add(this.txtNotPresent);
			this.panTop.Controls.Add(this.label3);
			this.panTop.Controls.Add(this.txtAverage);
			this.panTop.Controls.Add(this.label2);
			this.panTop.Controls.Add(this.txtInAverage);
			this.panTop.Controls.Add(this.txtPresent);
			this.panTop.Name = "panTop";
			this.panTop.Size = new System.Drawing.Size(600, 232);
			this.panTop.Paint += new System.Windows.Forms.PaintEventHandler(this.panTop_Paint);
			this.panTop.Controls.SetChildIndex(this.picHiint, 0);
			this.panTop.Controls.SetChildIndex(this.lblDetaiInfoDetails, 0);
			this.panTop.Controls.SetChildIndex(this.lblInfo, 0);
			this.panTop.Controls.SetChildIndex(this.txtPresent, 0);
			this.panTop.Controls.SetChildIndex(this.txtInAverage, 0);
			this.panTop.Controls.SetChildIndex(this.label2, 0);
			this.panTop.Controls.SetChildIndex(this.txtAverage, 0);
			this.panTop.Controls.SetChildIndex(this.label3, 0);
			this.panTop.Controls.SetChildIndex(this.txtNotPresent, 0);
			this.panTop.Controls.SetChildIndex(this.label4, 0);
			this.panTop.Controls.SetChildIndex(this.label1, 0);
			this.panButton.Location = new System.Drawing.Point(0, 232);
			this.panButton.Name = "panButton";
			this.panButton.Size = new System.Drawing.Size(600, 108);
			this.panButton.Paint += new System.Windows.Forms.PaintEventHandler(this.panButton_Paint);
			this.splitTopBottom.Location = new System.Drawing.Point(0, 232);
			this.splitTopBottom.Name = "splitTopBottom";
			this.lvwDetails.Name = "lvwDetails";
			this.lvwDetails.Size = new System.Drawing.Size(600, 92);
			this.lblDetaiInfoDetails.Name = "lblDetaiInfoDetails";
			this.lblDetaiInfoDetails.Size = new System.Drawing.Size(368, 24);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(368, 24);
			this.lblInfo.Text = "Schülerbewertung / Notenliste";
			this.picHiint.Image = ((System.Drawing.Image)(resources.GetObject("picHiint.Image")));
			this.picHiint.Name = "picHiint";
			// 
			// txtPresent
			// 
			this.txtPresent.Location = new System.Drawing.Point(192, 136);
			this.txtPresent.Name = "txtPresent";
			this.txtPresent.ReadOnly = true;
			this.txtPresent.Size = new System.Drawing.Size(96, 20);
			this.txtPresent.TabIndex = 25;
			this.txtPresent.TabStop = false;
			this.txtPresent.Text = "";
			this.txtPresent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// imgLst
			// 
			this.imgLst.ImageSize = new System.Drawing.Size(16, 16);
			this.imgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLst.ImageStream")));
			this.imgLst.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ctxMenuPupilOverview
			// 
			this.ctxMenuPupilOverview.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.mnuCtxEditTestResults,
																							  this.menuItem1,
																							  this.mnuCtxChangeTestView});
			// 
			// mnuCtxEditTestResults
			// 
			this.mnuCtxEditTestResults.DefaultItem = true;
			this.mnuCtxEditTestResults.Index = 0;
			this.mnuCtxEditTestResults.Text = "Ergebnisse bearbeiten...";
			this.mnuCtxEditTestResults.Click += new System.EventHandler(this.mnuCtxEditTestResults_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 1;
			this.menuItem1.Text = "-";
			// 
			// mnuCtxChangeTestView
			// 
			this.mnuCtxChangeTestView.Index = 2;
			this.mnuCtxChangeTestView.Text = "Zur Prüfungsansicht wechseln";
			this.mnuCtxChangeTestView.Click += new System.EventHandler(this.mnuCtxChangeTestView_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 136);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(144, 14);
			this.label4.TabIndex = 40;
			this.label4.Text = "Anwesend bei Prüfungen:";
			// 
			// txtNotPresent
			// 
			this.txtNotPresent.Location = new System.Drawing.Point(192, 160);
			this.txtNotPresent.Name = "txtNotPresent";
			this.txtNotPresent.ReadOnly = true;
			this.txtNotPresent.Size = new System.Drawing.Size(96, 20);
			this.txtNotPresent.TabIndex = 39;
			this.txtNotPresent.TabStop = false;
			this.txtNotPresent.Text = "";
			this.txtNotPresent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(160, 14);
			this.label3.TabIndex = 38;
			this.label3.Text = "Bisheriger Notendurchschnitt:";
			// 
			// txtAverage
			// 
			this.txtAverage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtAverage.Location = new System.Drawing.Point(192, 88);
			this.txtAverage.Name = "txtAverage";
			this.txtAverage.ReadOnly = true;
			this.txtAverage.Size = new System.Drawing.Size(96, 20);
			this.txtAverage.TabIndex = 37;
			this.txtAverage.TabStop = false;
			this.txtAverage.Text = "";
			this.txtAverage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(144, 14);
			this.label2.TabIndex = 36;
			this.label2.Text = "Gewertete Prüfungen:";
			// 
			// txtInAverage
			// 
			this.txtInAverage.Location = new System.Drawing.Point(192, 112);
			this.txtInAverage.Name = "txtInAverage";
			this.txtInAverage.ReadOnly = true;
			this.txtInAverage.Size = new System.Drawing.Size(96, 20);
			this.txtInAverage.TabIndex = 35;
			this.txtInAverage.TabStop = false;
			this.txtInAverage.Text = "";
			this.txtInAverage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 160);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(168, 14);
			this.label1.TabIndex = 42;
			this.label1.Text = "Nicht anwesend bei Prüfungen:";
			// 
			// ctxMenuPupilTestCollection
			// 
			this.ctxMenuPupilTestCollection.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									this.mnuCtxPupilTestCollectionOpen,
																									this.menuItem3,
																									this.mnuCtxChangeTestCollectionView});
			this.ctxMenuPupilTestCollection.Popup += new System.EventHandler(this.ctxMenuPupilTestCollection_Popup);
			// 
			// mnuCtxPupilTestCollectionOpen
			// 
			this.mnuCtxPupilTestCollectionOpen.DefaultItem = true;
			this.mnuCtxPupilTestCollectionOpen.Index = 0;
			this.mnuCtxPupilTestCollectionOpen.Text = "&Öffnen";
			this.mnuCtxPupilTestCollectionOpen.Click += new System.EventHandler(this.mnuCtxPupilTestCollectionOpen_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// mnuCtxChangeTestCollectionView
			// 
			this.mnuCtxChangeTestCollectionView.Index = 2;
			this.mnuCtxChangeTestCollectionView.Text = "Zur Prüfungsansicht wechseln";
			this.mnuCtxChangeTestCollectionView.Click += new System.EventHandler(this.mnuCtxChangeTestView_Click);
			// 
			// ctlPupilTestResults
			// 
			this.Name = "ctlPupilTestResults";
			this.Load += new System.EventHandler(this.ctlPupilTestResults_Load);
			this.panTop.ResumeLayout(false);
		}
		
		#endregion

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{

		}

		private void panTop_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void ctlPupilTestResults_Load(object sender, System.EventArgs e)
		{
			ArrayList header = new ArrayList();
			header.Add("1");
			header.Add("2");
			header.Add("3");
			header.Add("4");
			header.Add("5");
			header.Add("6");
			// Attaching imgLst here is what gives the ImageIdx values set in UpdateDataView their
			// pictures.
			lvwDetails.ImageList = imgLst;
		}

		/// <summary>
		/// Both context menus route here. The selected row wraps either a pupil-filtered container
		/// or a single TestResult, and the tree moves to the container or the test, passing the
		/// pupil or the result along. Rows of any other kind do nothing.
		/// </summary>
		private void mnuCtxChangeTestView_Click(object sender, System.EventArgs e)
		{
			object oInnerObject = lvwDetails.GetSelectedInnerObject();
			if (oInnerObject is PupilFilteredTestContainer)
			{
				PupilFilteredTestContainer pupilTestColl = (PupilFilteredTestContainer) oInnerObject;
				GetGradeMan().TvwShowObjectByType(pupilTestColl.TestContainer, pupilTestColl.Pupil);
			}

			if (oInnerObject is TestResult)
			{
				TestResult oTestResult = (TestResult) oInnerObject;
				TestItem oTest = oTestResult.Test;
				GetGradeMan().TvwShowObjectByType(oTest, oTestResult);
			}
		}

		private void mnuCtxEditTestResults_Click(object sender, System.EventArgs e)
		{
			// Nothing happens without a selection; otherwise the dialog matching the result's
			// input type opens modally.
			CAdaptor oAdaptor = lvwDetails.GetSelectedAdaptor();
			if (oAdaptor==null) return;
			if (oAdaptor.WrappedObject is TestResultPointedPositive)
			{
				TestResultPointedPositive oResult = (TestResultPointedPositive) oAdaptor.WrappedObject;
				if (oResult == null) return;
				frmNoteInput oNoteInputWnd = new frmNoteInput();
				oNoteInputWnd.TestResult = oResult;
				oNoteInputWnd.ShowDialog();
			}
			if (oAdaptor.WrappedObject is TestResultDirectInput)
			{
				TestResultDirectInput oResult = (TestResultDirectInput) oAdaptor.WrappedObject;
				if (oResult == null) return;
				frmTestResultInputDirectNote oNoteInputWnd = new frmTestResultInputDirectNote();
				oNoteInputWnd.TestResult = oResult;
				oNoteInputWnd.ShowDialog();
			}
			// For any selected row, whatever the dialog outcome or result type, the document is
			// marked dirty and both this view and the tree are rebuilt. The cast expects the
			// control to sit two parent levels below an frmGradeMan.
			frmGradeMan oFormFrame = (frmGradeMan) Parent.Parent;
			oFormFrame.DocumentDirty = true;
			UpdateDataView();
			GetGradeMan().Dokument2TreeView();
		}

		private void panButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		public override bool HandlesObjectsOfThisType(object o)
		{
			// Accepts exactly the type InitRightPane casts to.
			if (o is PupilFilteredTestContainer) return true;
			return false;
		}

		private void ctlInfoHintText1_Load(object sender, System.EventArgs e)
		{
		
		}

		private void ctxMenuPupilTestCollection_Popup(object sender, System.EventArgs e)
		{
		}

		private void mnuCtxPupilTestCollectionOpen_Click(object sender, System.EventArgs e)
		{
			// Only the collection menu calls this, so the selected object is the pupil-filtered
			// container, passed both as the object to show and as its context.
			object oInnerObject = lvwDetails.GetSelectedInnerObject();
			GetGradeMan().TvwShowObjectByType(oInnerObject, oInnerObject);
		}

    }
}
