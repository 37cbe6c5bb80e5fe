/*
 * Shows one Grade document as a navigation tree on the left and a swappable detail pane on the
 * right, and runs the commands that edit it. Dokument2TreeView throws away and rebuilds the whole
 * tree from m_oGrade after each edit. A tree selection change goes through
 * RightPaneActivateByLinkedHandler, which shows the registered detail control the node's adaptor
 * links to, and fills the command list from the node's context menu. Each add, edit, move or
 * delete command opens a dialog, changes m_oGrade, runs ConsistanceEnsureValid with a RepairInfo,
 * rebuilds the tree and sets DocumentDirty. The detail controls must be registered on Load before
 * any right-pane lookup can find them.
 */
namespace TeachersFriend.GradeManager.UI
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Resources;
	using TeachersFriend.GradeManager;
	using GenericsLib;
	using GenericsLib.UIAdaptor;
	using GenericsLib.UIControls;
	using GenericsLib.Doc;
	using GenericsLib.ExceptionHelper;
	using TeachersFriend.Controls.wizStartup;

	/// <summary>
	/// Document window whose root document is a Grade, returned and replaced through the
	/// DocumentGetRoot and DocumentSetRoot overrides of frmDocBase.
	/// </summary>
	public class frmGradeMan : TeachersFriend.frmDocBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.ContextMenu ctxGrade;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuGradeProperies;
		private System.Windows.Forms.ContextMenu ctxMenuTestItem;
		private System.Windows.Forms.MenuItem mnuTestItemProperties;
		private System.Windows.Forms.MenuItem mnuGradeAddPupil;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.ContextMenu ctxMenuPupil;
		private System.Windows.Forms.MenuItem mnuPupilPupilProperties;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mnuGradeAddPupilMultiple;
		private System.Windows.Forms.MenuItem mnuPupilEditMultipleResults;
		private System.Windows.Forms.ContextMenu ctxTestCollection;
		private System.Windows.Forms.MenuItem mnuTestCollectionProperties;
		private System.Windows.Forms.MenuItem mnuTestCollectionAddTest;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem mnuTestCollectionAddTestCollection;
		private System.Windows.Forms.Panel panNavigator;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panNavBottom;
		private System.Windows.Forms.Panel panRight;
		private System.Windows.Forms.Splitter splitNav;
		private GenericsLib.UIAdaptor.ctlAdaptorTreeView tvwAdaptor;
		private GenericsLib.UIControls.ctlLinkLabelList ctlLinkCmds;
		private System.Windows.Forms.MenuItem mnuTestCollectionMove;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem mnuTestItemMove;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem mnuTestItemDelete;
		private System.Windows.Forms.MenuItem mnuTestCollectionDelete;
		private System.Windows.Forms.MenuItem mnuPupilPupilDelete;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.Label lblInfo;

		#region WindowsFormsDesignerStuff
		/// <summary>
		/// Root of the document. Dokument2TreeView and every command read it directly, so replacing
		/// it through the Grade setter does not refresh the tree until the next rebuild.
		/// </summary>
		protected Grade m_oGrade  = new Grade();
		/// <summary>
		/// One instance of each detail control, created with the form. Tree adaptors store these
		/// exact instances in DetailsLinkObject, and RightPaneHandlerFindAndShowLinked matches them
		/// by reference.
		/// </summary>
		protected ctlTestIO m_ctlTestIOHandler  = new ctlTestIO();
		protected ctlPupilTestResults m_ctlPupilTestResults  = new ctlPupilTestResults();
		protected ctlTestCollection m_ctlTestCollection  = new ctlTestCollection();
		protected ctlPupilOverview m_ctlPupilOverview  = new ctlPupilOverview();
		protected ctlGradeOverview m_ctlGradeOverview  = new ctlGradeOverview();
		#endregion

		/// <summary>
		/// Registered detail controls, in registration order. RightPaneFindObjectHandler returns
		/// the first entry that accepts an object, so this order decides which control wins when
		/// several accept the same type.
		/// </summary>
		protected ArrayList m_DetailHandlerControls  = new ArrayList();

		public Grade Grade
		{
			get
			{
				return m_oGrade;
			}
			set
			{
				m_oGrade = value;
			}
		}

		protected override object DocumentGetRoot()
		{
			return m_oGrade;
		}
		/// <summary>
		/// The cast throws if o is not a Grade. The object tree is re-initialised before the
		/// consistency check, so the check runs on the re-initialised tree. The tree view itself is
		/// not rebuilt here.
		/// </summary>
		protected override void DocumentSetRoot(Object o)
		{
			m_oGrade = (Grade)o;
			m_oGrade.ReInitObjectTree();
			TeachersFriend.GradeManager.RepairInfo oRI = new TeachersFriend.GradeManager.RepairInfo();
			m_oGrade.ConsistanceEnsureValid(oRI);
			oRI.ShowIfError();
		}

		// Eine Klasse mit noteninformationen erzeugen
		public frmGradeMan(frmFrame oParent, Grade g) 
			: base(oParent)
		{
			// Opening with an existing grade marks the document dirty. The parameterless
			// constructor starts clean instead.
			InitializeComponent();
			m_oGrade = g;

			m_oGrade.Grade = g;
			DocumentDirty = true;
			InternalInit();
		}
		public frmGradeMan(frmFrame oParent)
			: base(oParent)
		{
			
			InitializeComponent();
			m_oGrade = new Grade();
			DocumentDirty = false;
			InternalInit();
		}
		


		private void InternalInit()
		{
			// The text keys "Prüfungen" and "Schüler" must match the DisplayText values set in
			// Dokument2TreeView for those mappings to apply. The type keys come from Type.GetType
			// by name.
			tvwAdaptor.ImageList = imageList1;
			tvwAdaptor.ImageMappingAdd(Type.GetType("TeachersFriend.GradeManager.Grade"), 4);
			tvwAdaptor.ImageMappingAdd(Type.GetType("TeachersFriend.GradeManager.Pupil"), 5);
			
			tvwAdaptor.ImageMappingAdd("Prüfungen", 3);
			tvwAdaptor.ImageMappingAdd("Schüler", 2);

			tvwAdaptor.ImageMappingAdd(Type.GetType("TeachersFriend.GradeManager.TestItem"), 3);
			
			UpdateDocumentState();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds the image list and notify icon created in InitializeComponent, so
			// disposing it releases both.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmGradeMan));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.ctxGrade = new System.Windows.Forms.ContextMenu();
			this.mnuGradeAddPupil = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuGradeProperies = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuGradeAddPupilMultiple = new System.Windows.Forms.MenuItem();
			this.ctxMenuTestItem = new System.Windows.Forms.ContextMenu();
			this.mnuTestItemMove = new System.Windows.Forms.MenuItem();
			this.mnuTestItemDelete = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnuTestItemProperties = new System.Windows.Forms.MenuItem();
			this.ctxMenuPupil = new System.Windows.Forms.ContextMenu();
			this.mnuPupilEditMultipleResults = new System.Windows.Forms.MenuItem();
			this.mnuPupilPupilDelete = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.mnuPupilPupilProperties = new System.Windows.Forms.MenuItem();
			this.ctxTestCollection = new System.Windows.Forms.ContextMenu();
			this.mnuTestCollectionAddTest = new System.Windows.Forms.MenuItem();
			this.mnuTestCollectionAddTestCollection = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuTestCollectionMove = new System.Windows.Forms.MenuItem();
			this.mnuTestCollectionDelete = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuTestCollectionProperties = new System.Windows.Forms.MenuItem();
			this.panNavigator = new System.Windows.Forms.Panel();
			this.tvwAdaptor = new GenericsLib.UIAdaptor.ctlAdaptorTreeView();
			this.splitNav = new System.Windows.Forms.Splitter();
			this.panNavBottom = new System.Windows.Forms.Panel();
			this.ctlLinkCmds = new GenericsLib.UIControls.ctlLinkLabelList();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panRight = new System.Windows.Forms.Panel();
			this.lblInfo = new System.Windows.Forms.Label();
			this.panNavigator.SuspendLayout();
			this.panNavBottom.SuspendLayout();
			this.panRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Teal;
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.Text = "notifyIcon1";
			this.notifyIcon1.Visible = true;
			// 
			// ctxGrade
			// 
			this.ctxGrade.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mnuGradeAddPupil,
																					 this.menuItem1,
																					 this.menuItem2,
																					 this.mnuGradeProperies,
																					 this.menuItem3,
																					 this.mnuGradeAddPupilMultiple});
			// 
			// mnuGradeAddPupil
			// 
			this.mnuGradeAddPupil.Index = 0;
			this.mnuGradeAddPupil.Text = "Neuer Schüler...";
			this.mnuGradeAddPupil.Click += new System.EventHandler(this.mnuGradeAddPupil_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 1;
			this.menuItem1.Text = "Neue Prüfung...";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "-";
			// 
			// mnuGradeProperies
			// 
			this.mnuGradeProperies.DefaultItem = true;
			this.mnuGradeProperies.Index = 3;
			this.mnuGradeProperies.Text = "Eigenschaften Klasse";
			this.mnuGradeProperies.Click += new System.EventHandler(this.mnuGradeProperies_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 4;
			this.menuItem3.Text = "-";
			// 
			// mnuGradeAddPupilMultiple
			// 
			this.mnuGradeAddPupilMultiple.Index = 5;
			this.mnuGradeAddPupilMultiple.Text = "Schülerliste importieren...";
			this.mnuGradeAddPupilMultiple.Click += new System.EventHandler(this.cmdGradeAddPupilMultiple);
			// 
			// ctxMenuTestItem
			// 
			this.ctxMenuTestItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.mnuTestItemMove,
																							this.mnuTestItemDelete,
																							this.menuItem6,
																							this.mnuTestItemProperties});
			// 
			// mnuTestItemMove
			// 
			this.mnuTestItemMove.Index = 0;
			this.mnuTestItemMove.Text = "Prüfung verschieben...";
			this.mnuTestItemMove.Click += new System.EventHandler(this.mnuTestItemMove_Click);
			// 
			// mnuTestItemDelete
			// 
			this.mnuTestItemDelete.Index = 1;
			this.mnuTestItemDelete.Text = "Prüfung löschen";
			this.mnuTestItemDelete.Click += new System.EventHandler(this.mnuTestItemDelete_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 2;
			this.menuItem6.Text = "-";
			// 
			// mnuTestItemProperties
			// 
			this.mnuTestItemProperties.DefaultItem = true;
			this.mnuTestItemProperties.Index = 3;
			this.mnuTestItemProperties.Text = "Eigenschaften Prüfung";
			this.mnuTestItemProperties.Click += new System.EventHandler(this.mnuTestItemProperties_Click);
			// 
			// ctxMenuPupil
			// 
			this.ctxMenuPupil.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuPupilEditMultipleResults,
																						 this.mnuPupilPupilDelete,
																						 this.menuItem8,
																						 this.mnuPupilPupilProperties});
			// 
			// mnuPupilEditMultipleResults
			// 
			this.mnuPupilEditMultipleResults.Index = 0;
			this.mnuPupilEditMultipleResults.Text = "Mehrere Prüfungsergebnisse bearbeiten....";
			this.mnuPupilEditMultipleResults.Click += new System.EventHandler(this.cmdDirektNoteInputMultiple);
			// 
			// mnuPupilPupilDelete
			// 
			this.mnuPupilPupilDelete.Index = 1;
			this.mnuPupilPupilDelete.Text = "Schüler löschen";
			this.mnuPupilPupilDelete.Click += new System.EventHandler(this.mnuPupilPupilDelete_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 2;
			this.menuItem8.Text = "-";
			// 
			// mnuPupilPupilProperties
			// 
			this.mnuPupilPupilProperties.DefaultItem = true;
			this.mnuPupilPupilProperties.Index = 3;
			this.mnuPupilPupilProperties.Text = "Eigenschaften Schüler";
			this.mnuPupilPupilProperties.Click += new System.EventHandler(this.mnuPupilPupilProperties_Click);
			// 
			// ctxTestCollection
			// 
			this.ctxTestCollection.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							   this.mnuTestCollectionAddTest,
																							   this.mnuTestCollectionAddTestCollection,
																							   this.menuItem5,
																							   this.mnuTestCollectionMove,
																							   this.mnuTestCollectionDelete,
																							   this.menuItem4,
																							   this.mnuTestCollectionProperties});
			// 
			// mnuTestCollectionAddTest
			// 
			this.mnuTestCollectionAddTest.Index = 0;
			this.mnuTestCollectionAddTest.Text = "Neue Prüfung erstellen...";
			this.mnuTestCollectionAddTest.Click += new System.EventHandler(this.mnuTestCollectionAddTest_Click);
			// 
			// mnuTestCollectionAddTestCollection
			// 
			this.mnuTestCollectionAddTestCollection.Index = 1;
			this.mnuTestCollectionAddTestCollection.Text = "Neue Prüfungskategorie erstellen...";
			this.mnuTestCollectionAddTestCollection.Click += new System.EventHandler(this.mnuTestCollectionAddTestCollection_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// mnuTestCollectionMove
			// 
			this.mnuTestCollectionMove.Index = 3;
			this.mnuTestCollectionMove.Text = "Prüfungskategorie verschieben...";
			this.mnuTestCollectionMove.Click += new System.EventHandler(this.mnuTestCollectionMove_Click);
			// 
			// mnuTestCollectionDelete
			// 
			this.mnuTestCollectionDelete.Index = 4;
			this.mnuTestCollectionDelete.Text = "Prüfungskategorie löschen";
			this.mnuTestCollectionDelete.Click += new System.EventHandler(this.mnuTestCollectionDelete_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 5;
			this.menuItem4.Text = "-";
			// 
			// mnuTestCollectionProperties
			// 
			this.mnuTestCollectionProperties.DefaultItem = true;
			this.mnuTestCollectionProperties.Index = 6;
			this.mnuTestCollectionProperties.Text = "Eigenschaften Prüfungskategorie...";
			this.mnuTestCollectionProperties.Click += new System.EventHandler(this.mnuTestCollectionProperties_Click);
			// 
			// panNavigator
			// 
			this.panNavigator.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.tvwAdaptor,
																					   this.splitNav,
																					   this.panNavBottom});
			this.panNavigator.Dock = System.Windows.Forms.DockStyle.Left;
			this.panNavigator.Location = new System.Drawing.Point(0, 0);
			this.panNavigator.Name = "panNavigator";
			this.panNavigator.Size = new System.Drawing.Size(184, 481);
			this.panNavigator.TabIndex = 7;
			// 
			// tvwAdaptor
			// 
			this.tvwAdaptor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvwAdaptor.LabelEdit = false;
			this.tvwAdaptor.Location = new System.Drawing.Point(0, 0);
			this.tvwAdaptor.Name = "tvwAdaptor";
			this.tvwAdaptor.RootElement = null;
			this.tvwAdaptor.Size = new System.Drawing.Size(184, 366);
			this.tvwAdaptor.TabIndex = 9;
			this.tvwAdaptor.Load += new System.EventHandler(this.tvwAdaptor_Load_1);
			this.tvwAdaptor.AdaptorItemClickEvent += new GenericsLib.UIAdaptor.AdaptorItemClickEventHandler(this.tvwAdaptor_AdaptorItemClickEvent);
			this.tvwAdaptor.AdaptorItemChangeEvent += new GenericsLib.UIAdaptor.AdaptorItemChangeEventHandler(this.tvwAdaptor_AdaptorItemChangeEvent);
			// 
			// splitNav
			// 
			this.splitNav.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitNav.Location = new System.Drawing.Point(0, 366);
			this.splitNav.Name = "splitNav";
			this.splitNav.Size = new System.Drawing.Size(184, 3);
			this.splitNav.TabIndex = 3;
			this.splitNav.TabStop = false;
			// 
			// panNavBottom
			// 
			this.panNavBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.ctlLinkCmds});
			this.panNavBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panNavBottom.Location = new System.Drawing.Point(0, 369);
			this.panNavBottom.Name = "panNavBottom";
			this.panNavBottom.Size = new System.Drawing.Size(184, 112);
			this.panNavBottom.TabIndex = 2;
			// 
			// ctlLinkCmds
			// 
			this.ctlLinkCmds.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.ctlLinkCmds.HeaderText = "Befehle:";
			this.ctlLinkCmds.Location = new System.Drawing.Point(0, 0);
			this.ctlLinkCmds.Name = "ctlLinkCmds";
			this.ctlLinkCmds.Size = new System.Drawing.Size(184, 112);
			this.ctlLinkCmds.TabIndex = 0;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(184, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 481);
			this.splitter1.TabIndex = 8;
			this.splitter1.TabStop = false;
			// 
			// panRight
			// 
			this.panRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.lblInfo});
			this.panRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panRight.Location = new System.Drawing.Point(192, 0);
			this.panRight.Name = "panRight";
			this.panRight.Size = new System.Drawing.Size(632, 481);
			this.panRight.TabIndex = 9;
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(8, 8);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(448, 24);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.Text = "PanRight";
			this.lblInfo.Visible = false;
			// 
			// frmGradeMan
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(824, 481);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panRight,
																		  this.splitter1,
																		  this.panNavigator});
			this.MinimumSize = new System.Drawing.Size(630, 400);
			this.Name = "frmGradeMan";
			this.Text = "GradeMan";
			this.Load += new System.EventHandler(this.frmGradeMan_Load);
			this.panNavigator.ResumeLayout(false);
			this.panNavBottom.ResumeLayout(false);
			this.panRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Handlers are registered before the tree is built and before RightPaneActivateByObject
		/// runs. Otherwise the lookups find an empty m_DetailHandlerControls, and the info label
		/// reports that no detail view exists.
		/// </summary>
		private void frmGradeMan_Load(object sender, System.EventArgs e)
		{
			DetailHandlerRegisterAll();
			Dokument2TreeView();
			// Looks up a handler for the form itself, which is the object the root tree node also
			// wraps.
			RightPaneActivateByObject(this, this);

			this.WindowState = FormWindowState.Maximized;


			TeachersFriend.GradeManager.RepairInfo oRI = new TeachersFriend.GradeManager.RepairInfo();
			m_oGrade.ConsistanceEnsureValid(oRI);
			oRI.ShowIfError();

		}

		/// <summary>
		/// Captures the selected inner object before rebuilding and reselects it afterwards, so a
		/// rebuild after an edit keeps the user's place in the tree.
		/// </summary>
		public void Dokument2TreeView()
		{
			
			object selObj = tvwAdaptor.GetSelectedInnerObject();


			CCtxMenuAdaptor oGradeAda = new CCtxMenuAdaptor();
			oGradeAda.DisplayText = m_oGrade.GetDisplayText();
			oGradeAda.DetailsLinkObject = m_ctlGradeOverview;
			// The root node wraps the form, not the grade. The "Prüfungen" and "Schüler" nodes
			// below wrap m_oGrade, so selecting either of them makes the active selection a Grade.
			oGradeAda.WrappedObject = this;
			oGradeAda.ImageIdx = 13;
			oGradeAda.CtxMenu = ctxGrade;
			
			DynamicUIAdaptor oTestRootAda = new DynamicUIAdaptor();
			oTestRootAda.DisplayText = "Prüfungen";
			oTestRootAda.DetailsLinkObject = m_ctlTestCollection;
			oTestRootAda.WrappedObject = m_oGrade;
			oTestRootAda.ImageIdx = 8;
			oTestRootAda.CtxMenu = ctxGrade;
			oGradeAda.SubItemAdd(oTestRootAda);

			// Schüler in den Baum schreiben
			CCtxMenuAdaptor oPupilRootAda = (CCtxMenuAdaptor)oGradeAda.SubItemAdd("Schüler");
			oPupilRootAda.DetailsLinkObject = m_ctlPupilOverview;
			oPupilRootAda.WrappedObject = m_oGrade;
			oPupilRootAda.ImageIdx = 12;
			oPupilRootAda.CtxMenu = ctxGrade;			


			// The grade is passed as the top TestContainer, and both sub-containers and test items
			// are dumped under the "Prüfungen" node.
			DumpThisContainerToTree(oTestRootAda, m_oGrade, true, true);
			int i=0;
			// Each pupil node wraps a PupilFilteredTestContainer built for that pupil over the
			// whole grade. It gets image 10 when EnteredCompletely is true and 14 otherwise.
			for (i=0; i<m_oGrade.PupilCount; i++)
			{
				Pupil oPup = m_oGrade.PupilGet(i);

				CAdaptorTreeView oAda = new CAdaptorTreeView();
				oAda.DisplayText = oPup.LastName + ", " + oPup.FirstName;
				PupilFilteredTestContainer oCont = new PupilFilteredTestContainer(oPup, m_oGrade);
				oAda.WrappedObject = oCont;
				oAda.ImageIdx = (oCont.EnteredCompletely == true) ? 10 : 14;
				oAda.DetailsLinkObject = m_ctlPupilTestResults;
				oAda.CtxMenu = ctxMenuPupil;
				
				// Adds a filtered copy of the folder structure under the pupil. It holds
				// containers only, without test items.
				DumpThisFilteredSubContainersToTree(oAda, m_oGrade, oPup);
				oAda.Expanded = false;
				oPupilRootAda.SubItemAdd(oAda);
			}

			tvwAdaptor.RootElement = oGradeAda;
			tvwAdaptor.ElementsExpandAll();

			tvwAdaptor.SelectWrappedObject(selObj);

		}

		private bool tvwGen_GenericBeforeLabelEdit(System.Windows.Forms.TreeNode tn, GenericsLib.GenericBase genBase)
		{
			return true;
		}

		private bool tvwGen_GenericAfterLabelEdit(System.Windows.Forms.TreeNode tn, GenericsLib.GenericBase genBase)
		{
			return true;
		}
		
		/// <summary>
		/// The "Neue Prüfung..." item of the grade context menu. It uses the same add path as the
		/// test-collection menu.
		/// </summary>
		public void menuItem1_Click(object sender, System.EventArgs e)
		{
			cmdTestItemPropOrAdd(true);
		}


		private void button1_Click_1(object sender, System.EventArgs e)
		{
			TeachersFriend.GradeManager.UI.wizAddNewTestItem.PropPageCollectionAddNewTestItem oItem
				= new TeachersFriend.GradeManager.UI.wizAddNewTestItem.PropPageCollectionAddNewTestItem(m_oGrade.TestItemGet(0));
			oItem.ShowPropertyPage();

		}



		private void mnuTestItemProperties_Click(object sender, System.EventArgs e)
		{
			cmdTestItemPropOrAdd(false);
		}

		/// <summary>
		/// Rebuilds the tree and sets the dirty flag after the property page closes, whether or not
		/// anything was changed.
		/// </summary>
		private void mnuGradeProperies_Click(object sender, System.EventArgs e)
		{
			TeachersFriend.GradeManager.UI.wizAddNewGrade.PropPageCollectionAddNewGrade oPropGrade
				= new TeachersFriend.GradeManager.UI.wizAddNewGrade.PropPageCollectionAddNewGrade(m_oGrade);
			oPropGrade.ShowPropertyPage();
			Dokument2TreeView();
			DocumentDirty = true;
		}

		public void mnuGradeAddPupil_Click(object sender, System.EventArgs e)
		{
			cmdPupilPropOrAdd(true);
		}

		public void cmdAddFolder(object sender, System.EventArgs e)
		{
			cmdTestCollectionPropertiesOrNew(true);
		}

		private void mnuPupilPupilProperties_Click(object sender, System.EventArgs e)
		{
			cmdPupilPropOrAdd(false);
		}

		/// <summary>
		/// In add mode, a type-selection wizard produces the new item. It goes into the selected
		/// TestContainer, or into the grade when the selection is anything else, such as a
		/// TestItem. In edit mode, the selected TestItem gets its property page.
		/// </summary>
		private void cmdTestItemPropOrAdd(bool bNewTestItem)
		{
			// A wizCanceledException from either dialog ends the command silently, skipping the
			// check, rebuild and dirty flag below.
			try
			{
				TestItem oItem;
				if (bNewTestItem)
				{
					TeachersFriend.GradeManager.UI.wizAddNewTestItem.PropPageCollectionSelectNewTestItemType oSelTypeWiz
						= new TeachersFriend.GradeManager.UI.wizAddNewTestItem.PropPageCollectionSelectNewTestItemType(m_oGrade);
					oSelTypeWiz.ShowWizzard();
					// When the wizard reports WizzardCanceled, nothing is added, but control still
					// falls through to the check, rebuild and dirty flag below.
					if (!oSelTypeWiz.WizzardCanceled)
					{
						oItem = oSelTypeWiz.TestItem;
						if (GetActiveSelection() is TestContainer)
						{
							TestContainer tCon = (TestContainer)GetActiveSelection();
							tCon.TestItemAdd(oItem);
						}
						else
						{
							m_oGrade.TestItemAdd(oItem);
						}
					}
					
				}
				else
				{
					// A null selection casts to null and returns early. Callers reach this path
					// from the test-item menu or after checking that the selection is a TestItem.
					oItem = (TestItem)GetActiveSelection();
					if (oItem == null)
						return;
					// Attaches the item to the current grade before its property page opens.
					oItem.Grade = m_oGrade;
					TeachersFriend.GradeManager.UI.wizAddNewTestItem.PropPageCollectionAddNewTestItem oPropTestItem
						= new TeachersFriend.GradeManager.UI.wizAddNewTestItem.PropPageCollectionAddNewTestItem(oItem);
					oPropTestItem.ShowPropertyPage();
				}
				
				
				TeachersFriend.GradeManager.RepairInfo oRI = new TeachersFriend.GradeManager.RepairInfo();
				m_oGrade.ConsistanceEnsureValid(oRI);
				oRI.ShowIfError();

				Dokument2TreeView();
				DocumentDirty = true;
			
				

			}
			catch (wizCanceledException)
			{
				
			}
		}

		/// <summary>
		/// Does nothing unless the selection is a TestContainer. A new folder is added under that
		/// selection. In edit mode the selection itself is cast to TestFolder. Unlike the test-item
		/// command, this one rebuilds before running the consistency check.
		/// </summary>
		private void cmdTestCollectionPropertiesOrNew(bool bNewCollection)
		{
			if (GetActiveSelection() is TestContainer)
			{
				TestFolder oFolder = null;
				if(bNewCollection)
				{
					TestContainer oCurSel = (TestContainer)GetActiveSelection();
					oFolder = new TestFolder();
					oFolder.Grade = this.Grade;
					TeachersFriend.GradeManager.UI.wizAddNewFolder.PropPageCollectionAddNewFolder frmFolder 
						= new TeachersFriend.GradeManager.UI.wizAddNewFolder.PropPageCollectionAddNewFolder(oFolder);
					frmFolder.ShowWizzard();
					// Cancelling returns before the folder is attached, so the grade stays
					// unchanged and is not marked dirty.
					if (frmFolder.WizzardCanceled)
						return;

					oCurSel.TestContainerAdd(oFolder);
				}
				else
				{
					oFolder = (TestFolder)GetActiveSelection();
					TeachersFriend.GradeManager.UI.wizAddNewFolder.PropPageCollectionAddNewFolder frmFolder 
						= new TeachersFriend.GradeManager.UI.wizAddNewFolder.PropPageCollectionAddNewFolder(oFolder);
					frmFolder.ShowPropertyPage();
				}
				

				Dokument2TreeView();
				DocumentDirty = true;

				
				TeachersFriend.GradeManager.RepairInfo oRI = new TeachersFriend.GradeManager.RepairInfo();
				m_oGrade.ConsistanceEnsureValid(oRI);
				oRI.ShowIfError();
			}
		}

		/// <summary>
		/// In add mode a new Pupil is created. In edit mode the pupil is taken from the selected
		/// PupilFilteredTestContainer. ShowGeneric receives bNewPup, so the same page serves both
		/// adding and editing.
		/// </summary>
		public void cmdPupilPropOrAdd(bool bNewPup)
		{
			try
			{
				Pupil oPup;
				if (bNewPup)
				{
					oPup = new Pupil();
				}
				else
				{
					PupilFilteredTestContainer oCont;
					oCont = (PupilFilteredTestContainer)GetActiveSelection();
					oPup = oCont.Pupil;
					if (oPup == null)
						return;
				}
				TeachersFriend.GradeManager.UI.wizAddNewPupil.PropPageCollectionAddNewPupil oPropPup
					= new TeachersFriend.GradeManager.UI.wizAddNewPupil.PropPageCollectionAddNewPupil(m_oGrade, oPup);

				// Comparing the pupil count before and after the page shows whether pupils were
				// added. For example, with 20 pupils and 3 tests, adding one gives 21 ≠ 20 and 3 >
				// 0, so the notice appears. With no tests, no notice is shown.
				int nOldPupilCount = m_oGrade.PupilCount;
				oPropPup.ShowGeneric(bNewPup);
				if ( (nOldPupilCount != m_oGrade.PupilCount) && (m_oGrade.TestItemDeepCount > 0) )
				{
        	
					frmException dlg = new frmException();
					dlg.ShowDialog_NoDetails(eDlgErrorType.eOK, "Es existieren bereits Prüfungen. \r\nDer/Die neue/neuen Schüler wurde bei diesen Prüfungen als 'Nicht teilgenommen' markiert.");
    
				}					
				

				Dokument2TreeView();
				DocumentDirty = true;
				
				TeachersFriend.GradeManager.RepairInfo oRI = new TeachersFriend.GradeManager.RepairInfo();
				m_oGrade.ConsistanceEnsureValid(oRI);
				oRI.ShowIfError();
			}
			catch (wizCanceledException)
			{
				
			}
		}

		/// <summary>
		/// A click only updates the active selection. The right pane and the command list are
		/// switched by the change event.
		/// </summary>
		private void tvwAdaptor_AdaptorItemClickEvent(GenericsLib.UIAdaptor.CAdaptor selAdapt, Object selObject, bool bRightClick)
		{
			SetActiveSelection(selAdapt.WrappedObject);
		}

		/// <summary>
		/// Shows the detail control linked to ada2Select and selects oAutoSelectThisObject inside
		/// it, then selects the tree node that wraps the same object.
		/// </summary>
		public void TvwShowObject(GenericsLib.UIAdaptor.CAdaptor ada2Select, Object oAutoSelectThisObject)
		{
			ctlDetailBase oDet = RightPaneHandlerFindAndShowLinked(ada2Select);
			if (oDet != null)
				oDet.SelectWrappedObject(oAutoSelectThisObject);

			tvwAdaptor.SelectWrappedObject(ada2Select.WrappedObject);
		}

		public void RightPaneActivateByLinkedHandler(GenericsLib.UIAdaptor.CAdaptor ada2Select, 
			Object oAutoSelectThisObject)
		{
			// ada2Select       .. all you have to pass is .DetailsLinkObject and .WrappedObject
			// oAutoSelectThisObject .. The inner object to select (e.g. if you can handle the type
			// of WrappedObject).

			lblInfo.Visible = false;

			// When no registered control is linked, the info label shows the wrapped object's type
			// name instead of a detail view.
			ctlDetailBase oDet = RightPaneHandlerFindAndShowLinked(ada2Select);
			if (oDet != null)
				oDet.SelectWrappedObject(oAutoSelectThisObject);
			else
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.AppendFormat(@"<Es konnte keine Detailansicht für den Objekttyp '{0}' gefunden werden.>", 
					(ada2Select.WrappedObject).GetType().ToString());
				lblInfo.Text = sb.ToString();
				lblInfo.Visible = true;
			}

		}

		/// <summary>
		/// Builds a throwaway adaptor around o that links to the first handler accepting o. If none
		/// accepts, DetailsLinkObject is null, every control is hidden, and the info label appears.
		/// </summary>
		public void RightPaneActivateByObject(Object o, 
			Object oAutoSelectThisObject)
		{
			ctlDetailBase oHandlerType = RightPaneFindObjectHandler(o);
			CAdaptor oTmpAda = new CAdaptor();
			oTmpAda.WrappedObject	= o;
			oTmpAda.DetailsLinkObject =	oHandlerType;
			RightPaneActivateByLinkedHandler(oTmpAda, 
				oAutoSelectThisObject);
		}

		public void TvwShowObjectByType(Object o, 
			Object oAutoSelectThisObject)
		{
			// Same lookup as RightPaneActivateByObject, but it goes through TvwShowObject, so the
			// tree selection moves as well as the right pane.
			ctlDetailBase oHandlerType = RightPaneFindObjectHandler(o);
			CAdaptor oTmpAda = new CAdaptor();
			oTmpAda.WrappedObject	= o;
			oTmpAda.DetailsLinkObject =	oHandlerType;
			TvwShowObject(oTmpAda, 
				oAutoSelectThisObject);
			tvwAdaptor.SelectWrappedObject(o);
		}

		public void RightPaneActivateByRightPaneType(ctlDetailBase oHandlerType,
			Object o, 
			Object oAutoSelectThisObject)
		{
			// The lookup is made with oHandlerType as the object to match, not with o. The first
			// registered control that accepts the handler control itself becomes the linked
			// handler for o.
			ctlDetailBase contHandler = RightPaneFindObjectHandler(oHandlerType);
			CAdaptor oTmpAda = new CAdaptor();
			oTmpAda.WrappedObject	= o;
			oTmpAda.DetailsLinkObject =	contHandler;
			RightPaneActivateByLinkedHandler(oTmpAda, 
				oAutoSelectThisObject);
		}

		// Down Goes the protected stuff

		protected void DetailHandlerRegisterAll()
		{
			RightPaneHandlerRegisterControl(m_ctlTestIOHandler);
			RightPaneHandlerRegisterControl(m_ctlPupilTestResults);
			RightPaneHandlerRegisterControl(m_ctlTestCollection);
			RightPaneHandlerRegisterControl(m_ctlPupilOverview);
			RightPaneHandlerRegisterControl(m_ctlGradeOverview);

		}

		/// <summary>
		/// Shows at most one control at a time. Every control other than the adaptor's
		/// DetailsLinkObject is hidden. The linked control is first initialised with the wrapped
		/// object, then made visible and asked to refresh its data. Returns null when no registered
		/// control is linked.
		/// </summary>
		protected ctlDetailBase RightPaneHandlerFindAndShowLinked(CAdaptor adaptor2ShowDetailsFor)
		{
			ctlDetailBase oDet2Ret = null;

			foreach(ctlDetailBase oCnt in m_DetailHandlerControls)
			{
				if (oCnt != adaptor2ShowDetailsFor.DetailsLinkObject)
				{
					oCnt.Visible = false;
				}
				else
				{
					oCnt.InitRightPane(adaptor2ShowDetailsFor.WrappedObject);
					oCnt.Visible = true;
					oCnt.Show();
					oCnt.UpdateDataView();
					oDet2Ret = oCnt;
				}
			}

			return oDet2Ret;
		}

		/// <summary>
		/// Hides the info label first so an earlier failure message is cleared. On a miss it sets
		/// the label text and shows it, as well as returning null.
		/// </summary>
		protected ctlDetailBase RightPaneFindObjectHandler(Object o)
		{
			lblInfo.Visible = false;			
			
			// Find a RightPaneHandler which is able to handle this wrapped object
			foreach(ctlDetailBase oCnt in m_DetailHandlerControls)
			{
				if (oCnt.HandlesObjectsOfThisType(o))
				{
					return oCnt;
				}
			}

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendFormat(@"<Es konnte keine Detailansicht für den Objekttyp '{0}' gefunden werden.>", 
				o.GetType().ToString());
			lblInfo.Text = sb.ToString();
			lblInfo.Visible = true;
			return null;
		}

		/// <summary>
		/// Controls start hidden and docked to fill panRight, so making one visible is enough to
		/// give it the whole right pane.
		/// </summary>
		protected void RightPaneHandlerRegisterControl(System.Windows.Forms.Control c)
		{
			m_DetailHandlerControls.Add(c);
			panRight.Controls.Add(c);
			c.Dock = DockStyle.Fill;
			c.Location = new System.Drawing.Point(0, 0);
			c.Name = "DynamicControl";
			c.Size = panRight.Size;
			c.TabIndex = 0;
			c.Visible = false; // start hidden
		}

		/// <summary>
		/// The import wizard changes m_oGrade itself. The tree is rebuilt and the document marked
		/// dirty afterwards, whatever the wizard's outcome.
		/// </summary>
		public void cmdGradeAddPupilMultiple(object sender, System.EventArgs e)
		{
			TeachersFriend.GradeManager.UI.wizAddNewPupilMultiple.PropPageCollectionSelectImportMode frm 
				= new TeachersFriend.GradeManager.UI.wizAddNewPupilMultiple.PropPageCollectionSelectImportMode(m_oGrade, false);
			frm.ShowWizzard();


			Dokument2TreeView();
			DocumentDirty = true;
			
			TeachersFriend.GradeManager.RepairInfo oRI = new TeachersFriend.GradeManager.RepairInfo();
			m_oGrade.ConsistanceEnsureValid(oRI);
			oRI.ShowIfError();
	
		}
		
		/// <summary>
		/// Routes a generic "properties" request by the runtime type of the selection. The checks
		/// are independent ifs, so an object matching several of these types runs each matching
		/// command in turn.
		/// </summary>
		public void cmdGenericPropertyShow()
		{
			Object activeSel = GetActiveSelection();
			if (activeSel is TestItem)
			{
				cmdTestItemPropOrAdd(false);
			}

			if (activeSel is PupilFilteredTestContainer)
			{
				cmdPupilPropOrAdd(false);
			}

			if (activeSel is Grade)
			{
				mnuGradeProperies_Click(null, null);
			}

			if (activeSel is TestFolder)
			{
				cmdTestCollectionPropertiesOrNew(false);
			}
		}

		/// <summary>
		/// Routes a generic "edit" request: a pupil container opens multi-result entry, a single
		/// result opens its input form, and a test item opens its property page.
		/// </summary>
		public void cmdEditActiveTestObjectGeneric()
		{
			Object activeSel = GetActiveSelection();
			if (activeSel is PupilFilteredTestContainer)
			{
				cmdDirektNoteInputMultiple(null, null);
			}

			if (activeSel is TestResult)
			{
				cmdEditActiveTestResultGeneric(null, null);
			}
			if (activeSel is TestItem)
			{
				cmdTestItemPropOrAdd(false);
				
			}

		}

		/// <summary>
		/// Opens the input form that matches the result's concrete type. Any TestResult, including
		/// one of neither concrete type, is then marked dirty and redrawn, whatever the dialog
		/// returned.
		/// </summary>
		private void cmdEditActiveTestResultGeneric(object sender, System.EventArgs e)
		{
			Object activeSel = GetActiveSelection();
			
			if (activeSel is TestResultPointedPositive)
			{
				TestResultPointedPositive oTestResult = (TestResultPointedPositive)activeSel;

				frmNoteInput frm = new frmNoteInput();
				frm.TestResult = oTestResult;
				frm.ShowDialog();
			}

			if (activeSel is TestResultDirectInput)
			{
				TestResultDirectInput oTestResult = (TestResultDirectInput)activeSel;
				frmTestResultInputDirectNote frm = new frmTestResultInputDirectNote();
				frm.TestResult = oTestResult;
				frm.ShowDialog();
			}

			if (activeSel is TestResult)
			{
				DocumentDirty = true;
				Dokument2TreeView();				
			}
		}

		/// <summary>
		/// Edits all of one pupil's results within the container the filtered node stands for. Any
		/// exception is shown in an exception-tree dialog, and the rebuild and dirty flag inside
		/// the try are then skipped.
		/// </summary>
		public void cmdDirektNoteInputMultiple(object sender, System.EventArgs e)
		{
			if (GetActiveSelection() is PupilFilteredTestContainer)
			{
				PupilFilteredTestContainer oPupFilt = (PupilFilteredTestContainer)GetActiveSelection();
				try
				{
					frmTestResultInputIncompleteDirectNote frm = new frmTestResultInputIncompleteDirectNote();
					frm.Init(oPupFilt.Pupil, oPupFilt.TestContainer);
					frm.ShowDialog();
					Dokument2TreeView();
					DocumentDirty = true;
				
				}
				catch(Exception ex)
				{
					GenericsLib.ExceptionHelper.frmCLRExceptionTree frmError = new GenericsLib.ExceptionHelper.frmCLRExceptionTree("Fehler bei der Noteneingabe.", ex);
					frmError.ShowDialog();
					frmError.Dispose();
				}
			}
		}
	
		/// <summary>
		/// The right pane is switched first, then the active selection is set, and finally the
		/// command list is refilled from the node's context menu.
		/// </summary>
		private void tvwAdaptor_AdaptorItemChangeEvent(GenericsLib.UIAdaptor.CAdaptor selAdaptor)
		{
			RightPaneActivateByLinkedHandler(selAdaptor, null);
			SetActiveSelection(selAdaptor.WrappedObject);
			ShowCommandList(selAdaptor);
		}

		/// <summary>
		/// Only CCtxMenuAdaptor nodes carry a context menu. For other adaptors the command list
		/// keeps its previous entries.
		/// </summary>
		public void ShowCommandList(GenericsLib.UIAdaptor.CAdaptor ada)
		{
			if (ada is CCtxMenuAdaptor)
				ShowCommandList((CCtxMenuAdaptor)ada);
		}

		public void ShowCommandList(GenericsLib.UIAdaptor.CCtxMenuAdaptor ada)
		{
			ContextMenu oCM = ada.CtxMenu;
			ctlLinkCmds.FillFromContextMenu(oCM);
		}

		/// <summary>
		/// Supplies the document type description the base document window uses for this form.
		/// </summary>
		protected override DocumentTypeInfoDocBase InitDocTypeInfo()
		{
			return new DocTypeGrade();
		}

		/// <summary>
		/// Handles two separate cases: test items and test containers (NoteProvider), and pupils.
		/// Both ask for Yes/No confirmation, then remove the object, check consistency, rebuild,
		/// mark dirty and clear the active selection.
		/// </summary>
		public override void cmdDeleteCurrentSelection()
		{
			object o = GetActiveSelection();
			if (o is NoteProvider)
			{
				string session = "";
				string caption = "";
				if (o is TestItem)
				{
					session = "Soll die Prüfung '" + o.ToString() + "' und alle zugehörigen Prüfungsergebnisse " +
					          "wirklich endgültig gelöscht werden?";
					caption = "Prüfung löschen";
				}
				if (o is TestContainer)
				{
					session = "Soll die Prüfungskategorie '" + ((TestContainer)o).Titel + "' und alle zugehörigen Prüfungen und " +
						"Prüfungsergebnisse wirklich endgültig gelöscht werden?";
					caption = "Prüfungskategorie löschen";
				}
				DialogResult res = MessageBox.Show(session, 
                    caption,
                    MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Warning);

				if (res == DialogResult.Yes)
				{
					NoteProvider n = (NoteProvider)o;
					// Removal goes through the parent folder, cast to TestContainer, using the
					// remove method that matches the node's kind.
					TestContainer parent = (TestContainer)n.ParentFolder;
					if (n is TestContainer)
						parent.TestContainerRemove((TestContainer)n);
					if (n is TestItem)
						parent.TestItemRemove((TestItem)n);

					TeachersFriend.GradeManager.RepairInfo oRI = new TeachersFriend.GradeManager.RepairInfo();
					m_oGrade.ConsistanceEnsureValid(oRI);
					oRI.ShowIfError();

					Dokument2TreeView();
					DocumentDirty = true;
					SetActiveSelection(null);

				}
			}
			if (o is PupilFilteredTestContainer)
			{
				PupilFilteredTestContainer pcont = (PupilFilteredTestContainer) o;
				string session = "Soll der Schüler '" +pcont.Pupil.ToString() + "' und alle seine Prüfungsergebnisse wirklich endgültig gelöscht werden?";
				DialogResult res = MessageBox.Show(session, 
                               "Schüler löschen",
                               MessageBoxButtons.YesNo, 
                               MessageBoxIcon.Warning);
				if (res == DialogResult.Yes)
				{
					// Removes the pupil from the grade. The filtered container in the selection is
					// only a view, so nothing else is removed.
					m_oGrade.PupilRemove(pcont.Pupil);


					TeachersFriend.GradeManager.RepairInfo oRI = new TeachersFriend.GradeManager.RepairInfo();
					m_oGrade.ConsistanceEnsureValid(oRI);
					oRI.ShowIfError();

					Dokument2TreeView();
					DocumentDirty = true;
					SetActiveSelection(null);

				}
			}
		}

		/// <summary>
		/// Walks the container structure depth-first, wrapping each sub-container in a
		/// PupilFilteredTestContainer for the same pupil. Each child's own subtree is built before
		/// the child is attached to adaParent. Uses image 15 when complete and 16 otherwise.
		/// </summary>
		private void DumpThisFilteredSubContainersToTree(GenericsLib.UIAdaptor.CCtxMenuAdaptor adaParent, 
			TestContainer oContainer2Dump, Pupil pup2Filter)
		{
			foreach(TestContainer cont2Dump in oContainer2Dump.SubContainers)
			{
				DynamicUIAdaptor oSubContAda = new DynamicUIAdaptor();
				oSubContAda.DisplayText = cont2Dump.Titel;
				PupilFilteredTestContainer oFilteredCont = new PupilFilteredTestContainer(pup2Filter, cont2Dump);
				oSubContAda.WrappedObject = oFilteredCont;
				oSubContAda.ImageIdx = (oFilteredCont.EnteredCompletely == true) ? 15 : 16;
				oSubContAda.DetailsLinkObject = m_ctlPupilTestResults;
				oSubContAda.CtxMenu = ctxMenuPupil;
				DumpThisFilteredSubContainersToTree(oSubContAda, cont2Dump, pup2Filter);		

				adaParent.SubItemAdd(oSubContAda);
			}

		}

		/// <summary>
		/// Sub-containers are added before test items at each level. For example, a grade with
		/// folder "A" holding test T1, plus a grade-level test T2, gives Prüfungen → A → T1, then
		/// T2. The flags are passed unchanged into the recursion.
		/// </summary>
		public void DumpThisContainerToTree(GenericsLib.UIAdaptor.CCtxMenuAdaptor adaParent, TestContainer oContainer2Dump,
			bool bDumpSubContainers, bool bDumpTestItems)
		{
			if (bDumpSubContainers)
			{
				foreach(TestContainer cont2Dump in oContainer2Dump.SubContainers)
				{
					DynamicUIAdaptor oSubContAda = new DynamicUIAdaptor();
					oSubContAda.DisplayText = cont2Dump.Titel;
					oSubContAda.WrappedObject = cont2Dump;
					oSubContAda.ImageIdx = (cont2Dump.EnteredCompletely == true) ? 15 : 16;
					oSubContAda.DetailsLinkObject = m_ctlTestCollection;
					oSubContAda.CtxMenu = ctxTestCollection;
					DumpThisContainerToTree(oSubContAda, cont2Dump, bDumpSubContainers, bDumpTestItems);		

					adaParent.SubItemAdd(oSubContAda);
				}
			}

			if (bDumpTestItems)
			{
				foreach(TestItem itm2Dump in oContainer2Dump.TestItems)
				{
					CCtxMenuAdaptor oItemAda 
						= (CCtxMenuAdaptor)adaParent.SubItemAdd(itm2Dump.TestTitel);

					oItemAda.WrappedObject = itm2Dump;

					// The test item's image shows its entry state: 6 when EnteredCompletely is
					// true, 9 otherwise.
					if (itm2Dump.EnteredCompletely)
					{
						oItemAda.ImageIdx = 6;
					}
					else
					{
						oItemAda.ImageIdx = 9;
					}

					oItemAda.DetailsLinkObject = m_ctlTestIOHandler;

					oItemAda.CtxMenu = ctxMenuTestItem;
		
				}

			}

		}

		private void mnuTestCollectionProperties_Click(object sender, System.EventArgs e)
		{
			cmdTestCollectionPropertiesOrNew(false);
		}

		private void mnuTestCollectionAddTest_Click(object sender, System.EventArgs e)
		{
			cmdTestItemPropOrAdd(true);
		}

		private void mnuTestCollectionAddTestCollection_Click(object sender, System.EventArgs e)
		{
			cmdTestCollectionPropertiesOrNew(true);
		}

		private void tvwAdaptor_Load(object sender, System.EventArgs e)
		{
		
		}

		private void mnuTestCollectionMove_Click(object sender, System.EventArgs e)
		{
			MoveSelectedNoteProvider();
		}

		private void mnuTestItemMove_Click(object sender, System.EventArgs e)
		{
			MoveSelectedNoteProvider();
		}

		/// <summary>
		/// Both move menu items land here. Selections that are not a NoteProvider are ignored.
		/// </summary>
		private void MoveSelectedNoteProvider()
		{
			if (GetActiveSelection() is NoteProvider)
			{
				cmdMoveNoteProvider((NoteProvider)GetActiveSelection());
			}
		}

		/// <summary>
		/// Passes a container being moved to the selection dialog as testCont2Ignore; for a test
		/// item that argument is null. After OK, the object is detached from its current
		/// ParentFolder and then added to the chosen target. Any exception is reported as fatal.
		/// </summary>
		public void cmdMoveNoteProvider(NoteProvider np2Move)
		{
			try
			{
				frmSelectTestContainer oFrm = new frmSelectTestContainer();
				TestContainer testCont2Ignore = null;
				if (np2Move is TestContainer)
				testCont2Ignore = (TestContainer)np2Move;
				oFrm.Init(m_oGrade, testCont2Ignore);
				if (oFrm.ShowDialog() == DialogResult.OK)
				{
					TestContainer selCont = oFrm.TargetTestContainer;
			
					if (np2Move is TestContainer)
					{
						TestContainer oCont = (TestContainer)np2Move;
						oCont.ParentFolder.TestContainerRemove(oCont);
						selCont.TestContainerAdd(oCont);
					}
			
					if (np2Move is TestItem)
					{
						TestItem oItem = (TestItem)np2Move;
						oItem.ParentFolder.TestItemRemove(oItem);
						selCont.TestItemAdd(oItem);
					}
			
					TeachersFriend.GradeManager.RepairInfo oRI = new TeachersFriend.GradeManager.RepairInfo();
					m_oGrade.ConsistanceEnsureValid(oRI);
					oRI.ShowIfError();
			
					Dokument2TreeView();
					DocumentDirty = true;

				}
			}
			catch(Exception ex)
			{
				frmCLRExceptionTree frm = new frmCLRExceptionTree("Unerwarteter Fehler beim Verschieben", ex);
				frm.ShowDialog_Details(eDlgErrorType.eFatal, "Unerwarteteter Fehler beim Verschieben");
			}
		}

		/// <summary>
		/// All three delete menu items call the same method, which branches on the type of the
		/// current selection.
		/// </summary>
		private void mnuTestItemDelete_Click(object sender, System.EventArgs e)
		{
			cmdDeleteCurrentSelection();
		}

		private void mnuTestCollectionDelete_Click(object sender, System.EventArgs e)
		{
			cmdDeleteCurrentSelection();
		}

		private void mnuPupilPupilDelete_Click(object sender, System.EventArgs e)
		{
			cmdDeleteCurrentSelection();
		}

		private void tvwAdaptor_Load_1(object sender, System.EventArgs e)
		{
		
		}
	}
}
