/*
 * Provides a base document window that writes a subclass-supplied root object to an XML file and
 * reads it back, while tracking the file name, on-disk flag and dirty flag. Subclasses supply the
 * root through DocumentGetRoot and DocumentSetRoot, and the type info through InitDocTypeInfo.
 * Saving, loading, dirty changes, selection changes and activation all run UpdateDocumentState,
 * which rewrites the caption and raises DoDocumentStateUpdatedEvent. Closing a dirty window asks
 * whether to save, and stays open on Cancel or if the save leaves the document dirty.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using GenericsLib.UIAdaptor;

namespace TeachersFriend
{
public class frmDocBase : TeachersFriend.frmDialogBase
{
	private bool m_bOnDisk;
	private string m_sFileName;
	
	private bool m_bDirty;
	private DocumentTypeInfoDocBase m_oDocTypeInfo;
	private frmFrame m_oParentFrame;


	/// <summary>
	/// Handler list behind the event, invoked by UpdateDocumentState when non-null; the
	/// synchronized accessors lock the instance while adding or removing.
	/// </summary>
	private DocumentStateUpdated_EventHandler d;
	public event DocumentStateUpdated_EventHandler DoDocumentStateUpdatedEvent
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add { d += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove { d -= value; }
	}

	public bool DocumentOnDisk {
		get { return m_bOnDisk; }
	}

	public string DocumentFileName {
		get { return m_sFileName;}
		set { m_sFileName = value; }
	}

	public bool DocumentDirty {
		get { return m_bDirty;}
		// Needs ParentFrame to be set, so it works only on windows built with the frmFrame
		// constructor.
		set {m_bDirty = value;
			ParentFrame.UpdateUIState();
			UpdateDocumentState();}
	}

	public DocumentTypeInfoDocBase DocumentTypeInfo	{
		get { return m_oDocTypeInfo; }
	}

	/// <summary>
	/// The frmFrame constructor calls this, so every subclass must override it or construction
	/// throws.
	/// </summary>
	protected virtual DocumentTypeInfoDocBase InitDocTypeInfo(){
		throw new TFExeption("Object not Initialized");
	}

	protected void UpdateDocumentState(){
		string s = m_oDocTypeInfo.DisplayName;
		string fn = this.DocumentFileName;
		// Example: DisplayName "Liste", file "k.xml" and dirty give the caption "Liste - k.xml*".
		this.Text = s + " - " + fn;
		if (this.DocumentDirty) this.Text = this.Text + "*";
		if (d != null) d();
	}

	/// <summary>
	/// Save and load call GetType on this result, so subclasses must return a non-null root.
	/// </summary>
	protected virtual object DocumentGetRoot()
	{
		return null;
	}

	protected virtual void DocumentSetRoot(object o)
	{
	}

	/// <summary>
	/// Ignores the result of DocumentSaveAs; a failure comes back as a thrown TFExeption.
	/// </summary>
	public virtual bool DocumentSave() {
		DocumentSaveAs(m_sFileName);
		return true;
	}
	
	public virtual bool DocumentSaveAs(string sFileName)	{
		try {
			XmlSerializer ser = new XmlSerializer(DocumentGetRoot().GetType());
			using (System.IO.TextWriter writer = new System.IO.StreamWriter(sFileName))
				ser.Serialize(writer,DocumentGetRoot());

			DocumentFileName = sFileName;
			m_bOnDisk = true;
			DocumentDirty = false;

			UpdateDocumentState();
			return true;
		} catch (Exception e) 
			{
				// Any failure, including a null root, is rethrown as TFExeption with the original
				// exception inside.
				TFExeption ex = new TFExeption("Fehler beim Speichern von " + sFileName, e);
				throw ex;
			}
	}

	public virtual object DocumentLoad(string sFileName) {
		XmlSerializer ser = new XmlSerializer(DocumentGetRoot().GetType());
		// The current root only supplies its type; the deserialized object replaces it.
		object o = DocumentGetRoot();
		using (System.IO.FileStream fs = new System.IO.FileStream(sFileName, System.IO.FileMode.Open))
		{
			XmlTextReader reader = new XmlTextReader(fs);
			// With no resolver, external DTDs and entities are not fetched.
			reader.XmlResolver = null;
			o = ser.Deserialize(reader);
		}
		DocumentSetRoot(o);
		// Runs before the file name is set, so the first state event still carries the old name;
		// the later UpdateDocumentState call corrects it.
		DocumentDirty = false;
		m_bOnDisk = true;
		DocumentFileName = sFileName; 
		UpdateDocumentState();
		return o;
	}
	
	///<summary>
	///Required designer variable.
	///</summary>
	private System.ComponentModel.Container components = null;
	private object m_oActiveSelection = null;

	public frmDocBase() {
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();		
	}

	public frmDocBase(frmFrame fParent)	{
		// Required for Windows Form Designer support

		InitializeComponent();		
		// The window joins the frame (MdiParent) only once the frame shows it, after it loaded.
		m_oParentFrame = fParent;
		// A virtual call from the constructor runs the subclass override before the subclass
		// constructor body.
		m_oDocTypeInfo = InitDocTypeInfo();
		DocumentFileName = "Neu " + m_oDocTypeInfo.DisplayName;
	}

	public frmFrame ParentFrame	{
		get { return m_oParentFrame; }
	}

	///<summary>
	/// Clean up any resources being used.
	///</summary>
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

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDocBase));
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(632, 365);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.Name = "frmDocBase";
		this.ShowInTaskbar = false;
		this.Text = "frmDokBase";
		this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
		this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDocBase_Closing);
		this.Load += new System.EventHandler(this.frmDocBase_Load);
		this.Activated += new System.EventHandler(this.frmDocBase_Activated);

	}
	#endregion

	private void frmDocBase_Load(object sender, System.EventArgs e)	{
		this.WindowState = FormWindowState.Maximized;
	}

	private void frmDocBase_Activated(object sender, System.EventArgs e){
		UpdateDocumentState();
	}

	private void frmDocBase_Closing	(object sender, System.ComponentModel.CancelEventArgs e){
		if (this.DocumentDirty) {
			String sQuestion = "Änderungen in " + DocumentFileName + " speichern?";
			DialogResult result = MessageBox.Show(sQuestion, "Speichern", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
			if (result == DialogResult.Yes) {
				((frmFrame) this.MdiParent).cmdGenericSaveAndShowDialog(this);
				// The close is cancelled if the document is still dirty after the save attempt.
				if (this.DocumentDirty) e.Cancel = true;
			}
			if (result == DialogResult.Cancel) e.Cancel = true;
		}
	}

	public object GetActiveSelection() {
		return m_oActiveSelection;
	}
	
	/// <summary>
	/// Holds the selection as a plain object and refreshes the caption and state event on every
	/// change.
	/// </summary>
	public void SetActiveSelection(object o)	{
		m_oActiveSelection=o;
		UpdateDocumentState();
	}

	virtual public void cmdDeleteCurrentSelection() {
	}
} // end of class
} // end of namespace
