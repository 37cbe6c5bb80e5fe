/*
 * Shows one grade as two lists: a pupil table in the details list and the grade's tests in a
 * smaller list above it, plus the class average. InitRightPane stores the Grade in m_Grade and
 * calls UpdateDataView. UpdateDataView first rebuilds the headers through InitColumns and then
 * fills both lists from the same grade, so the header order must match the order in which cells
 * are added to each pupil row. The context menu either opens the selected pupil's filtered test
 * view or hands direct note input to the grade manager form.
 */
using GenericsLib.UIAdaptor;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TeachersFriend.GradeManager.UI
{
	public class ctlPupilOverview : ctlDetailBase
	{
		private Label label1;
		private IContainer components = null;
		private ImageList imgLst;
		private ContextMenu ctxMenuPupilOverview;
		private MenuItem mnuCtxPupilOverview_OpenPupil;
		private TextBox txtNoteAverage;
		private ctlAdaptorListView lvwTestList;
		private MenuItem mnuDirektNoteInput;
		private GenericsLib.UI.ctlInfoHintText ctlHint;
		/// <summary>
		/// Set by InitRightPane and read by InitColumns and UpdateDataView, so it must be assigned
		/// before either one runs.
		/// </summary>
		protected Grade m_Grade;

		/// <summary>
		/// The cast throws if o is not a Grade.
		/// </summary>
		public override void InitRightPane(object o)
		{
			m_Grade = (Grade)o;
			this.UpdateDataView();
		}

		/// <summary>
		/// Pupil headers are seven fixed columns followed by one "Prfg.N" column per test, with N
		/// counting from 1. For example, three tests give ten columns, the last three labelled
		/// Prfg.1 to Prfg.3. The test list gets its own three columns.
		/// </summary>
		protected void InitColumns()
		{
			CAdaptorWidth width = new CAdaptorWidth();
			width.SubItemAdd(ListViewWidth.IDAdapt);
			width.SubItemAdd(ListViewWidth.LastNameAdapt);
			width.SubItemAdd(ListViewWidth.FirstNameAdapt);
			width.SubItemAdd(ListViewWidth.NoteAdapt);
			width.SubItemAdd(ListViewWidth.PupilResultCountAdapt);
			width.SubItemAdd(ListViewWidth.PupilPresentAdapt);
			width.SubItemAdd(ListViewWidth.PupilUnPresentAdapt);
			for (int i = 0; i < m_Grade.TestItemCount; i++)
			{
				CAdaptorWidth width2 = ListViewWidth.NoteAdapt;
				width2.DisplayText = "Prfg." + (i + 1).ToString();
				width.SubItemAdd(width2);
			}
			this.HeaderInit(width);

			CAdaptorWidth width3 = new CAdaptorWidth();
			width3.SubItemAdd(ListViewWidth.IDAdapt);
			width3.SubItemAdd(ListViewWidth.TestTitelAdapt);
			width3.SubItemAdd(ListViewWidth.TestTypeStringAdapt);
			this.lvwTestList.HeaderInit(width3);
		}

		public override void UpdateDataView()
		{
			// Headers are rebuilt on every refresh, so a change in the number of tests shows up as
			// a change in the number of columns.
			this.InitColumns();

			CAdaptor adaptor = new CAdaptor();
			int num = 0;
			foreach (TestItem item in (System.Collections.ArrayList)m_Grade.TestItems)
			{
				num++;
				// Test rows are labelled in TestItems order, matching the "Prfg.N" pupil columns.
				CAdaptor adaptor2 = adaptor.SubItemAdd("Prfg." + num.ToString());
				adaptor2.SubItemAdd(item.TestTitel);
				adaptor2.SubItemAdd(item.GetTestTypeString());
			}
			lvwTestList.ListViewFill(adaptor);

			base.lblDetaiInfoDetails.Text = "";

			CCtxMenuAdaptor CtxParent = new CCtxMenuAdaptor();
			StatisticsGrade grdStatistics = new StatisticsGrade();
			// Reset so that pupil rows are numbered from 1.
			num = 0;
			bool bShowWarning = false;
			foreach (Pupil pupil in m_Grade.Pupils)
			{
				num++;
				StatisticsPupil statPupil = new StatisticsPupil();
				statPupil.CreateFromPupil(pupil);
				grdStatistics.AddStatisticsPupil(statPupil);
				PupilFilteredTestContainer pFilteredTests = new PupilFilteredTestContainer(pupil, this.m_Grade);

				// Each row wraps pFilteredTests, which mnuCtxPupilOverview_OpenPupil_Click casts
				// back to open the pupil.
				CCtxMenuAdaptor pp = (CCtxMenuAdaptor)CtxParent.SubItemAdd(num.ToString(), pFilteredTests);
				pp.ImageIdx = 4;
				pp.SubItemAdd(pupil.LastName);
				pp.SubItemAdd(pupil.FirstName);
				// The pupil's own note comes from the filtered container, while the class average
				// is taken from grdStatistics.
				pp.SubItemAdd(TeachersFriend.Controls.TFLayout.lvwLayoutNote(pFilteredTests.AverageNoteGet()));
				pp.SubItemAdd(statPupil.CompletedTestsCountText);
				pp.SubItemAdd(statPupil.PresentAtTestsCount);
				pp.SubItemAdd(statPupil.UnPresentCount);
				pp.CtxMenu = this.ctxMenuPupilOverview;

				// add all test results
				foreach (TestItem xTestItem in m_Grade.TestItems)
				{
					// Cells are added in TestItems order, the same order as the trailing headers.
					TestResult xTestResult = xTestItem.TestResultGet(pupil);
					String stDisplayText = xTestResult.GetNoteAsString();
					CAdaptorWidth subItem = new CAdaptorWidth();
					subItem.Color = System.Drawing.Color.Snow;
					subItem.DisplayText = stDisplayText;
					pp.SubItemAdd(subItem);
					if (xTestResult.EnteredCompletely == false)
					{
						// Replaces icon 4 on the row and stays set once any of the pupil's results
						// is incomplete.
						pp.ImageIdx = 5; // test result not complete
						bShowWarning = true;
					}
				} // forall results
			} // for all pupils

			// The hint is shown if any pupil has at least one incomplete result.
			this.ctlHint.Visible = bShowWarning;
			this.txtNoteAverage.Text = grdStatistics.AverageNote.GetAverageNoteString();
			this.lvwDetails.ListViewFill(CtxParent);
		}

		public ctlPupilOverview()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ctlPupilOverview));
			this.label1 = new System.Windows.Forms.Label();
			this.txtNoteAverage = new System.Windows.Forms.TextBox();
			this.imgLst = new System.Windows.Forms.ImageList(this.components);
			this.ctxMenuPupilOverview = new System.Windows.Forms.ContextMenu();
			this.mnuCtxPupilOverview_OpenPupil = new System.Windows.Forms.MenuItem();
			this.mnuDirektNoteInput = new System.Windows.Forms.MenuItem();
			this.lvwTestList = new GenericsLib.UIAdaptor.ctlAdaptorListView();
			this.ctlHint = new GenericsLib.UI.ctlInfoHintText();
			this.panTop.SuspendLayout();
			// 
			// panTop
			// 
			this.panTop.Controls.Add(this.txtNoteAverage);
			this.panTop.Controls.Add(this.ctlHint);
			this.panTop.Controls.Add(this.lvwTestList);
			this.panTop.Controls.Add(this.label1);
			this.panTop.Name = "panTop";
			this.panTop.Size = new System.Drawing.Size(600, 224);
			this.panTop.Paint += new System.Windows.Forms.PaintEventHandler(this.panTop_Paint);
			this.panTop.Controls.SetChildIndex(this.picHiint, 0);
			this.panTop.Controls.SetChildIndex(this.lblDetaiInfoDetails, 0);
			this.panTop.Controls.SetChildIndex(this.lblInfo, 0);
			this.panTop.Controls.SetChildIndex(this.label1, 0);
			this.panTop.Controls.SetChildIndex(this.lvwTestList, 0);
			this.panTop.Controls.SetChildIndex(this.ctlHint, 0);
			this.panTop.Controls.SetChildIndex(this.txtNoteAverage, 0);
			// 
			// panButton
			// 
			this.panButton.Location = new System.Drawing.Point(0, 224);
			this.panButton.Name = "panButton";
			this.panButton.Size = new System.Drawing.Size(600, 116);
			// 
			// splitTopBottom
			// 
			this.splitTopBottom.Location = new System.Drawing.Point(0, 224);
			this.splitTopBottom.Name = "splitTopBottom";
			// 
			// lvwDetails
			// 
			this.lvwDetails.Name = "lvwDetails";
			this.lvwDetails.Size = new System.Drawing.Size(584, 100);
			// 
			// lblDetaiInfoDetails
			// 
			this.lblDetaiInfoDetails.Name = "lblDetaiInfoDetails";
			// 
			// lblInfo
			// 
			this.lblInfo.Name = "lblInfo";
            this.lblInfo.Text = "Klassenbewertung / Schülerliste";
			// 
			// picHiint
			// 
			this.picHiint.Image = ((System.Drawing.Image)(resources.GetObject("picHiint.Image")));
			this.picHiint.Name = "picHiint";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 73);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 16);
			this.label1.TabIndex = 26;
			this.label1.Text = "Klassendurchschnitt:";
			// 
			// txtNoteAverage
			// 
			this.txtNoteAverage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtNoteAverage.Location = new System.Drawing.Point(168, 72);
			this.txtNoteAverage.Name = "txtNoteAverage";
			this.txtNoteAverage.ReadOnly = true;
			this.txtNoteAverage.Size = new System.Drawing.Size(96, 20);
			this.txtNoteAverage.TabIndex = 25;
			this.txtNoteAverage.TabStop = false;
			this.txtNoteAverage.Text = "";
			this.txtNoteAverage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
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
            this.mnuCtxPupilOverview_OpenPupil,
            this.mnuDirektNoteInput});
			// 
			// mnuCtxPupilOverview_OpenPupil
			// 
			this.mnuCtxPupilOverview_OpenPupil.DefaultItem = true;
			this.mnuCtxPupilOverview_OpenPupil.Index = 0;
			this.mnuCtxPupilOverview_OpenPupil.Text = "Öffnen";
			this.mnuCtxPupilOverview_OpenPupil.Click += new System.EventHandler(this.mnuCtxPupilOverview_OpenPupil_Click);
			// 
			// mnuDirektNoteInput
			// 
			this.mnuDirektNoteInput.Index = 1;
			this.mnuDirektNoteInput.Text = "Direkter Notenübertrag...";
			this.mnuDirektNoteInput.Click += new System.EventHandler(this.cmdDirektNoteInputMultiple);
			// 
			// lvwTestList
			// 
			this.lvwTestList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.lvwTestList.Location = new System.Drawing.Point(8, 88);
			this.lvwTestList.Name = "lvwTestList";
			this.lvwTestList.RootElement = null;
			this.lvwTestList.Size = new System.Drawing.Size(344, 88);
			this.lvwTestList.TabIndex = 27;
			this.lvwTestList.TabStop = false;
			// 
			// ctlHint
			// 
            this.ctlHint.InfoHint = "Nicht alle Prüfungsergebnise wurden vollständig eingegeben. Die Durchschnittsnote" +
                " kann sich gegenüber der Prüfungsübersicht unterscheiden. Der Notendurchschnitt" +
                " dieser Ansicht berücksichtigt auch den Durchschnitt von Schülern, bei denen Pr" +
                "üfungsergebnisse ausstehen.";
			this.ctlHint.Location = new System.Drawing.Point(16, 176);
			this.ctlHint.Name = "ctlHint";
			this.ctlHint.Size = new System.Drawing.Size(568, 40);
			this.ctlHint.TabIndex = 47;
			this.ctlHint.TabStop = false;
			this.ctlHint.Load += new System.EventHandler(this.ctlHint_Load);
			// 
			// ctlPupilOverview
			// 
			this.Name = "ctlPupilOverview";
			this.Load += new System.EventHandler(this.ctlPupilOverview_Load);
			this.panTop.ResumeLayout(false);

		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{

		}

		private void panTop_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

		private void ctlPupilOverview_Load(object sender, System.EventArgs e)
		{
            // Icon indices 4 and 5 set on the pupil rows refer to this image list.
            this.lvwDetails.ImageList = imgLst;
        }

		private void mnuCtxChangeTestView_Click(object sender, System.EventArgs e)
		{
			CAdaptor xSelected = this.lvwDetails.GetSelectedAdaptor();
			if (xSelected == null) return;
			if (xSelected.WrappedObject is TestResult)
			{
				TestResult xTestResult = (TestResult)xSelected.WrappedObject;
				TestItem xTest = xTestResult.Test;
				frmGradeMan frm = (frmGradeMan)this.Parent.Parent;
			}
		}

		private void mnuCtxEditTestResults_Click(object sender, System.EventArgs e)
		{
			CAdaptor xSelected = this.lvwDetails.GetSelectedAdaptor();
			if (xSelected == null) return;

			TestResultPointedPositive xTestResult = (TestResultPointedPositive)xSelected.WrappedObject;
			if (xTestResult == null) return;
			frmNoteInput frmInput = new frmNoteInput();
			frmInput.TestResult = xTestResult;
			frmInput.ShowDialog();
			frmGradeMan frm = (frmGradeMan)this.Parent.Parent;
			frm.DocumentDirty = true;
			this.UpdateDataView();
		}

		private void mnuCtxPupilOverview_OpenPupil_Click(object sender, System.EventArgs e)
		{
			CAdaptor xSelected = this.lvwDetails.GetSelectedAdaptor();
			if (xSelected == null) return;
			// Relies on the selected row wrapping a PupilFilteredTestContainer, as built in
			// UpdateDataView.
			PupilFilteredTestContainer xFilteredTestContainerOfPupil = (PupilFilteredTestContainer)xSelected.WrappedObject;
			GetGradeMan().TvwShowObjectByType(xFilteredTestContainerOfPupil, xFilteredTestContainerOfPupil);
		}

		public override bool HandlesObjectsOfThisType(object o)
		{
			// Returns true only when o is itself a ctlPupilOverview.
			if (o is ctlPupilOverview == false) return false;
			return true;
		}

		public void cmdDirektNoteInputMultiple(object sender, System.EventArgs e)
		{
			// Passes null sender and null arguments to the grade manager's own handler.
			GetGradeMan().cmdDirektNoteInputMultiple(null, null);
		}

		private void ctlHint_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
