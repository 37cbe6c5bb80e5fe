/*
 * A Windows Forms dialog that lists the licenses in a LicPool, shows the details of the selected
 * one, and lets the user import, export or remove licenses. On load the pool is read, and
 * UpdateUIData rebuilds the list, the usage hint, the button states and the detail text; every
 * change to the pool goes back through that method. Each list item stores its license in Tag,
 * which GetSelectedLic reads back. The pool is written back only in btnClose_Click.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GenericsLib.UI;

using VellaZa.Lic;

namespace VellaZa.LicManager
{
    /// <summary>
    /// License manager dialog.
    /// </summary>
    public class frmLicenseManager : System.Windows.Forms.Form
    {
	    protected System.Windows.Forms.ListView lvwLices;
	    private System.Windows.Forms.ColumnHeader columnHeader1;
	    private System.Windows.Forms.ColumnHeader columnHeader2;
	    private System.Windows.Forms.ColumnHeader columnHeader3;
	    private System.Windows.Forms.ColumnHeader columnHeader4;
	    private System.Windows.Forms.ColumnHeader columnHeader5;
	    private System.Windows.Forms.ImageList img;
	    private System.Windows.Forms.Button btnImport;
	    private System.Windows.Forms.Button btnLicRemove;
	    private System.Windows.Forms.ColumnHeader columnHeader6;
	    private System.Windows.Forms.Button btnExport;
	    private System.Windows.Forms.Label label1;
	    private System.Windows.Forms.GroupBox groupBox1;
	    private System.Windows.Forms.Button btnClose;
	    private System.Windows.Forms.TextBox txtDetails;
	    private System.Windows.Forms.Label label2;
	    private System.Windows.Forms.OpenFileDialog dlgFileOpen;

	    private System.Windows.Forms.SaveFileDialog dlgFileSave;

	    private GenericsLib.UI.ctlInfoHintText ctlAnyValid;

	    /// <summary>
	    /// Required designer variable.
	    /// </summary>
	    private System.ComponentModel.IContainer components = null;
	    /// <summary>
	    /// The pool the dialog shows and edits; an import replaces it wholesale.
	    /// </summary>
	    protected VellaZa.Lic.LicPool m_oLicPool =new VellaZa.Lic.LicPool();


	    public frmLicenseManager()
	    {
		    //
		    // Required for Windows Form Designer support
		    //
		    InitializeComponent();
	    }

	    /// <summary>
	    /// Clean up any resources being used.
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

	    #region Windows Form Designer generated code
	    /// <summary>
	    /// Required method for Designer support - do not modify
	    /// the contents of this method with the code editor.
	    /// </summary>
	    private void InitializeComponent()
	    {
		    this.components = new System.ComponentModel.Container();
		    System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmLicenseManager));
		    this.lvwLices = new System.Windows.Forms.ListView();
		    this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
		    this.img = new System.Windows.Forms.ImageList(this.components);
		    this.btnImport = new System.Windows.Forms.Button();
		    this.btnExport = new System.Windows.Forms.Button();
		    this.btnLicRemove = new System.Windows.Forms.Button();
		    this.label1 = new System.Windows.Forms.Label();
		    this.groupBox1 = new System.Windows.Forms.GroupBox();
		    this.btnClose = new System.Windows.Forms.Button();
		    this.txtDetails = new System.Windows.Forms.TextBox();
		    this.label2 = new System.Windows.Forms.Label();
		    this.dlgFileOpen = new System.Windows.Forms.OpenFileDialog();
		    this.dlgFileSave = new System.Windows.Forms.SaveFileDialog();
		    this.ctlAnyValid = new GenericsLib.UI.ctlInfoHintText();
		    this.SuspendLayout();
		    // 
		    // lvwLices
		    // 
		    this.lvwLices.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
		    this.lvwLices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
															       this.columnHeader1,
															       this.columnHeader2,
															       this.columnHeader3,
															       this.columnHeader4,
															       this.columnHeader5,
															       this.columnHeader6});
		    this.lvwLices.FullRowSelect = true;
		    this.lvwLices.GridLines = true;
		    this.lvwLices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		    this.lvwLices.HideSelection = false;
		    this.lvwLices.LargeImageList = this.img;
		    this.lvwLices.Location = new System.Drawing.Point(16, 32);
		    this.lvwLices.MultiSelect = false;
		    this.lvwLices.Name = "lvwLices";
		    this.lvwLices.Size = new System.Drawing.Size(544, 104);
		    this.lvwLices.SmallImageList = this.img;
		    this.lvwLices.TabIndex = 0;
		    this.lvwLices.View = System.Windows.Forms.View.Details;
		    this.lvwLices.SelectedIndexChanged += new System.EventHandler(this.lvwLices_SelectedIndexChanged);
		    // 
		    // columnHeader1
		    // 
		    this.columnHeader1.Text = "Lizenz";
		    this.columnHeader1.Width = 180;
		    // 
		    // columnHeader2
		    // 
		    this.columnHeader2.Text = "Installiert";
		    this.columnHeader2.Width = 98;
		    // 
		    // columnHeader3
		    // 
		    this.columnHeader3.Text = "gültig ab";
		    this.columnHeader3.Width = 154;
		    // 
		    // columnHeader4
		    // 
		    this.columnHeader4.Text = "gültig bis";
		    this.columnHeader4.Width = 41;
		    // 
		    // columnHeader5
		    // 
		    this.columnHeader5.Text = "Gültig";
		    this.columnHeader5.Width = 69;
		    // 
		    // columnHeader6
		    // 
		    this.columnHeader6.Width = 68;
		    // 
		    // img
		    // 
		    this.img.ImageSize = new System.Drawing.Size(26, 13);
		    this.img.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img.ImageStream")));
		    this.img.TransparentColor = System.Drawing.Color.Transparent;
		    // 
		    // btnImport
		    // 
		    this.btnImport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		    this.btnImport.Location = new System.Drawing.Point(568, 32);
		    this.btnImport.Name = "btnImport";
		    this.btnImport.Size = new System.Drawing.Size(136, 24);
		    this.btnImport.TabIndex = 1;
		    this.btnImport.Text = "Lizenzen importieren...";
		    this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
		    // 
		    // btnExport
		    // 
		    this.btnExport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		    this.btnExport.Location = new System.Drawing.Point(568, 64);
		    this.btnExport.Name = "btnExport";
		    this.btnExport.Size = new System.Drawing.Size(136, 24);
		    this.btnExport.TabIndex = 2;
		    this.btnExport.Text = "Lizenzen exportieren...";
		    this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
		    // 
		    // btnLicRemove
		    // 
		    this.btnLicRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		    this.btnLicRemove.Enabled = false;
		    this.btnLicRemove.Location = new System.Drawing.Point(568, 112);
		    this.btnLicRemove.Name = "btnLicRemove";
		    this.btnLicRemove.Size = new System.Drawing.Size(136, 24);
		    this.btnLicRemove.TabIndex = 3;
		    this.btnLicRemove.Text = "Lizenz entfernen";
		    this.btnLicRemove.Click += new System.EventHandler(this.btnLicRemove_Click);
		    // 
		    // label1
		    // 
		    this.label1.Location = new System.Drawing.Point(16, 8);
		    this.label1.Name = "label1";
		    this.label1.Size = new System.Drawing.Size(264, 16);
		    this.label1.TabIndex = 4;
		    this.label1.Text = "Derzeit auf diesem System verfügbare Lizenzen:";
		    // 
		    // groupBox1
		    // 
		    this.groupBox1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right;
		    this.groupBox1.Location = new System.Drawing.Point(8, 303);
		    this.groupBox1.Name = "groupBox1";
		    this.groupBox1.Size = new System.Drawing.Size(688, 8);
		    this.groupBox1.TabIndex = 5;
		    this.groupBox1.TabStop = false;
		    this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
		    // 
		    // btnClose
		    // 
		    this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		    this.btnClose.Location = new System.Drawing.Point(616, 319);
		    this.btnClose.Name = "btnClose";
		    this.btnClose.Size = new System.Drawing.Size(88, 24);
		    this.btnClose.TabIndex = 6;
		    this.btnClose.Text = "Schliessen";
		    this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
		    // 
		    // txtDetails
		    // 
		    this.txtDetails.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
		    this.txtDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.txtDetails.Location = new System.Drawing.Point(16, 160);
		    this.txtDetails.Multiline = true;
		    this.txtDetails.Name = "txtDetails";
		    this.txtDetails.ReadOnly = true;
		    this.txtDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		    this.txtDetails.Size = new System.Drawing.Size(544, 104);
		    this.txtDetails.TabIndex = 7;
		    this.txtDetails.Text = "";
		    // 
		    // label2
		    // 
		    this.label2.Location = new System.Drawing.Point(16, 144);
		    this.label2.Name = "label2";
		    this.label2.Size = new System.Drawing.Size(264, 16);
		    this.label2.TabIndex = 8;
		    this.label2.Text = "Details:";
		    // 
		    // ctlAnyValid
		    // 
		    this.ctlAnyValid.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		    this.ctlAnyValid.InfoHint = "xxx";
		    this.ctlAnyValid.Location = new System.Drawing.Point(16, 272);
		    this.ctlAnyValid.Name = "ctlAnyValid";
		    this.ctlAnyValid.Size = new System.Drawing.Size(680, 32);
		    this.ctlAnyValid.TabIndex = 9;
		    // 
		    // frmLicenseManager
		    // 
		    this.AcceptButton = this.btnClose;
		    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		    this.ClientSize = new System.Drawing.Size(712, 349);
		    this.Controls.Add(this.ctlAnyValid);
		    this.Controls.Add(this.label2);
		    this.Controls.Add(this.txtDetails);
		    this.Controls.Add(this.btnClose);
		    this.Controls.Add(this.groupBox1);
		    this.Controls.Add(this.label1);
		    this.Controls.Add(this.btnLicRemove);
		    this.Controls.Add(this.btnExport);
		    this.Controls.Add(this.btnImport);
		    this.Controls.Add(this.lvwLices);
		    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		    this.MaximizeBox = false;
		    this.MinimizeBox = false;
		    this.Name = "frmLicenseManager";
		    this.ShowInTaskbar = false;
		    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		    this.Text = "Lizenz-Manager";
		    this.Load += new System.EventHandler(this.frmLicenseManager_Load);
		    this.ResumeLayout(false);

	    }
	    #endregion

	    #region UIStuff
	    /// <summary>
	    /// Builds a fresh pool from a file without touching m_oLicPool; the caller decides whether
	    /// to adopt it.
	    /// </summary>
	    public VellaZa.Lic.LicPool LoadLicPool(string sFileName)
	    {
		    VellaZa.Lic.LicPool lp = new VellaZa.Lic.LicPool();
		    lp.Load(sFileName);
		    return lp;
	    }
	    /// <summary>
	    /// Returns null when nothing is selected or the item's Tag is not a license; MultiSelect is
	    /// off, so at most one item is selected.
	    /// </summary>
	    protected VellaZa.Lic.LicBase GetSelectedLic()
	    {
		    if (lvwLices.SelectedItems.Count == 0)
			    return null;
		    ListViewItem lvi = lvwLices.SelectedItems[0];
		    if (lvi == null) 
			    return null;
		    if (lvi.Tag is VellaZa.Lic.LicBase)
			    return (VellaZa.Lic.LicBase)lvi.Tag;
		    return null;
	    }
	    protected void UpdateUIData()
	    {
		    // The designer's columns are discarded and replaced on each call, so the headings
		    // shown come from here.
		    this.lvwLices.Items.Clear();
		    this.lvwLices.Columns.Clear();
		    this.lvwLices.Columns.Add("Desc",180,HorizontalAlignment.Center);
		    this.lvwLices.Columns.Add("Anwendung",98,HorizontalAlignment.Center);
		    this.lvwLices.Columns.Add("LizenzTyp",154,HorizontalAlignment.Center);
		    this.lvwLices.Columns.Add("Gültig",41,HorizontalAlignment.Center);
		    this.lvwLices.Columns.Add("Abgelaufen",69,HorizontalAlignment.Center);
		    this.lvwLices.Columns.Add("Installiert",68,HorizontalAlignment.Center);

			
		    foreach(LicBase lic in m_oLicPool.Licenses)
		    {
			    ListViewItem lvi = new ListViewItem();
			    lvi.Tag = lic;
			    // Index into img: 0 for a license that is not expired, 1 for an expired one;
			    // IsExpired is also true whenever IsValid fails.
			    int iImage = 0;
			    if (lic.IsExpired())
				    iImage = 1;
			    lvi.ImageIndex = iImage;
			    lvi.Text = lic.Description;
			    lvi.SubItems.Add(lic.ApplicationName);
			    lvi.SubItems.Add(lic.GetLicenseTypeName());
			    // Each of these checks reads the registry and recomputes hashes, and IsExpired
			    // runs a second time per license here.
			    lvi.SubItems.Add( (lic.IsValid() ? "JA" : "NEIN" ) );
			    lvi.SubItems.Add( (lic.IsExpired() ? "JA" : "NEIN" ) );
			    lvi.SubItems.Add( (lic.IsInstalled() ? "JA" : "NEIN" ) );
			    this.lvwLices.Items.Add(lvi);
		    }


		    //  set usage hint
		    VellaZa.Lic.LicBase lb = m_oLicPool.GetBestValidLicense();
		    // A null result means no usable license, so the hint shows the negative message and
		    // picture.
		    if (lb == null)
		    {
			    ctlAnyValid.InfoHint = "Ihr System ist derzeit mit keiner nutzbaren Lizenz ausgestattet.";
			    ctlAnyValid.InfoHintPicture(false);
		    }
		    else
		    {
			    // The install date part comes from the registry and may be an error text instead
			    // of a date.
			    string sLic = lb.ApplicationName + " "+lb.GetLicenseTypeName() + ", " + lb.GetRegInstallDate()+", Level "+lb.LicLevel.ToString();
			    ctlAnyValid.InfoHint = "Sie arbeiten mit folgender gültiger Lizenz:\r\n" + sLic ;
			    ctlAnyValid.InfoHintPicture(true);
		    }
			
		    // These run after the rebuild and read the current selection, which Items.Clear has
		    // emptied.
		    UpdateButtonState();
		    UpdateDetails();
	    }	
	    #endregion

		
        #region Eventhandling
        private void frmLicenseManager_Load(object sender, System.EventArgs e)
        {
            // The pool must be filled before the first UpdateUIData, or the list shows empty.
            m_oLicPool.Load();
            UpdateUIData();
        }
        private void lvwLices_SelectedIndexChanged(object sender, System.EventArgs e)
        {
	        UpdateButtonState();
	        UpdateDetails();
        }
        private void UpdateDetails()
        {
	        string sDetail = "";
	        VellaZa.Lic.LicBase lb = GetSelectedLic();
	        if (lb != null)
	        {
		        sDetail = lb.DumpDetails();
	        }
	        this.txtDetails.Text = sDetail;
        }
        private void UpdateButtonState()
        {
	        VellaZa.Lic.LicBase lb = GetSelectedLic();
	        // Remove needs a selection; Export needs at least one license in the pool; Import is
	        // always enabled.
	        btnLicRemove.Enabled = !(lb == null);
	        btnExport.Enabled = !(m_oLicPool.Licenses.Count == 0);
        }
        private void btnLicRemove_Click(object sender, System.EventArgs e)
        {
	        VellaZa.Lic.LicBase lb = GetSelectedLic();
	        if (lb == null)
		        return;
	        // UpdateUIData then rebuilds the list, which clears the selection and disables Remove
	        // again.
	        m_oLicPool.Licenses.Remove(lb);
	        UpdateUIData();
        }
        private void groupBox1_Enter(object sender, System.EventArgs e)
        {
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
	        // This is the only place the pool is saved; it is also the AcceptButton, so pressing
	        // Enter saves and closes as well.
	        m_oLicPool.Save();
	        Close();
        }

        /// <summary>
        /// Returns the chosen path, or an empty string when the dialog is cancelled or throws;
        /// callers treat empty as cancel.
        /// </summary>
        protected string ShowFileDialogDialogLoadFile(bool bShowSave)
        {
	        try
	        {
		        // setup new filemgr settings
		        dlgFileOpen.InitialDirectory = Application.ExecutablePath;
		        // Application.ExecutablePath is the executable's full path, file name included.
		        dlgFileSave.InitialDirectory = Application.ExecutablePath;
		        string sFilter = "Lizenzdateien (*.lic)|*.lic";
		        dlgFileOpen.Filter = sFilter;
		        dlgFileSave.Filter = sFilter;
		        DialogResult dlgRes;
		        if (bShowSave)
			        dlgRes = dlgFileSave.ShowDialog();
		        else 
			        dlgRes = dlgFileOpen.ShowDialog();
		        string sRet = "";
		        if(dlgRes == DialogResult.OK)
		        {
			        if (bShowSave)
				        sRet = dlgFileSave.FileName;
			        else
				        sRet = dlgFileOpen.FileName;
		        }
		        return sRet;
	        }
	        catch 
	        {
		        return "";
	        }
        }
        private void btnExport_Click(object sender, System.EventArgs e)
        {
	        string sFileName = ShowFileDialogDialogLoadFile(true);
	        if (sFileName == "")
		        return;
	        // Exports the whole pool, not only the selected license.
	        m_oLicPool.Save(sFileName);
        }

        private void btnImport_Click(object sender, System.EventArgs e)
        {
	        string sFileName = ShowFileDialogDialogLoadFile(false);
	        if (sFileName == "")
		        return;
	        // The imported pool replaces the current one instead of merging with it, and it is the
	        // one saved on Close.
	        m_oLicPool = LoadLicPool(sFileName);
	        UpdateUIData();
        }
        #endregion

    }
}
