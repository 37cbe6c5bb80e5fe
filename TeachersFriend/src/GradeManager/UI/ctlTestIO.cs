/*
 * Shows one exam (a TestItem) as a detail pane: a list with one row per pupil in the exam's grade,
 * plus header fields, a grade chart and counts. InitRightPane stores the exam in m_oTestItem,
 * builds the columns, then calls UpdateDataView to fill the rows, refresh the statistics and set
 * the title. Each row wraps that pupil's TestResult, and its icon is chosen from presence and
 * completeness. The context menu handlers read the wrapped result back from the selected row. They
 * edit the result or the exam, or switch to the pupil's overview, and edits set DocumentDirty on
 * the frmGradeMan two Parent levels up before redrawing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using GenericsLib.UIAdaptor;

using ElroRix;
using TeachersFriend.GradeManager.UI.wizAddNewTestItem;
using TeachersFriend.Controls;

namespace TeachersFriend.GradeManager.UI
{
	/// <summary>
	/// Zusammenfassung für ctlTestIO.
	/// </summary>
	public partial class ctlTestIO : ctlDetailBase
	{
		/// <summary>
		/// Owns the image list, so Dispose releases it through this container.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imgLst;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtDate;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtPupilNotHereCount;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtPupilHereCount;
		private System.Windows.Forms.Label lblExerciseCount;
		private System.Windows.Forms.TextBox txtExerciseCount;
		private ElroRix.ctlMultiGrafBar ctlMulti;
		private System.Windows.Forms.ContextMenu ctxMenuTestResult;
		private System.Windows.Forms.MenuItem mnuCtxEditTestResult;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuCtxEditTestItem;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtNoteAverage;
		private System.Windows.Forms.MenuItem mnuCtxChangeNoteOverview;
		private System.Windows.Forms.TextBox txtTestDescription;
		private System.Windows.Forms.Label label5;
		private TeachersFriend.Controls.ctlNotesCount ctlNotesCount1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtResultCount;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtTestType;
		private System.Windows.Forms.TextBox txtFac;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// The exam shown in this pane. It stays null until InitRightPane runs, and the header,
		/// fill and statistics methods all read it, so they must not run before that call.
		/// </summary>
		private TestItem m_oTestItem = null;

		public ctlTestIO()
		{
			InitializeComponent();
		}

		public override void InitRightPane(object o)
		{
			// The cast throws InvalidCastException for anything other than a TestItem, so this
			// pane should only receive objects that HandlesObjectsOfThisType accepted.
			m_oTestItem = (TestItem)o;
			// Headers are built before UpdateDataView fills the rows, because each row's sub items
			// must line up with these columns.
			InitListHeaders();
			UpdateDataView();
		}

		public override void UpdateDataView()
		{
			// Rows are rebuilt from m_oTestItem on every call, so changes made through the context
			// menus show once this runs.
			FillView();
			UpdateStatistics();
			// Title für den Headerbereich.
			lblDetaiInfoDetails.Text = m_oTestItem.TestTitel;
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// base.Dispose runs whether or not disposing is true, after the owned components are
			// released.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates the child controls, places them on the base class's panTop and wires the event
		/// handlers, with panTop layout suspended until the end.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ctlTestIO));
            this.imgLst = new System.Windows.Forms.ImageList(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPupilNotHereCount = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPupilHereCount = new System.Windows.Forms.TextBox();
            this.lblExerciseCount = new System.Windows.Forms.Label();
            this.txtExerciseCount = new System.Windows.Forms.TextBox();
            this.ctlMulti = new ElroRix.ctlMultiGrafBar();
            this.ctxMenuTestResult = new System.Windows.Forms.ContextMenu();
            this.mnuCtxEditTestResult = new System.Windows.Forms.MenuItem();
            this.mnuCtxEditTestItem = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuCtxChangeNoteOverview = new System.Windows.Forms.MenuItem();
            this.label6 = new System.Windows.Forms.Label();
            this.txtNoteAverage = new System.Windows.Forms.TextBox();
            this.txtTestDescription = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ctlNotesCount1 = new TeachersFriend.Controls.ctlNotesCount();
            this.label1 = new System.Windows.Forms.Label();
            this.txtResultCount = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtTestType = new System.Windows.Forms.TextBox();
            this.txtFac = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.panTop.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Controls.Add(this.label8);
            this.panTop.Controls.Add(this.txtFac);
            this.panTop.Controls.Add(this.label7);
            this.panTop.Controls.Add(this.txtTestType);
            this.panTop.Controls.Add(this.label1);
            this.panTop.Controls.Add(this.txtResultCount);
            this.panTop.Controls.Add(this.ctlNotesCount1);
            this.panTop.Controls.Add(this.label5);
            this.panTop.Controls.Add(this.txtTestDescription);
            this.panTop.Controls.Add(this.label6);
            this.panTop.Controls.Add(this.txtNoteAverage);
            this.panTop.Controls.Add(this.ctlMulti);
            this.panTop.Controls.Add(this.label4);
            this.panTop.Controls.Add(this.txtDate);
            this.panTop.Controls.Add(this.label3);
            this.panTop.Controls.Add(this.txtPupilNotHereCount);
            this.panTop.Controls.Add(this.label2);
            this.panTop.Controls.Add(this.txtPupilHereCount);
            this.panTop.Controls.Add(this.lblExerciseCount);
            this.panTop.Controls.Add(this.txtExerciseCount);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(600, 224);
            this.panTop.Paint += new System.Windows.Forms.PaintEventHandler(this.panTop_Paint);
            this.panTop.Controls.SetChildIndex(this.picHiint, 0);
            this.panTop.Controls.SetChildIndex(this.lblDetaiInfoDetails, 0);
            this.panTop.Controls.SetChildIndex(this.lblInfo, 0);
            this.panTop.Controls.SetChildIndex(this.txtExerciseCount, 0);
            this.panTop.Controls.SetChildIndex(this.lblExerciseCount, 0);
            this.panTop.Controls.SetChildIndex(this.txtPupilHereCount, 0);
            this.panTop.Controls.SetChildIndex(this.label2, 0);
            this.panTop.Controls.SetChildIndex(this.txtPupilNotHereCount, 0);
            this.panTop.Controls.SetChildIndex(this.label3, 0);
            this.panTop.Controls.SetChildIndex(this.txtDate, 0);
            this.panTop.Controls.SetChildIndex(this.label4, 0);
            this.panTop.Controls.SetChildIndex(this.ctlMulti, 0);
            this.panTop.Controls.SetChildIndex(this.txtNoteAverage, 0);
            this.panTop.Controls.SetChildIndex(this.label6, 0);
            this.panTop.Controls.SetChildIndex(this.txtTestDescription, 0);
            this.panTop.Controls.SetChildIndex(this.label5, 0);
            this.panTop.Controls.SetChildIndex(this.ctlNotesCount1, 0);
            this.panTop.Controls.SetChildIndex(this.txtResultCount, 0);
            this.panTop.Controls.SetChildIndex(this.label1, 0);
            this.panTop.Controls.SetChildIndex(this.txtTestType, 0);
            this.panTop.Controls.SetChildIndex(this.label7, 0);
            this.panTop.Controls.SetChildIndex(this.txtFac, 0);
            this.panTop.Controls.SetChildIndex(this.label8, 0);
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
            this.lvwDetails.Size = new System.Drawing.Size(600, 100);
            this.lvwDetails.Load += new System.EventHandler(this.lvwDetails_Load);
            // 
            // lblDetaiInfoDetails
            // 
            this.lblDetaiInfoDetails.Name = "lblDetaiInfoDetails";
            // 
            // lblInfo
            // 
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Text = "Prüfungsergebnisse / Übersicht";
            // 
            // picHiint
            // 
            this.picHiint.Image = ((System.Drawing.Image)(resources.GetObject("picHiint.Image")));
            this.picHiint.Name = "picHiint";
            // 
            // imgLst
            // 
            this.imgLst.ImageSize = new System.Drawing.Size(16, 16);
            this.imgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLst.ImageStream")));
            this.imgLst.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 139);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 16);
            this.label4.TabIndex = 30;
            this.label4.Text = "Datum:";
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(120, 136);
            this.txtDate.Name = "txtDate";
            this.txtDate.ReadOnly = true;
            this.txtDate.Size = new System.Drawing.Size(80, 20);
            this.txtDate.TabIndex = 29;
            this.txtDate.TabStop = false;
            this.txtDate.Text = "";
            this.txtDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(216, 184);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 16);
            this.label3.TabIndex = 28;
            this.label3.Text = "Schüler abwesend:";
            // 
            // txtPupilNotHereCount
            // 
            this.txtPupilNotHereCount.Location = new System.Drawing.Point(336, 184);
            this.txtPupilNotHereCount.Name = "txtPupilNotHereCount";
            this.txtPupilNotHereCount.ReadOnly = true;
            this.txtPupilNotHereCount.Size = new System.Drawing.Size(80, 20);
            this.txtPupilNotHereCount.TabIndex = 27;
            this.txtPupilNotHereCount.TabStop = false;
            this.txtPupilNotHereCount.Text = "";
            this.txtPupilNotHereCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(216, 160);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 16);
            this.label2.TabIndex = 26;
            this.label2.Text = "Schüler anwesend:";
            // 
            // txtPupilHereCount
            // 
            this.txtPupilHereCount.Location = new System.Drawing.Point(336, 160);
            this.txtPupilHereCount.Name = "txtPupilHereCount";
            this.txtPupilHereCount.ReadOnly = true;
            this.txtPupilHereCount.Size = new System.Drawing.Size(80, 20);
            this.txtPupilHereCount.TabIndex = 25;
            this.txtPupilHereCount.TabStop = false;
            this.txtPupilHereCount.Text = "";
            this.txtPupilHereCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblExerciseCount
            // 
            this.lblExerciseCount.Location = new System.Drawing.Point(216, 112);
            this.lblExerciseCount.Name = "lblExerciseCount";
            this.lblExerciseCount.Size = new System.Drawing.Size(96, 16);
            this.lblExerciseCount.TabIndex = 24;
            this.lblExerciseCount.Text = "Anzahl Aufgaben:";
            // 
            // txtExerciseCount
            // 
            this.txtExerciseCount.Location = new System.Drawing.Point(336, 112);
            this.txtExerciseCount.Name = "txtExerciseCount";
            this.txtExerciseCount.ReadOnly = true;
            this.txtExerciseCount.Size = new System.Drawing.Size(80, 20);
            this.txtExerciseCount.TabIndex = 23;
            this.txtExerciseCount.TabStop = false;
            this.txtExerciseCount.Text = "";
            this.txtExerciseCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtExerciseCount.TextChanged += new System.EventHandler(this.txtExerciseCount_TextChanged);
            // 
            // ctlMulti
            // 
            this.ctlMulti.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ctlMulti.CtlOrientation = ElroRix.eCtlOrientation.eVertical;
            this.ctlMulti.LegendFontSize = 8.25F;
            this.ctlMulti.LegendText = "Notenverteilung";
            this.ctlMulti.Location = new System.Drawing.Point(488, 8);
            this.ctlMulti.Name = "ctlMulti";
            this.ctlMulti.Size = new System.Drawing.Size(96, 104);
            this.ctlMulti.TabIndex = 33;
            this.ctlMulti.TabStop = false;
            // 
            // ctxMenuTestResult
            // 
            this.ctxMenuTestResult.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							   this.mnuCtxEditTestResult,
																							   this.mnuCtxEditTestItem,
																							   this.menuItem2,
																							   this.mnuCtxChangeNoteOverview});
            // 
            // mnuCtxEditTestResult
            // 
            this.mnuCtxEditTestResult.DefaultItem = true;
            this.mnuCtxEditTestResult.Index = 0;
            this.mnuCtxEditTestResult.Text = "Ergebniss des Schülers bearbeiten...";
            this.mnuCtxEditTestResult.Click += new System.EventHandler(this.mnuCtxEditTestResult_Click);
            // 
            // mnuCtxEditTestItem
            // 
            this.mnuCtxEditTestItem.Index = 1;
            this.mnuCtxEditTestItem.Text = "Prüfung bearbeiten...";
            this.mnuCtxEditTestItem.Click += new System.EventHandler(this.mnuEdit_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 2;
            this.menuItem2.Text = "-";
            // 
            // mnuCtxChangeNoteOverview
            // 
            this.mnuCtxChangeNoteOverview.Index = 3;
            this.mnuCtxChangeNoteOverview.Text = "Zur Schülerbewertung wechseln";
            this.mnuCtxChangeNoteOverview.Click += new System.EventHandler(this.mnuCtxChangeNoteOverview_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 160);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 16);
            this.label6.TabIndex = 35;
            this.label6.Text = "Notendurchschnitt:";
            // 
            // txtNoteAverage
            // 
            this.txtNoteAverage.BackColor = System.Drawing.SystemColors.Info;
            this.txtNoteAverage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtNoteAverage.Location = new System.Drawing.Point(120, 160);
            this.txtNoteAverage.Name = "txtNoteAverage";
            this.txtNoteAverage.ReadOnly = true;
            this.txtNoteAverage.Size = new System.Drawing.Size(80, 20);
            this.txtNoteAverage.TabIndex = 34;
            this.txtNoteAverage.TabStop = false;
            this.txtNoteAverage.Text = "";
            this.txtNoteAverage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtTestDescription
            // 
            this.txtTestDescription.Location = new System.Drawing.Point(120, 72);
            this.txtTestDescription.Multiline = true;
            this.txtTestDescription.Name = "txtTestDescription";
            this.txtTestDescription.ReadOnly = true;
            this.txtTestDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTestDescription.Size = new System.Drawing.Size(296, 32);
            this.txtTestDescription.TabIndex = 36;
            this.txtTestDescription.TabStop = false;
            this.txtTestDescription.Text = "textBox1";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 16);
            this.label5.TabIndex = 37;
            this.label5.Text = "Beschreibung:";
            // 
            // ctlNotesCount1
            // 
            this.ctlNotesCount1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ctlNotesCount1.Location = new System.Drawing.Point(488, 112);
            this.ctlNotesCount1.Name = "ctlNotesCount1";
            this.ctlNotesCount1.Size = new System.Drawing.Size(96, 112);
            this.ctlNotesCount1.TabIndex = 38;
            this.ctlNotesCount1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(216, 136);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 16);
            this.label1.TabIndex = 40;
            this.label1.Text = "Gewertete Ergebnisse:";
            // 
            // txtResultCount
            // 
            this.txtResultCount.Location = new System.Drawing.Point(336, 136);
            this.txtResultCount.Name = "txtResultCount";
            this.txtResultCount.ReadOnly = true;
            this.txtResultCount.Size = new System.Drawing.Size(80, 20);
            this.txtResultCount.TabIndex = 39;
            this.txtResultCount.TabStop = false;
            this.txtResultCount.Text = "";
            this.txtResultCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(16, 115);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(104, 16);
            this.label7.TabIndex = 42;
            this.label7.Text = "Prüfungstyp:";
            // 
            // txtTestType
            // 
            this.txtTestType.Location = new System.Drawing.Point(120, 112);
            this.txtTestType.Name = "txtTestType";
            this.txtTestType.ReadOnly = true;
            this.txtTestType.Size = new System.Drawing.Size(80, 20);
            this.txtTestType.TabIndex = 41;
            this.txtTestType.TabStop = false;
            this.txtTestType.Text = "";
            this.txtTestType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtFac
            // 
            this.txtFac.Location = new System.Drawing.Point(120, 184);
            this.txtFac.Name = "txtFac";
            this.txtFac.ReadOnly = true;
            this.txtFac.Size = new System.Drawing.Size(80, 20);
            this.txtFac.TabIndex = 43;
            this.txtFac.TabStop = false;
            this.txtFac.Text = "";
            this.txtFac.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(16, 184);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(96, 16);
            this.label8.TabIndex = 44;
            this.label8.Text = "Bewertungsfaktor:";
            // 
            // ctlTestIO
            // 
            this.Name = "ctlTestIO";
            this.Load += new System.EventHandler(this.ctlTestIO_Load);
            this.panTop.ResumeLayout(false);

		}

		private void ctlTestIO_Load(object sender, System.EventArgs e)
		{
			ArrayList o = new ArrayList();
			// The chart's categories are the six grade labels "1" to "6".
			o.Add("1");
			o.Add("2");
			o.Add("3");
			o.Add("4");
			o.Add("5");
			o.Add("6");
			// The six categories are set once per control on Load, not on each InitRightPane.
			ctlMulti.CanvasInit(o);
			ctlMulti.LegendText = "Verteilung ";
			// The image indices returned by Adaptor2ImageIndexEvent_TestResult refer to this list.
			lvwDetails.ImageList = this.imgLst;
		}

		private void InitListHeaders() 
		{
			// TestResult im rechten Fenster.
			CAdaptorWidth awTestType = new CAdaptorWidth();
			int iWidth = awTestType.Width;
			// Die Kopfzeile nun definieren...
			CAdaptorWidth awInit = new CAdaptorWidth();
			// These four columns come first for every exam, and non-pointed exams stop here.
			awInit.SubItemAdd(ListViewWidth.IDAdapt);
			awInit.SubItemAdd(ListViewWidth.LastNameAdapt);
			awInit.SubItemAdd(ListViewWidth.FirstNameAdapt);
			awInit.SubItemAdd(ListViewWidth.NoteAdapt);
			// For pointed exams the columns are ID, last name, first name, note, total points and
			// then one per exercise. FillViewAddPupilTestResult adds its sub items in exactly this
			// order, so both must change together.
			if(m_oTestItem is TestItemPointedPositive) 
			{
				TestItemPointedPositive t = (TestItemPointedPositive)m_oTestItem;
				awInit.SubItemAdd(ListViewWidth.PtsCompleteAdapt);
				// Dann je Übung was..
				for(int i=0; i < t.ExerciseCount; i++)
				{
					// Example: a pointed exam with 3 exercises gets 8 columns: the 4 base columns,
					// total points, then 3 exercise columns.
					CAdaptorWidth awPts = ListViewWidth.PtsSingleAdapt;
					// Each exercise column takes the exercise's name as its caption.
					awPts.DisplayText = t.ExerciseGet(i).ExerciseName;
					awInit.SubItemAdd(awPts);
				}
			}
			// Die Header, die Darstellung festlegen, den Kopfzeileninhalt holen.
			this.HeaderInit(awInit);
		}

		private void FillView()
		{
			// Alles beginnt mit der Root-Folder....
			CCtxMenuAdaptor adaPupilTestResult = new CCtxMenuAdaptor();
			// With no pupils in the grade the list is filled with no rows.
			for(int i=0; i < m_oTestItem.Grade.PupilCount; i++)
			{
				// The loop index picks the pupil's result and also becomes the row key.
				FillViewAddPupilTestResult(i,adaPupilTestResult);
			}
			base.ListItemsFill(adaPupilTestResult);
		}

		protected int Adaptor2ImageIndexEvent_TestResult(CAdaptor ada)
		{
			// The cast relies on every row wrapping a TestResult, as FillViewAddPupilTestResult
			// sets it up.
			TestResult tr = (TestResult)ada.WrappedObject;
			int i = 0;
			// Absence is checked before completeness, so an absent pupil gets image 5 even if the
			// entry is also incomplete. Only a present, complete entry gets image 4.
			if(tr.PresentForTest == false) 
			{
				i = 5;
			}
			else if(tr.EnteredCompletely == false)
			{
				i = 6;
			}
			else
			{
				i = 4;
			}
			// The returned value indexes imgLst, which ctlTestIO_Load attaches to the list.
			return i;
		}


		private void FillViewAddPupilTestResult(int iPupil, CCtxMenuAdaptor adaRoot)
		{
			TestResult testResult = m_oTestItem.TestResultGet(iPupil);
			// The key is the 1-based pupil number, so index 0 shows "1" in the ID column.
			// testResult is stored as the wrapped object that the menu handlers read back.
			CCtxMenuAdaptor adaTestResult 
				= (CCtxMenuAdaptor)adaRoot.SubItemAdd((iPupil+1).ToString(),testResult);
			// Each row subscribes the same handler, so its icon follows from its own wrapped
			// result.
			adaTestResult.Adaptor2ImageIndexEvent 
				+= new Adaptor2ImageIndexEventHandler(Adaptor2ImageIndexEvent_TestResult);
			// All rows share one context menu, and the handlers find the clicked row through the
			// list selection.
			adaTestResult.CtxMenu = ctxMenuTestResult;

			// Als nächstes tauchen die Resultate auf.
			// Also ID, LastName, FirstName,
			adaTestResult.SubItemAdd(testResult.Pupil.LastName);
			adaTestResult.SubItemAdd(testResult.Pupil.FirstName);
			// The ID column comes from the key above, so the sub items start with the last name.
			adaTestResult.SubItemAdd(TFLayout.lvwLayoutNote(testResult.GetNoteAsString()));

			if(m_oTestItem is TestItemPointedPositive)
			{
				TestItemPointedPositive itemTestPointed = (TestItemPointedPositive)m_oTestItem;
				// A pointed exam is expected to hold pointed results here, otherwise this cast
				// throws InvalidCastException.
				TestResultPointedPositive resPointed = (TestResultPointedPositive)testResult;
				string sCompleteTest;
				// The total column checks completeness first, so an incomplete entry shows "?"
				// even when the pupil was absent. The exercise columns below check presence first,
				// so that same pupil shows "-" there.
				if(resPointed.EnteredCompletely == false) 
				{
					sCompleteTest = "?";
				}
				else
				{
					if(resPointed.PresentForTest == false) 
					{
						sCompleteTest = "-";
					}
					else 
					{
						// Example: a present pupil with a complete entry and 17 total points shows
						// "17".
						sCompleteTest = resPointed.PointsGetTotal().ToString();
					}
				}


				adaTestResult.SubItemAdd(sCompleteTest);
				// Die Punkte, nämlich...
				foreach(Exercise ex in itemTestPointed.Exercises)
				{
					string sData;
					if(resPointed.PresentForTest)
					{
						if(resPointed.EnteredCompletely == false) 
						{
							sData = "?";
						}
						else 
						{
							// Each exercise's points are looked up by that exercise in the pupil's
							// result.
							sData = resPointed.ExerciseResultFind(ex).Points.ToString();
						}
					}
					else
					{
						sData = "-";
					}
					// Sub items follow the order of itemTestPointed.Exercises, which must match
					// the ExerciseGet(i) order used for the column captions.
					adaTestResult.SubItemAdd(sData);
				}
			}

		}

		private void mnuEdit_Click(object sender, System.EventArgs e)
		{
			// The exam is taken from the selected result's Test, not from m_oTestItem, and this
			// needs a TestResult row to be selected.
			TestResult tstObject = (TestResult)this.lvwDetails.GetSelectedInnerObject();
			TestItem testitem = (TestItem)tstObject.Test;
			PropPageCollectionAddNewTestItem propPageCollect
				= new PropPageCollectionAddNewTestItem(testitem);
			propPageCollect.ShowPropertyPage();

			RepairInfo ri = new RepairInfo();
			// The whole grade is checked after the exam's property pages close, and any repairs
			// are reported to the user.
			testitem.Grade.ConsistanceEnsureValid(ri);
			ri.ShowIfError();


			// Das Layout/der User soll wissen, dass sich etwas geändert hat.
			frmGradeMan frmTestPapers 
				= (frmGradeMan)this.Parent.Parent;
			// The cast assumes this pane sits two levels below a frmGradeMan. The document is
			// marked dirty whether or not anything in the pages changed.
			frmTestPapers.DocumentDirty = true;
			// Only rows, statistics and title are rebuilt here; the columns stay as
			// InitListHeaders set them in InitRightPane.
			UpdateDataView();
		}

		private void mnuCtxEditTestResult_Click(object sender, System.EventArgs e)
		{
			// Den SelectedItem also Holen.
			CAdaptor adaItem = this.lvwDetails.GetSelectedAdaptor(); 
			// The wrapped object is the TestResult stored for this row in
			// FillViewAddPupilTestResult.
			TestResult tr = (TestResult)adaItem.WrappedObject;
			// Only the two result types below open a dialog. Any other type opens nothing, but the
			// document is still marked dirty and the view is refreshed.
			if(tr is TestResultPointedPositive)
			{
				TestResultPointedPositive trPointedResult = (TestResultPointedPositive)tr;
				// Das Fenster für die Notenberechnung starten.
				frmNoteInput frmNoteIn = new frmNoteInput();
				frmNoteIn.TestResult = trPointedResult;
				frmNoteIn.ShowDialog();
			}
			if(tr is TestResultDirectInput)
			{
				TestResultDirectInput trDirect = (TestResultDirectInput)tr;
				frmTestResultInputDirectNote frm = new frmTestResultInputDirectNote();
				frm.TestResult = trDirect;
				frm.ShowDialog();
			}

			// Das Layout/der User soll wissen, dass sich etwas geändert hat.
			frmGradeMan frmTestPapers = (frmGradeMan)this.Parent.Parent;
			frmTestPapers.DocumentDirty = true;
			// Rebuilding the rows shows the note and points entered in the dialog.
			UpdateDataView();
		}

		/// <summary>
		/// Wired to panTop.Paint in InitializeComponent; the empty body adds nothing to the panel's
		/// painting.
		/// </summary>
		private void panTop_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

		/// <summary>
		/// Wired to txtExerciseCount.TextChanged; the empty body does nothing.
		/// </summary>
		private void txtExerciseCount_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void mnuCtxChangeNoteOverview_Click(object sender, System.EventArgs e)
		{
			// Den SelectedItem also Holen.
			CAdaptor adaItem = this.lvwDetails.GetSelectedAdaptor(); 
			// The overview switch only happens when the selected row wraps a TestResult. That
			// pupil's results are filtered within the exam's parent folder, and the tree selects
			// this result.
			if(adaItem.WrappedObject is TestResult)
			{
				TestResult tr = (TestResult)adaItem.WrappedObject;
				Pupil p = tr.Pupil;
				// The same frmGradeMan two Parent levels up is used here to drive the tree.
				frmGradeMan frmTestManage = (frmGradeMan)this.Parent.Parent;
				PupilFilteredTestContainer filter = new  PupilFilteredTestContainer(p,tr.Test.ParentFolder);
				frmTestManage.TvwShowObjectByType(filter,tr);
			}
		
		
		}
		/// <summary>
		/// Signalisiert die Möglichkeit den Typ des Objektes zu bestimmen
		/// und die Möglichkeit einen entsprechenden UserControl bei Bedarf
		/// anzuzeigen.
		/// </summary>
		public override bool HandlesObjectsOfThisType(object o)
		{
			// Any TestItem, including TestItemPointedPositive, is accepted, which matches the cast
			// in InitRightPane.
			if(o is TestItem)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Wired to lvwDetails.Load; the empty body does nothing.
		/// </summary>
		private void lvwDetails_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
