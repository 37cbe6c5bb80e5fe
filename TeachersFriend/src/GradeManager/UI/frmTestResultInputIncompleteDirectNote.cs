/*
 * Dialog for typing notes for one pupil across all tests of a container. The list at the top shows
 * every test, and below it each test gets a read-only label box plus a note box. Only note boxes
 * backed by a TestResultDirectInput are editable and collected in m_txts; the others stay grey.
 * Init must be called before the form loads, because the Load handler builds the controls from the
 * pupil and container it stores. OK then validates each editable box and writes the accepted notes
 * into the results.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ElroRix.Controls;
using GenericsLib;
using TeachersFriend.Controls;

namespace TeachersFriend.GradeManager.UI
{
	/// <summary>
	/// Zusammenfassung für frmTestResultInputIncompleteDirectNote.
	/// </summary>
	public class frmTestResultInputIncompleteDirectNote : frmDialogBase
	{
		//[[ Controls ------------------------------------------------------------------
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panFix;
		private System.Windows.Forms.Panel panScroll;
		protected System.Windows.Forms.GroupBox frmInfo;
		private TeachersFriend.Controls.ctlLine ctlLine1;
		private TeachersFriend.Controls.ctlHeaderLabel ctlPupName;
		protected System.Windows.Forms.Button btnOK;
		private TeachersFriend.Controls.ctlHeaderDetailLabel ctlPName;
		private System.Windows.Forms.GroupBox groupBox2;
		private GenericsLib.UIAdaptor.ctlAdaptorListView lvwTestList;
		//]] Controls ------------------------------------------------------------------
		
		//[[ Member ------------------------------------------------------------------
		protected System.Windows.Forms.Button btnCancel;
		private GenericsLib.UI.ctlInfoHintText ctlInfoHintText1;
		/// <summary>
		/// Editable note boxes only, in test order; each Tag is the TestResultDirectInput that the
		/// box writes to.
		/// </summary>
		protected System.Collections.ArrayList m_txts = new System.Collections.ArrayList();
		protected Pupil m_oPup;
		protected TestContainer m_oTestContainer;
		protected System.Windows.Forms.TextBox m_txtPtsGes;
		//]] Member ------------------------------------------------------------------
		private System.ComponentModel.IContainer components = null;

		//[[ Public ------------------------------------------------------------------
		public frmTestResultInputIncompleteDirectNote()
		{
			// Erforderlich für die Windows Form-Designerunterstützung.
			InitializeComponent();
		}
		//]] Public ------------------------------------------------------------------

		//[[ Protected/Private ------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					((IDisposable)components).Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() 
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panFix = new System.Windows.Forms.Panel();
			this.panScroll = new System.Windows.Forms.Panel();
			this.frmInfo = new System.Windows.Forms.GroupBox();
			this.ctlLine1 = new TeachersFriend.Controls.ctlLine();
			this.ctlPupName = new TeachersFriend.Controls.ctlHeaderLabel();
			this.btnOK = new System.Windows.Forms.Button();
			this.ctlPName = new TeachersFriend.Controls.ctlHeaderDetailLabel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lvwTestList = new GenericsLib.UIAdaptor.ctlAdaptorListView();
			this.btnCancel = new System.Windows.Forms.Button();
			this.ctlInfoHintText1 = new GenericsLib.UI.ctlInfoHintText();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.panFix);
			this.groupBox1.Controls.Add(this.panScroll);
			this.groupBox1.Location = new System.Drawing.Point(8, 200);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(552, 72);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Notenübersicht";
			// 
			// panFix
			// 
			this.panFix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
				| System.Windows.Forms.AnchorStyles.Bottom)));
			this.panFix.Location = new System.Drawing.Point(8, 16);
			this.panFix.Name = "panFix";
			this.panFix.Size = new System.Drawing.Size(80, 48);
			this.panFix.TabIndex = 2;
			// 
			// panScroll
			// 
			this.panScroll.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panScroll.AutoScroll = true;
			this.panScroll.Location = new System.Drawing.Point(88, 16);
			this.panScroll.Name = "panScroll";
			this.panScroll.Size = new System.Drawing.Size(456, 48);
			this.panScroll.TabIndex = 1;
			// 
			// frmInfo
			// 
			this.frmInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.frmInfo.Location = new System.Drawing.Point(8, 312);
			this.frmInfo.Name = "frmInfo";
			this.frmInfo.Size = new System.Drawing.Size(552, 8);
			this.frmInfo.TabIndex = 21;
			this.frmInfo.TabStop = false;
			this.frmInfo.Enter += new System.EventHandler(this.frmInfo_Enter);
			// 
			// ctlLine1
			// 
			this.ctlLine1.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.ctlLine1.LineWidth = 2;
			this.ctlLine1.Location = new System.Drawing.Point(8, 56);
			this.ctlLine1.Name = "ctlLine1";
			this.ctlLine1.Size = new System.Drawing.Size(344, 8);
			this.ctlLine1.TabIndex = 20;
			// 
			// ctlPupName
			// 
			this.ctlPupName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctlPupName.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.ctlPupName.Location = new System.Drawing.Point(8, 8);
			this.ctlPupName.Name = "ctlPupName";
			this.ctlPupName.Size = new System.Drawing.Size(336, 24);
			this.ctlPupName.TabIndex = 19;
			this.ctlPupName.Text = "Direkte Noteneingabe mehrere Prüfungen";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(472, 328);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 24);
			this.btnOK.TabIndex = 18;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// ctlPName
			// 
			this.ctlPName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctlPName.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.ctlPName.Location = new System.Drawing.Point(8, 32);
			this.ctlPName.Name = "ctlPName";
			this.ctlPName.Size = new System.Drawing.Size(304, 24);
			this.ctlPName.TabIndex = 22;
			this.ctlPName.Text = "Schülername";
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.lvwTestList);
			this.groupBox2.Location = new System.Drawing.Point(8, 72);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(552, 120);
			this.groupBox2.TabIndex = 23;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Prüfungsübersicht";
			// 
			// lvwTestList
			// 
			this.lvwTestList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvwTestList.Location = new System.Drawing.Point(8, 24);
			this.lvwTestList.Name = "lvwTestList";
			this.lvwTestList.RootElement = null;
			this.lvwTestList.Size = new System.Drawing.Size(536, 88);
			this.lvwTestList.TabIndex = 28;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(376, 328);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 24);
			this.btnCancel.TabIndex = 24;
			this.btnCancel.Text = "Abbrechen";
			// 
			// ctlInfoHintText1
			// 
			this.ctlInfoHintText1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.ctlInfoHintText1.InfoHint = "Line1\r\nLine2";
			this.ctlInfoHintText1.Location = new System.Drawing.Point(16, 280);
			this.ctlInfoHintText1.Name = "ctlInfoHintText1";
			this.ctlInfoHintText1.Size = new System.Drawing.Size(528, 32);
			this.ctlInfoHintText1.TabIndex = 25;
			// 
			// frmTestResultInputIncompleteDirectNote
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(576, 358);
			this.Controls.Add(this.ctlInfoHintText1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.ctlPName);
			this.Controls.Add(this.frmInfo);
			this.Controls.Add(this.ctlLine1);
			this.Controls.Add(this.ctlPupName);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(568, 376);
			this.Name = "frmTestResultInputIncompleteDirectNote";
			this.Text = "Noteneingabe";
			this.Load += new System.EventHandler(this.frmTestResultInputIncompleteDirectNote_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// CreateControls needs Init's pupil and container. The first editable box gets focus, and
		/// txt_Enter is called directly so its text is selected and its test highlighted in the
		/// list from the start.
		/// </summary>
		private void frmTestResultInputIncompleteDirectNote_Load(object sender, System.EventArgs e)
		{
			CreateControls();
			UpdateData(false);
			if (m_txts.Count > 0)
			{
				(((TextBox)m_txts[0])).Focus();
				txt_Enter(m_txts[0], null);
			}
		}
		//]] Protected/Private ------------------------------------------------------------------

		//[[ Public ------------------------------------------------------------------

		/// <summary>
		/// Pflichtmethode !! Prüfung!!
		/// </summary>
		/// <param name="p"></param>
		/// <param name="tc"></param>
		public void Init(Pupil p, TestContainer tc)
		{
			m_oPup = p;
			m_oTestContainer = tc;
		}

		public Pupil Pupil
		{
			get
			{
				return m_oPup;
			}
		}

		public TestContainer TestContainer
		{
			get
			{
				return m_oTestContainer;
			}
		}
		//]] Public -------------------------------------------------------------------

		//[[ Protected ------------------------------------------------------------------
		protected void CreateControls()
		{
			// Replaces the placeholder hint set by the designer.
			ctlInfoHintText1.InfoHint = "Die Note von grau hinterlegten Prüfungen können nicht direkt eingegeben werden.\r\nBitte nutzen Sie dazu die eigene Eingabemaske der entsprechenden Prüfung.";
			groupBox2.Text = "Prüfungsübersicht " + this.TestContainer.Titel;
			GenericsLib.UIAdaptor.CAdaptorWidth adWid;
			
			// Testliste erzeugen
			adWid = new GenericsLib.UIAdaptor.CAdaptorWidth();
			adWid.SubItemAdd(ListViewWidth.IDAdapt);
			adWid.SubItemAdd(ListViewWidth.TestTitelAdapt);
			adWid.SubItemAdd(ListViewWidth.TestTypeStringAdapt);
			lvwTestList.HeaderInit(adWid);

			// Rows are labelled "Prfg.1", "Prfg.2" and so on, and each wraps its TestItem, which
			// txt_Enter uses to find the row again.
			adWid = new GenericsLib.UIAdaptor.CAdaptorWidth();
			int iCounter = 0;
			foreach (TestItem ti in this.TestContainer.TestItems)
			{
				iCounter++;
				GenericsLib.UIAdaptor.CAdaptor adTestItem = adWid.SubItemAdd("Prfg." + iCounter.ToString());
				adTestItem.WrappedObject = ti;
				adTestItem.SubItemAdd(ti.TestTitel);
				adTestItem.SubItemAdd(ti.GetTestTypeString());
			}
			lvwTestList.ListViewFill(adWid);




			// Schülername erzeugen
			ctlPName.Text = this.Pupil.GetDisplayText();

			// The caption labels go into panFix; switching ParentControl to panScroll afterwards
			// puts the per-test boxes in the auto-scrolling panel, so the captions sit outside the
			// scrolling area.
			ControlTable ctab1 = new ControlTable(panFix);
			ctab1.TableTop = 0;
			ctab1.TableLeft = 0;

			ctab1.CreateLabel(0, 0, 2, "Prüfung:");
			ctab1.CreateLabel(1, 0, 2, "Note:");
			
			ctab1.ParentControl = panScroll;

			iCounter = 0;
			foreach (TestItem ti in this.TestContainer.TestItems)
			{
				iCounter++;
				TextBox txtTest = ctab1.CreateTextBox(0, iCounter);
				txtTest.Text = "Prf." + iCounter.ToString();
				txtTest.Enabled = false;

				TestResult tr = ti.TestResultGet(this.Pupil);
				TextBox txtN = ctab1.CreateTextBox(1, iCounter);
				txtN.Text = tr.GetNoteAsString();
				txtN.Enabled = false;
				txtN.Tag = tr;

				// Other result types keep a disabled box that only shows the current note; the
				// hint text points users to each test's own input form.
				if (tr is TestResultDirectInput) // Direkt
				{
					// Schrift
					txtN.Font = new Font("Microsoft Sans Serif",8.25F, System.Drawing.FontStyle.Bold , GraphicsUnit.Point, ((System.Byte)(0)));

					txtN.Enabled = true;
					txtN.ReadOnly = false;
					txtN.TabStop = true;
					// TabIndex follows the test number, so Tab moves through the editable notes in
					// order.
					txtN.TabIndex = iCounter;
					txtN.Enter += new System.EventHandler(txt_Enter);


					m_txts.Add(txtN);
				}
			}
		}

		protected void UpdateData(bool bSaveAndValidate)
		{
			if (bSaveAndValidate)
			{
				string sErrName = "";
				foreach (TextBox txt in m_txts)
				{
					TestResultDirectInput tr = (TestResultDirectInput)txt.Tag;

					// A parse failure leaves iValue at 0, which the range check then rejects like
					// any value outside 1 to 6. Example: "3" is stored, while "7" and "abc" are
					// listed in the message and their results are left unchanged.
					int iValue  = 0;
					try
					{
						iValue = Convert.ToInt32(txt.Text);
					}
					catch
					{
					}

					if ((iValue > 6) || (iValue < 1))
					{
						sErrName += "'" + tr.Test.TestTitel + "': Ihre Eingabe: '"  + txt.Text + "'\n\r";
						continue;
					}

					tr.DirectNote = iValue;
				}
				// Valid entries are already saved at this point; the message only reports the
				// skipped ones.
				if (sErrName != "")
				{
					string sMsg = "Ihre Eingabe für folgende Prüfungen konnten nicht geprüft werden und wurden ignoriert:\n\r\n\r";
					sMsg += sErrName;
					MessageBox.Show(sMsg, "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

		private void txt_Enter(object sender, System.EventArgs e)
		{
			TextBox txt = (TextBox)sender;
			// Selects the whole text so typing replaces the old note.
			txt.Select (0, txt.Text.Length);

			// Wählt in ListView das zugehörige ListViewItem aus.
			if (txt.Tag == null)
				return;
			
			TestResult tr = (TestResult)txt.Tag;

			// Finds the list row whose wrapped object is this result's Test, matching the rows
			// built in CreateControls.
			lvwTestList.SelectWrappedObject(tr.Test);
		}
		//]] Protected ------------------------------------------------------------------
		

		//[[ Control Events ------------------------------------------------------------------
		private void panScroll_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void frmInfo_Enter(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// btnOK has DialogResult OK, so the dialog closes after this handler even when some
		/// entries were rejected.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			UpdateData(true);
		}
		//]] Control Events ------------------------------------------------------------------

	}
}
