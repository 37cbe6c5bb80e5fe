/*
 * Main MDI window that opens, creates and saves grade and word card documents as child windows,
 * and adds license files to a license pool. Every file load goes through cmdGenericLoadFile,
 * whether it comes from the open dialog, the command line, the startup wizard or the recent file
 * list. A successful load or save-as adds the file to the recent list, and a failed one removes
 * it. Child document windows raise a state event wired to UpdateUIState, which refreshes the menu
 * and rechecks the license pool, closing the window if that check fails. Startup work runs when
 * the splash screen closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Schema;
using System.IO;
using System.Text;

using GenericsLib;
using GenericsLib.Bases;
using GenericsLib.Doc;
using GenericsLib.Func;

using GenericsLib.ExceptionHelper;

using TeachersFriend.Controls;
using TeachersFriend.GradeManager.UI;
using TeachersFriend.WCardManager.UI;
using TeachersFriend.LicProxy;
using TeachersFriend.Controls.wizStartup;

namespace TeachersFriend
{
	/// <summary>
	/// Zusammenfassung für frmFrame.
	/// </summary>
	public class frmFrame : TeachersFriend.frmDialogBase 
	{
		private System.Windows.Forms.ImageList imgList;
		private System.Windows.Forms.OpenFileDialog dlgFileOpen;
		private System.Windows.Forms.SaveFileDialog dlgFileSave;
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Timer timStartup;
		private System.Windows.Forms.StatusBarPanel stbPanelState;
		private System.Windows.Forms.StatusBar statusBar1;
	
		/// <summary>
		/// Recent file list shared by all commands. Loads and save-as add to it, failed loads or
		/// saves remove from it, and it is saved right after each change. Its load event routes
		/// back into cmdGenericLoadFile.
		/// </summary>
		private GenericsLib.Func.RecentFileList m_RecentFiles = new RecentFileList();
		public RecentFileList RecentFiles {
			get 	{return m_RecentFiles;}
		}

		/// <summary>
		/// Holds the most recently created grade manager window. Each new or loaded grade replaces
		/// this reference, while earlier windows stay open as MDI children.
		/// </summary>
		private frmGradeMan frmGM;

		protected TeachersFriend.Controls.UIMainMenu m_oMainMenu;

		/// <summary>
		/// Type descriptors supply the dialog filter strings and decide, by file name, which loader
		/// handles a file.
		/// </summary>
		private DocumentTypeInfoDocBase m_DocTypeGrade    = new DocTypeGrade();
		private DocumentTypeInfoDocBase m_DocTypeWCard    = new DocTypeWCard();
		private DocumentTypeInfo		m_DocTypeTMLicense = new LicProxy.DocTypeTMLicense();

		// Represents the license pool!
		private TeachersFriend.LicProxy.TMLicProxy	m_oLicPool = null;
				
		public frmFrame()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Called after every load and save and whenever a child document reports a state change.
		/// It uses m_oMainMenu and m_oLicPool, so it only works after frmFrame_Load has created
		/// them.
		/// </summary>
		public void UpdateUIState() {
			
			// Update the States of our Mainmenu.
			this.m_oMainMenu.UpdateUIStates();

			// Update the for commands to show.
			bool bClose = true;
			// A false result from the license check closes the frame; the initial true value of
			// bClose is always overwritten here.
			bClose = this.m_oLicPool.ValidateAndShowNagScreenAfterTime();
			if (!bClose)
			{
				this.Close();
			}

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
			base.Dispose( disposing );
		}


		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmFrame));
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.dlgFileOpen = new System.Windows.Forms.OpenFileDialog();
			this.dlgFileSave = new System.Windows.Forms.SaveFileDialog();
			this.timStartup = new System.Windows.Forms.Timer(this.components);
			this.stbPanelState = new System.Windows.Forms.StatusBarPanel();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			((System.ComponentModel.ISupportInitialize)(this.stbPanelState)).BeginInit();
			this.SuspendLayout();
			// 
			// imgList
			// 
			this.imgList.ImageSize = new System.Drawing.Size(16, 16);
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// timStartup
			// 
			this.timStartup.Interval = 1;
			this.timStartup.Tick += new System.EventHandler(this.timStartup_Tick);
			// 
			// stbPanelState
			// 
			this.stbPanelState.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.stbPanelState.Icon = ((System.Drawing.Icon)(resources.GetObject("stbPanelState.Icon")));
			this.stbPanelState.Text = "Status";
			this.stbPanelState.Width = 67;
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 517);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.stbPanelState});
			this.statusBar1.Size = new System.Drawing.Size(782, 16);
			this.statusBar1.TabIndex = 1;
			this.statusBar1.Text = "Fertig.";
			this.statusBar1.PanelClick += new System.Windows.Forms.StatusBarPanelClickEventHandler(this.statusBar1_PanelClick);
			// 
			// frmFrame
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(782, 533);
			this.Controls.Add(this.statusBar1);
			this.IsMdiContainer = true;
			this.MinimumSize = new System.Drawing.Size(790, 560);
			this.Name = "frmFrame";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TeachersMate - Der Helfer für den Lehrer";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmFrame_Closing);
			this.Load += new System.EventHandler(this.frmFrame_Load);
			this.Activated += new System.EventHandler(this.frmFrame_Activated);
			((System.ComponentModel.ISupportInitialize)(this.stbPanelState)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region Befehle
		/// <summary>
		/// Befehlsbehandlung - Generische Funktion für Datei Öffnen.
		/// </summary>
		/// <param name="sender">Der Eventsender</param>
		/// <param name="e">Die Eventargumente</param>
		public void cmdShowDialogAndLoadFile(object sender, System.EventArgs e) {

			try {

				dlgFileOpen.InitialDirectory = Application.StartupPath; 

				System.Text.StringBuilder sb = new StringBuilder();

				// Joins every extension pattern with semicolons, in word card, grade, license
				// order. The first filter entry uses this combined list so all known files show at
				// once.
				string sExtension = "";
				sExtension += m_DocTypeWCard.GetFileDialogExtensionListString();
				sExtension += ";";
				sExtension += m_DocTypeGrade.GetFileDialogExtensionListString();
				sExtension += ";";
				sExtension += m_DocTypeTMLicense.GetFileDialogExtensionListString();

				// A filter is description|pattern pairs separated by '|'. The combined entry comes
				// first and is therefore preselected, followed by each type's own entry in grade,
				// word card, license order.
				sb.AppendFormat("TeachersMate-Dateien ({0})|{0}", sExtension);
				sb.AppendFormat("|{0}", m_DocTypeGrade.GetFileDialogFilterString());
				sb.AppendFormat("|{0}", m_DocTypeWCard.GetFileDialogFilterString());
				sb.AppendFormat("|{0}", m_DocTypeTMLicense.GetFileDialogFilterString());

				dlgFileOpen.Filter = sb.ToString();

				if (dlgFileOpen.ShowDialog() == DialogResult.OK)
					// Load the specified File!
					cmdGenericLoadFile(dlgFileOpen.FileName);
				
			
			}
			catch(Exception ex) {
				// Errors from building the filter, from the dialog, or from the load path that are
				// not caught further down are shown here as a fatal message without details.
				frmCLRExceptionTree frm = new frmCLRExceptionTree("Fehler", ex);
				frm.ShowDialog_NoDetails(GenericsLib.ExceptionHelper.eDlgErrorType.eFatal, "Die Datei konnte nicht geöffnet werden.");
			}


		}

		/// <summary>
		/// The three type checks are independent, so a name matching more than one type is handed
		/// to each matching handler. License files go to the pool instead of opening a window.
		/// </summary>
		private void cmdGenericLoadFile(string sFileName) {

			bool bFileKnown = false;

			if (m_DocTypeGrade.IsFileOfThisType(sFileName)) {
				cmdGradeLoad(sFileName);
				bFileKnown = true;
			}

			if (m_DocTypeWCard.IsFileOfThisType(sFileName)) {
				cmdLoadWordCardFile(sFileName);
				bFileKnown = true;
			}
			
			if (m_DocTypeTMLicense.IsFileOfThisType(sFileName)) {
				m_oLicPool.AddLicFile(sFileName);
				bFileKnown = true;
			}	
					

			// Was that type file known?
			if (!bFileKnown) {
				// Only a name that matches no type reaches this message; UpdateUIState below runs
				// whether or not the file was known.
				frmException frmE = new frmException();
				frmE.ShowDialog_NoDetails( eDlgErrorType.eFatal,
					"Die Datei konnte nicht geöffnet werden.\r\nDer Typ ist unbekannt.\r\n" + sFileName
					);
			}

			// Update UI States!
			this.UpdateUIState();

		}

			
		/// <summary>
		/// The window subscribes to state updates before DocumentLoad, so any state change raised
		/// while loading already reaches UpdateUIState. The file enters the recent list only after
		/// the window has loaded and shown. A failure removes the file from the list and saves it.
		/// </summary>
		protected void cmdLoadWordCardFile(string sFileName) {
			try {

				frmWCardManager frm = new frmWCardManager(this);
				frm.DoDocumentStateUpdatedEvent += new TeachersFriend.DocumentStateUpdated_EventHandler(UpdateUIState);
				frm.DocumentLoad(sFileName);
				frm.MdiParent = this;
				frm.Show();

				// Save recent workspace.
				m_RecentFiles.AddFile(sFileName);
				m_RecentFiles.Save();

			}	
			catch(Exception e) {
				frmCLRExceptionTree CLRE = new frmCLRExceptionTree("Beim Laden der Datei trat ein Fehler auf.", e);
				CLRE.ShowDialog();
				m_RecentFiles.RemoveFile(sFileName);
				m_RecentFiles.Save();
			}

		}

		/// <summary>
		/// This function handles saving of documents in general.
		/// </summary>
		public void cmdGenericSave(object sender, System.EventArgs e) {
			// The type check skips MDI children that are not documents, and also the case with no
			// active child, where ActiveMdiChild is null.
			if (this.ActiveMdiChild is TeachersFriend.frmDocBase) {
				TeachersFriend.frmDocBase frm  = (TeachersFriend.frmDocBase)this.ActiveMdiChild;
				cmdGenericSaveAndShowDialog(frm);
			}
		}

		/// <summary>
		/// This functions takes the Doc as arguement 
		/// and if it is not yet saved shows the save dialog 
		/// in order to get the corresponding workspace file.
		/// </summary>
		/// <param name="Doc2Save">The Document to save.</param>
		public void cmdGenericSaveAndShowDialog(frmDocBase Doc2Save) {

			// Is this Document disk based?
			if (!Doc2Save.DocumentOnDisk)
				GenericSaveAs(Doc2Save);
			else
				Doc2Save.DocumentSave();

			// Runs even when the save-as dialog was cancelled, so the menu reflects whatever state
			// the document now reports.
			this.UpdateUIState();
		}
		
		/// <summary>
		/// Befehlsbehandlung für die Beenden-Funktion.
		/// </summary>
		/// <param name="sender">Der Eventsender</param>
		/// <param name="e">Die Eventargumente</param>
		public void cmdClose(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Saves the Active MDI Child Window to a user defined filename.
		/// </summary>
		public void cmdGenericSaveAs(object sender, System.EventArgs e) {
			if (this.ActiveMdiChild is TeachersFriend.frmDocBase) {
				TeachersFriend.frmDocBase frm  = (TeachersFriend.frmDocBase)this.ActiveMdiChild;
				GenericSaveAs(frm);
			}
		}

		/// <summary>
		/// Filter and default extension come from the document's own type, so only that type can be
		/// chosen. AddExtension appends DefaultExt when the user types a name without one.
		/// </summary>
		private void GenericSaveAs(TeachersFriend.frmDocBase Doc2Save) {
			try {
				dlgFileSave.InitialDirectory = Application.StartupPath; 
				dlgFileSave.Filter = Doc2Save.DocumentTypeInfo.GetFileDialogFilterString();
				dlgFileSave.AddExtension = true;
				dlgFileSave.CheckPathExists = true;
				dlgFileSave.DefaultExt = Doc2Save.DocumentTypeInfo.DefaultExtension;
				dlgFileSave.OverwritePrompt = true;
				dlgFileSave.ValidateNames = true;
				// Cancel or an empty name returns before saving and leaves the recent list
				// untouched.
				if (dlgFileSave.ShowDialog() != DialogResult.OK)
					return;

				if (dlgFileSave.FileName == "")
					return;

				Doc2Save.DocumentSaveAs(dlgFileSave.FileName);

				m_RecentFiles.AddFile(dlgFileSave.FileName);
				m_RecentFiles.Save();
			}
			catch(Exception e) {
				frmCLRExceptionTree frmT = new frmCLRExceptionTree("Fehler beim Speichern aufgetreten", e);
				frmT.ShowDialog();
				// On a failed save the chosen name is taken off the recent list, even if it was
				// there from an earlier successful load.
				m_RecentFiles.RemoveFile(this.dlgFileSave.FileName);
				m_RecentFiles.Save();
			}
		}
		#endregion
		
		public TeachersFriend.Controls.UIMainMenu MainMenu {
			get { return m_oMainMenu; }
		}

		/// <summary>
		/// Befehlsbehandlung - Neue Klasse über den Assistenten anlegen.
		/// </summary>
		/// <param name="sender">Der Eventsender</param>
		/// <param name="e">Die Eventargumente</param>
		public void cmdNewGrade(object sender, System.EventArgs e)
		{
			// The wizard runs modally. Only a finished wizard creates a grade manager around the
			// grade it built, wired to UpdateUIState like loaded documents.
			TeachersFriend.GradeManager.UI.wizAddNewGrade.PropPageCollectionAddNewGrade PgCollNewG = new GradeManager.UI.wizAddNewGrade.PropPageCollectionAddNewGrade();

			PgCollNewG.ShowWizzard();

			if (!PgCollNewG.WizzardCanceled) {
				frmGM = new frmGradeMan(this, PgCollNewG.Grade);
				frmGM.DoDocumentStateUpdatedEvent += new TeachersFriend.DocumentStateUpdated_EventHandler(this.UpdateUIState);
				frmGM.MdiParent = this;
				frmGM.Show();			
			}
		}

		public void cmdNewWordCard(object sender, System.EventArgs e)
		{
			// Same flow as cmdNewGrade, building a word card manager from the folder the wizard
			// produced.
			TeachersFriend.WCardManager.UI.wizAddWCardFolder.PropPageCollectionAddWCardFolder PgCollWCard = new TeachersFriend.WCardManager.UI.wizAddWCardFolder.PropPageCollectionAddWCardFolder();

			PgCollWCard.ShowWizzard();

			if (!PgCollWCard.WizzardCanceled) {
				frmWCardManager frm= new frmWCardManager(this, PgCollWCard.WCardFolder);
				frm.DoDocumentStateUpdatedEvent += new TeachersFriend.DocumentStateUpdated_EventHandler(this.UpdateUIState);
				frm.MdiParent = this;
				frm.Show();
			}
		}

		/// <summary>
		/// Load a Grade!
		/// </summary>
		/// <param name="sFileName">Der Dateiname.</param>
		private void cmdGradeLoad(string sFileName)
		{
			try {
				// Same order as cmdLoadWordCardFile: subscribe, load, attach, show, then record in
				// the recent list. A load failure removes the name instead.
				frmGM = new frmGradeMan( this );
				frmGM.DoDocumentStateUpdatedEvent += new TeachersFriend.DocumentStateUpdated_EventHandler(this.UpdateUIState);
				frmGM.DocumentLoad( sFileName );
				frmGM.MdiParent = this;
				frmGM.Show();

				// Save recent workspace.
				m_RecentFiles.AddFile(sFileName);
				m_RecentFiles.Save();

			}	
			catch( Exception ex ) {
				frmCLRExceptionTree CLRE = new frmCLRExceptionTree("Beim Laden der Datei trat ein Fehler auf.", ex);
				CLRE.ShowDialog();
				m_RecentFiles.RemoveFile(sFileName);
				m_RecentFiles.Save();
			}
		}	


		/// <summary>
		/// Befehlsbehandlung - TESTING ONLY.
		/// </summary>
		/// <param name="sender">Der Eventsender.</param>
		/// <param name="e">Die Eventargumente.</param>
		public void cmdDoTest(object sender, System.EventArgs e) {
			TeachersFriend.Form1 f1 = new TeachersFriend.Form1();
			f1.MdiParent = this;
			f1.Show();
		}
		
		private void frmFrame_Load(object sender, System.EventArgs e) {

			// The license pool must exist before UpdateUIState below and before any file load,
			// since both use it.
			this.m_oLicPool = new TeachersFriend.LicProxy.TMLicProxy();

			frmSplash frm = new frmSplash();
			frm.TopLevel = true;
			frm.TopMost = true;
			// The splash's Closed event is wired to timStartup_Tick, so the startup sequence runs
			// once the splash is closed.
			frm.Closed += new EventHandler(this.timStartup_Tick);
			frm.Show();

			// Now, create the Main Menu!
			this.m_oMainMenu = new TeachersFriend.Controls.UIMainMenu(this);
			this.m_oMainMenu.Form = this;
			
			// Subscribe for Recent File events
			m_RecentFiles.DoLoadRecentFileEvent += new LoadRecentFileEventHandler(cmdGenericLoadFile);

			// Update UI for the first time!
			UpdateUIState();

			// Keeps the timer off, so the startup sequence is driven by the splash's Closed event.
			timStartup.Enabled = false;
		}

		private void frmFrame_Activated(object sender, System.EventArgs e)
		{

		}

		private void timStartup_Tick(object sender, System.EventArgs e)
		{
			// Disabling the timer first keeps the startup sequence from running again on a later
			// tick.
			timStartup.Enabled = false;

			try  {				

				// Check Exipration Date!
				if (!m_oLicPool.ValidateShowNagScreen())
				{
					// A failed license check closes the frame before any file opens or any wizard
					// shows.
					this.Close();
					return;
				}

				// Get our CommandLine - to be able to open files!
				// The first argument, the program itself, is skipped. Each later argument is a
				// file name, which may contain spaces.
				string[] sAr = Environment.GetCommandLineArgs();

				// With one or more file arguments, each is loaded in order and the startup wizard
				// is skipped. For example, arguments "a b.x" and c.y load 'a b.x' then 'c.y', with
				// any surrounding quotes trimmed.
				if (sAr.Length > 1) {
					for (int n = 1; n < sAr.Length; n++) {
						string sFileName = sAr[n].Trim(new Char[] {'"'});

						cmdGenericLoadFile( sFileName );
					}
				}
				else {
					// General Statup functiions...	
					// We have to give a StartUpWizzard!
					// Should be done always !!!
					ShowStartupWizzard();
				}

				// At the end, last thing, Tip of day...

				GenericsLib.UI.Forms.TipOfTheDay.frmTipOfTheDay frmT = new GenericsLib.UI.Forms.TipOfTheDay.frmTipOfTheDay();
				// The tip dialog shows after either branch, but a wizCanceledException from the
				// wizard path skips it.
				frmT.ShowDialog();

				}
				
			catch(wizCanceledException) {
			
				}
			catch(Exception ex) {
				// Any other startup error is shown as fatal together with the full command line,
				// so the failing argument can be seen.
				frmCLRExceptionTree frm = new frmCLRExceptionTree("Fehler", ex);
				frm.ShowDialog_NoDetails(GenericsLib.ExceptionHelper.eDlgErrorType.eFatal, "Fehler beim Programmstart\r\n" + Environment.CommandLine);
				
			}

		}

	/// <summary>
	/// Sends the user's startup choice to the same command handlers the menu uses. It passes null
	/// sender and args because those handlers do not read them. A cancelled wizard, whether by flag
	/// or by wizCanceledException, does nothing.
	/// </summary>
	private void ShowStartupWizzard() {
		try {
				PropPageCollectionWizStartup wiz = new PropPageCollectionWizStartup(m_RecentFiles);
				wiz.ShowWizzard();

				if (!wiz.WizzardCanceled)
					switch (wiz.eDoWhat) {
						case eStartupEnum.eNewGrade:
							cmdNewGrade(null, null);
							break;

						case eStartupEnum.eNewWCard:
							cmdNewWordCard(null, null);
							break;

						case eStartupEnum.eLoadFile:
							cmdGenericLoadFile( wiz.FileName );
							break;

						case eStartupEnum.eShowFileOpenDlg:
							cmdShowDialogAndLoadFile(null, null);
							break;

					}
		}
		catch(wizCanceledException) {
			
		}
	}


		private void frmFrame_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void statusBar1_PanelClick(object sender, System.Windows.Forms.StatusBarPanelClickEventArgs e)
		{
		}

	}
}
