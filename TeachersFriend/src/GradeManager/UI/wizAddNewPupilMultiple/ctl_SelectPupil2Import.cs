/*
 * Provides a user control that lists pupils with checkboxes, numbered from 1, and copies the
 * checked ones into a Grade. Every list event and both all/none buttons go through
 * RaiseSelectionChangeEvent. That call refreshes the count text and fires SelectionChanged.
 * SelectedPupils reads the Pupil stored in each checked item's Tag, so the list must have been
 * filled through AvailablePupils first.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GenericsLib.ExceptionHelper;

namespace TeachersFriend.GradeManager.UI.wizAddNewPupilMultiple
{
	public class ctl_SelectPupil2Import : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button btnDeselectAll;
		private System.Windows.Forms.Button btnSelectAll;
		private System.Windows.Forms.TextBox txtPupCount;
		public System.Windows.Forms.ListView lvwPups;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;

		/// <summary>
		/// Raised with this control as its only argument.
		/// </summary>
		public event SelectionChangedEventHandler SelectionChanged;

		private void RaiseSelectionChangeEvent()
		{
			// The count text is refreshed before subscribers run, even when none are attached.
			txtPupCount.Text = lvwPups.CheckedItems.Count.ToString() + " Schüler markiert.";
			if(this.SelectionChanged != null)
				this.SelectionChanged(this);
		}

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Stays null until AvailablePupils is set; setting it to null makes FillList throw in its
		/// foreach.
		/// </summary>
		private System.Collections.ArrayList m_oAvailPupils = null;

		public ctl_SelectPupil2Import()
		{
			// Erforderlich für die Windows.Forms-Klassenunterstützung
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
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

		/// <summary>
		/// Write-only, and every set clears and rebuilds the list.
		/// </summary>
		public System.Collections.ArrayList AvailablePupils
		{
			set
			{
				m_oAvailPupils = value;
				FillList();
			}
		}

		public System.Collections.ArrayList SelectedPupils
		{
			get
			{
				// A new list on each get, in list-view order; a Tag that is not a Pupil would make
				// the cast throw.
				System.Collections.ArrayList oRet = new ArrayList();

				foreach(ListViewItem li in lvwPups.Items)
				{
					if(li.Checked)
					{
						Pupil p =(Pupil) li.Tag;
						oRet.Add(p);
					}
				}
				return oRet;
			}
		}

		private void FillList()
		{
			// Numbers start at 1: three pupils give items "1", "2" and "3".
			int iNr = 0;

			this.lvwPups.Items.Clear();
			foreach(Pupil p in m_oAvailPupils)
			{
				iNr ++;
				ListViewItem li = this.lvwPups.Items.Add(iNr.ToString());
				li.SubItems.Add(p.FirstName);
				li.SubItems.Add(p.LastName);
				li.Tag = p;
				li.Checked = true;
			}
			// Fired once after filling, so the count text matches the new list even when it is
			// empty.
			RaiseSelectionChangeEvent();
		}


		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf
		/// nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnDeselectAll = new System.Windows.Forms.Button();
			this.btnSelectAll = new System.Windows.Forms.Button();
			this.txtPupCount = new System.Windows.Forms.TextBox();
			this.lvwPups = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// btnDeselectAll
			// 
			this.btnDeselectAll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnDeselectAll.Location = new System.Drawing.Point(320, 64);
			this.btnDeselectAll.Name = "btnDeselectAll";
			this.btnDeselectAll.Size = new System.Drawing.Size(112, 24);
			this.btnDeselectAll.TabIndex = 15;
			this.btnDeselectAll.Text = "Keinen auswählen";
			this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnSelectAll.Location = new System.Drawing.Point(320, 32);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(112, 24);
			this.btnSelectAll.TabIndex = 14;
			this.btnSelectAll.Text = "Alle auswählen";
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// txtPupCount
			// 
			this.txtPupCount.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtPupCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtPupCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtPupCount.Location = new System.Drawing.Point(0, 8);
			this.txtPupCount.Multiline = true;
			this.txtPupCount.Name = "txtPupCount";
			this.txtPupCount.ReadOnly = true;
			this.txtPupCount.Size = new System.Drawing.Size(408, 16);
			this.txtPupCount.TabIndex = 13;
			this.txtPupCount.TabStop = false;
			this.txtPupCount.Text = "xxx Schüler markiert.";
			// 
			// lvwPups
			// 
			this.lvwPups.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left
				| System.Windows.Forms.AnchorStyles.Right);
			this.lvwPups.CheckBoxes = true;
			this.lvwPups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.columnHeader3,
																					  this.columnHeader1,
																					  this.columnHeader2});
			this.lvwPups.Location = new System.Drawing.Point(0, 31);
			this.lvwPups.Name = "lvwPups";
			this.lvwPups.Size = new System.Drawing.Size(312, 136);
			this.lvwPups.TabIndex = 11;
			this.lvwPups.View = System.Windows.Forms.View.Details;
			this.lvwPups.Click += new System.EventHandler(this.lvwPups_Click);
			this.lvwPups.ItemActivate += new System.EventHandler(this.lvwPups_ItemActivate);
			this.lvwPups.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvwPups_KeyPress);
			this.lvwPups.SelectedIndexChanged += new System.EventHandler(this.lvwPups_SelectedIndexChanged);
			this.lvwPups.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwPups_ItemCheck);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Nr.";
			this.columnHeader3.Width = 39;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Vorname";
			this.columnHeader1.Width = 127;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Nachname";
			this.columnHeader2.Width = 141;
			// 
			// ctl_SelectPupil2Import
			// 
			this.Controls.Add(this.btnDeselectAll);
			this.Controls.Add(this.btnSelectAll);
			this.Controls.Add(this.txtPupCount);
			this.Controls.Add(this.lvwPups);
			this.Name = "ctl_SelectPupil2Import";
			this.Size = new System.Drawing.Size(432, 168);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSelectAll_Click(object sender, System.EventArgs e)
		{
			//Alle selektieren...
			foreach(ListViewItem li in lvwPups.Items)
			{
				li.Checked = true;
			}
			// Raised once more after the loop so the count reflects the final state.
			RaiseSelectionChangeEvent();
		}

		private void btnDeselectAll_Click(object sender, System.EventArgs e)
		{
			//Alle deselektieren...
			foreach(ListViewItem li in lvwPups.Items)
			{
				li.Checked = false;
			}
			RaiseSelectionChangeEvent();
		}

		public void ImportSelectedPupils(Grade g)
		{
			frmException frmEx = new frmException();

			// The warning appears only if the grade already has tests.
			if(g.TestItemCount > 0)
			{
				frmEx.ShowDialog_NoDetails(eDlgErrorType.eWarning, "Es existieren bereits Prüfungen.\r\nDie importieren Schüler werden bei diesen Prüfungen als\r\n'NICHT TEILGENOMMEN' markiert.");
			}
			System.Text.StringBuilder sbErrString = new System.Text.StringBuilder();
			sbErrString.Append("Folgende Schüler konnten nicht importiert werden, da sie bereits existierten.");
			// Stays true until the first duplicate, which switches on the warning listing the
			// duplicates.
			bool bRootError = true;
			int iImportedPups = 0;

			ArrayList PupList = this.SelectedPupils;
			foreach(Pupil p in PupList)
			{
				try
				{
					// The clone, not the listed pupil, is added to the grade.
					Pupil newPup = p.Clone();
					g.PupilAdd(newPup);
					iImportedPups ++;
				}
				catch(TFNotUniqueException)
				{
					//do lokal exception handling...
					bRootError = false;
					sbErrString.AppendFormat("\r\n- {0}", p.GetDisplayText());
				}
			}
			if(!bRootError)
				frmEx.ShowDialog_NoDetails(eDlgErrorType.eWarning, sbErrString.ToString());
			// Always shown, even for 0: five selected with two duplicates gives the warning naming
			// two, then a count of 3.
			frmEx.ShowDialog_NoDetails(eDlgErrorType.eOK, iImportedPups.ToString() + " Schülerdaten erfolgreich importiert");
		}

		/// <summary>
		/// WinForms raises ItemCheck before the new check state is applied, so CheckedItems.Count
		/// read here still reflects the state before the change.
		/// </summary>
		private void lvwPups_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			RaiseSelectionChangeEvent();
		}

		private void lvwPups_ItemActivate(object sender, System.EventArgs e)
		{
			RaiseSelectionChangeEvent();

		}

		private void lvwPups_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			RaiseSelectionChangeEvent();

		}

		private void lvwPups_Click(object sender, System.EventArgs e)
		{
			RaiseSelectionChangeEvent();

		}

		private void lvwPups_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Each of these list events refreshes the count, so any later one shows the state
			// after the change.
			RaiseSelectionChangeEvent();

		}
	}
}
