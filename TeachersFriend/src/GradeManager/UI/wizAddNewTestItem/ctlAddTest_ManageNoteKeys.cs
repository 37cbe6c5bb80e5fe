/*
 * Lets the user edit a six-grade key for a points-based test item in a grid built at load time.
 * Each row holds a label, a spin box for the grade's lower points bound, read-only boxes for its
 * upper bound, point span and percentage, and a bar graph. Two handlers keep the rows contiguous
 * by feeding each other: a changed lower bound rewrites the next row's upper bound to one
 * PointStep below it, and a changed upper bound lifts the previous row's lower bound to one step
 * above it. UpdateUIData copies values between the grid and m_ti_pp.NoteKey, and m_bNoAutoChanges
 * silences both handlers during bulk loads. The buttons replace or save the key and then reload
 * the grid.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics;
using ElroRix.BarGraf;

namespace TeachersFriend.GradeManager.UI.wizAddNewTestItem
{
	public class ctlAddTest_ManageNoteKeys : ctl_wizBasePage
	{
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnLoad;
		private System.Windows.Forms.Button btnRegenNoteKey;
		private System.Windows.Forms.Button btnSetKumiKey;
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Test item whose PointsMax and PointStep set the spin-box limits and percentages; its
		/// NoteKey is read into and written back from the grid, and the KuMi and Load buttons
		/// replace it outright.
		/// </summary>
		protected TestItemPointedPositive m_ti_pp;
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ctlAddTest_ManageNoteKeys(TestItemPointedPositive ti)
		{
			InitializeComponent();
			m_ti_pp = ti;
		}
		public override void BeforePageEnter()
		{
			base.BeforePageEnter ();
			Trace.WriteLine("PageEnterViaNextButton");
			// Spin-box limits depend on PointsMax and PointStep, which earlier pages may have
			// changed, so they are reset on every entry; values clamped to them set off no
			// handler.
			m_bNoAutoChanges = true ;
			ConfigureNumericUpDowns() ;
			m_bNoAutoChanges = false ;
		}



		// ------------------------------------------------------
		// ------------------------------------------------------
		// ------------------------------------------------------
		System.Collections.ArrayList m_lstLabels = new System.Collections.ArrayList();
		/// <summary>
		/// Parallel lists indexed by row 0 to 5, where 0 is the first grade; FindLine and the Get
		/// helpers rely on each row's controls sharing one index across all lists.
		/// </summary>
		System.Collections.ArrayList m_lstTextBoxes = new System.Collections.ArrayList();
		System.Collections.ArrayList m_lstTBPercent = new System.Collections.ArrayList();

		System.Collections.ArrayList m_lstRangeTextBoxes = new System.Collections.ArrayList();
		System.Collections.ArrayList m_lstNumericUpDowns = new System.Collections.ArrayList();
		System.Collections.ArrayList m_lstBarGrafs = new System.Collections.ArrayList();

		/// <summary>
		/// Layout grid: every dynamic control sits in a 50 x 20 pixel cell with its origin at (50,
		/// 48), so row -1, which holds the column headings, is at y = 28.
		/// </summary>
		protected int m_ictlWidth = 50 ;
		protected int m_ictlHeight = 20 ;
		protected int m_ictlTop = 48 ;
		protected int m_ictlLeft = 50 ;

		/// <summary>
		/// Set around ConfigureNumericUpDowns and the reload in UpdateUIData so that values written
		/// there do not run CommonTextBox_TextChanged or CommonUpDown_ValueChanged, which would
		/// rewrite neighbour rows in the middle of a load.
		/// </summary>
		protected bool m_bNoAutoChanges = false ; // intern, kein Recalc vornehmen

		private void CreateDialogControls()
		{
			Trace.WriteLine("CreateDialogControls");
			m_lstRangeTextBoxes.Clear() ;
			m_lstTextBoxes.Clear() ;
			m_lstNumericUpDowns.Clear() ;
			m_lstTBPercent.Clear() ;

			// Row i gets columns 0 to 5: label, lower bound, upper bound, span, percentage and a
			// bar graph two cells wide.
			for ( int i=0; i<6; i++ )
			{
				Label           lbl = CreateLabel( i, 0, 1 );
				NumericUpDown   nud = CreateNumericUpDown( i, 1 );
				TextBox         tb = CreateTextBox( i, 2 );
				TextBox         tbRange = CreateTextBox( i, 3 );
				TextBox         tbPercent = CreateTextBox( i, 4 );
				ctlBarGraf1     bg = CreateBarGraf( i, 5 ) ;

				m_lstTBPercent.Add( tbPercent ) ;
				m_lstRangeTextBoxes.Add ( tbRange );
				m_lstLabels.Add ( lbl );
				m_lstTextBoxes.Add( tb );
				m_lstNumericUpDowns.Add( nud );
				m_lstBarGrafs.Add( bg );
			}
			// und die Überschriften 
			Label lbz = CreateLabel( -1, 1, 1 ) ;
			// Headings sit in row -1 above the first grade and replace the default 'Note n:'
			// caption that CreateLabel gives.
			lbz.Text = "von:" ;
			lbz.TextAlign = ContentAlignment.MiddleCenter ;
			lbz = CreateLabel( -1, 2, 1 ) ;
			lbz.Text = "bis:" ;
			lbz.TextAlign = ContentAlignment.MiddleCenter ;
			lbz = CreateLabel( -1, 3, 1 ) ;
			lbz.Text = "Punkte:" ;
			lbz.TextAlign = ContentAlignment.MiddleCenter ;
			lbz = CreateLabel( -1, 4, 1 ) ;
			lbz.Text = "% von:" ;
			lbz.TextAlign = ContentAlignment.MiddleCenter ;
			lbz = CreateLabel( -1, 5, 2 ) ;
			lbz.Text = "Notenverteilung" ;
			lbz.TextAlign = ContentAlignment.MiddleCenter ;
		}

		// --------------------------------------------------
		// --------------------------------------------------
		// --------------------------------------------------
		protected Label CreateLabel( int iLine, int iColumn, int iColumnSpan)
		{
			// Erzeugen
			Label lb = new Label ();
			// Hinzufügen
			this.frmInfo.Controls.Add(lb);

			// Alle Parameters setzen
			lb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lb.Location = GetControlPoint( iLine, iColumn );
			lb.Name = "lb1";
			lb.Size = GetControlSize( iColumnSpan );
			lb.TabIndex = 0;
			// Rows are numbered from 1 in the caption, so row 0 shows 'Note 1:'.
			lb.Text = "Note " + (iLine + 1).ToString() + ":";
			lb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			lb.Show() ;
			// Anzeigen
			return lb;
		} // protected Label CreateLabel( int iLine, int iColumn, int iColumnSpan)

		protected ctlBarGraf1 CreateBarGraf( int iLine, int iColumn)
		{
			// Erzeugen
			ctlBarGraf1 bg = new ctlBarGraf1 ();
			// Hinzufügen
			this.frmInfo.Controls.Add(bg);

			// Alle Parameters setzen
			bg.Location = GetControlPoint( iLine, iColumn );
			bg.Name = "bg1";
			bg.Size = GetControlSize( 2 );
			// Anzeigen
			bg.Show() ;
			return bg;
		} // protected ctlBarGraf1 CreateBarGraf( int iLine, int iColumn)

		protected TextBox CreateTextBox( int iLine, int iColumn)
		{
			// Erzeugen
			TextBox tb = new TextBox ();
			// Hinzufügen
			this.frmInfo.Controls.Add(tb);

			// Alle Parameters setzen
			tb.Location = GetControlPoint( iLine, iColumn );
			tb.Name = "tb1";
			// Upper bounds are changed only by code, but TextChanged still fires on those writes
			// and drives CommonTextBox_TextChanged. Span and percentage boxes are wired as well;
			// FindLine returns 0 for them, and that handler ignores 0.
			tb.ReadOnly = true ;
			tb.Size = GetControlSize( 1 );
			tb.TabIndex = 0;
			tb.Text = "" ;
			tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			tb.TabStop = false ;
			tb.TabIndex = 1000;
			tb.TextChanged += new System.EventHandler(this.CommonTextBox_TextChanged);
			// Anzeigen
			tb.Show() ;
			return tb;
		} // protected TextBox CreateTextBox( int iLine, int iColumn)

		protected NumericUpDown CreateNumericUpDown( int iLine, int iColumn)
		{
			// Erzeugen
			NumericUpDown nud = new NumericUpDown ();
			// Hinzufügen
			this.frmInfo.Controls.Add(nud);

			// Alle Parameters setzen
			nud.Location = GetControlPoint( iLine, iColumn );
			nud.Name = "nud1";
			nud.Size = GetControlSize( 1 );
			nud.TabIndex = 1 + iLine ;
			nud.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// Value is set before ValueChanged is attached, so creation does not run
			// CommonUpDown_ValueChanged while the upper-bound boxes are still empty;
			// Convert.ToDecimal throws FormatException on an empty string.
			nud.Value = new decimal(1);
			nud.TabIndex = iLine;
			nud.ValueChanged += new System.EventHandler(this.CommonUpDown_ValueChanged);
			// Leave reruns the same propagation, so a number typed into the box reaches the
			// neighbour rows when focus moves on.
			nud.Leave   += new System.EventHandler(this.CommonUpDown_ValueChanged);
			nud.Enter += new System.EventHandler(this.nud_Enter);
			nud.Show() ;
			return nud;
		} // protected NumericUpDown CreateNumericUpDown( int iLine, int iColumn)

		private void nud_Enter(object sender, System.EventArgs e)
		{
			NumericUpDown nud = (NumericUpDown)sender ;
			// Selecting the whole text lets a typed number replace the old value instead of being
			// inserted into it.
			nud.Select(0, nud.Text.Length) ;
		}

		protected Point GetControlPoint( int iLine, int iColumn)
		{
			// Example: row 2, column 3 gives (50 + 3*50, 48 + 2*20) = (200, 88).
			return new Point( m_ictlLeft + (iColumn * m_ictlWidth), m_ictlTop + (iLine * m_ictlHeight) ) ;		
		} // protected Point GetControlPoint( int iLine, int iColumn)

		protected Size GetControlSize(int iColumnSpan)
		{
			return new Size( m_ictlWidth * iColumnSpan, m_ictlHeight );
		}

		protected void ConfigureNumericUpDowns()
		{
			for ( int i=0; i<6; i++ )
			{
				NumericUpDown nud = GetNumericUpDown( i ) ;
				// The bounds leave one PointStep per grade on either side. With PointsMax 60 and
				// PointStep 1, row 0 ranges from 5 to 60 and row 5 from 0 to 55. They must be set
				// before values are loaded, because NumericUpDown rejects a Value outside Minimum
				// and Maximum.
				nud.Maximum = m_ti_pp.PointsMax - (i*m_ti_pp.PointStep) ;
				nud.Minimum = (5-i)*m_ti_pp.PointStep ;
				nud.Increment = m_ti_pp.PointStep ;
				// The lowest grade's lower bound is not editable by the user.
				if ( i == 5 )
				{
					nud.Enabled = false ;
				}
				// Decimal places follow the step size: a step of 1 shows whole numbers, 0.5 shows
				// one place and 0.25 shows two.
				if ( (m_ti_pp.PointStep > 0.9M) == true)
				{
					nud.DecimalPlaces = 0 ;
				}
				else if ( (m_ti_pp.PointStep >= 0.5M) == true)
				{
					nud.DecimalPlaces = 1 ;
				}
				else
				{
					nud.DecimalPlaces = 2 ;
				}
			} // for ( int i=0; i<6; i++ )
		} // protected void ConfigureNumericUpDowns()

		// --------------------------------------------------
		// --------------------------------------------------
		// --------------------------------------------------

		public ctlAddTest_ManageNoteKeys()
		{
			// Dieser Aufruf ist für den Designer erforderlich.
			InitializeComponent();
		}

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; base.Dispose runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnSave = new System.Windows.Forms.Button();
			this.btnLoad = new System.Windows.Forms.Button();
			this.btnRegenNoteKey = new System.Windows.Forms.Button();
			this.btnSetKumiKey = new System.Windows.Forms.Button();
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.frmInfo.SuspendLayout();
			this.frmInfo.Controls.Add(this.label1);
			this.frmInfo.Controls.Add(this.txtDesc);
			this.frmInfo.Controls.Add(this.btnSetKumiKey);
			this.frmInfo.Controls.Add(this.btnRegenNoteKey);
			this.frmInfo.Controls.Add(this.btnLoad);
			this.frmInfo.Controls.Add(this.btnSave);
			this.frmInfo.Name = "frmInfo";
			this.frmInfo.Text = "Notenschlüssel";
			this.frmInfo.Enter += new System.EventHandler(this.frmInfo_Enter);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.btnSave.Location = new System.Drawing.Point(8, 240);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(88, 24);
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "Speichern...";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnLoad
			// 
			this.btnLoad.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.btnLoad.Location = new System.Drawing.Point(104, 240);
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.Size = new System.Drawing.Size(88, 24);
			this.btnLoad.TabIndex = 3;
			this.btnLoad.Text = "Laden...";
			this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
			// 
			// btnRegenNoteKey
			// 
			this.btnRegenNoteKey.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnRegenNoteKey.Location = new System.Drawing.Point(328, 240);
			this.btnRegenNoteKey.Name = "btnRegenNoteKey";
			this.btnRegenNoteKey.Size = new System.Drawing.Size(112, 24);
			this.btnRegenNoteKey.TabIndex = 6;
			this.btnRegenNoteKey.Text = "Linear setzen";
			this.btnRegenNoteKey.Click += new System.EventHandler(this.btnRegenNoteKey_Click);
			// 
			// btnSetKumiKey
			// 
			this.btnSetKumiKey.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnSetKumiKey.Location = new System.Drawing.Point(208, 240);
			this.btnSetKumiKey.Name = "btnSetKumiKey";
			this.btnSetKumiKey.Size = new System.Drawing.Size(112, 24);
			this.btnSetKumiKey.TabIndex = 7;
			this.btnSetKumiKey.Text = "Nach KuMi setzen";
			this.btnSetKumiKey.Click += new System.EventHandler(this.btnSetKumiKey_Click);
			// 
			// txtDesc
			// 
			this.txtDesc.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtDesc.Location = new System.Drawing.Point(8, 208);
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.Size = new System.Drawing.Size(432, 20);
			this.txtDesc.TabIndex = 8;
			this.txtDesc.Text = "";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.label1.Location = new System.Drawing.Point(8, 192);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 9;
			this.label1.Text = "Bescheibung:";
			this.label1.Click += new System.EventHandler(this.label1_Click_1);
			// 
			// ctlAddTest_ManageNoteKeys
			// 
			this.Name = "ctlAddTest_ManageNoteKeys";
			this.Load += new System.EventHandler(this.ctlAddTest_ManageNoteKeys_Load);
			this.Enter += new System.EventHandler(this.ctlAddTest_ManageNoteKeys_Enter);
			this.frmInfo.ResumeLayout(false);

		}
		#endregion

		private void ctlAddTest_ManageNoteKeys_Load(object sender, System.EventArgs e)
		{
			Trace.WriteLine("ctlAddTest_ManageNoteKeys_Load");
			// The grid is built on Load; its upper-bound boxes stay empty until
			// UpdateUIData(false) fills them.
			CreateDialogControls( ) ;			
		}

		public override void UpdateUIData(bool bSaveAndValidate)
		{
			// true copies the grid into m_ti_pp.NoteKey; false reloads the grid from it.
			if ( bSaveAndValidate == true )
			{
				Trace.WriteLine("UpdateUIData(true)");
				for ( int i=0; i<6; i++ )
				{
					Decimal from = this.GetNumericUpDown( i ).Value ;
					// The upper bound is parsed with the current culture, the same culture
					// ToString uses when the reload writes it.
					Decimal to =  Convert.ToDecimal(this.GetTextBox( i ).Text) ;
					NoteStep ns = m_ti_pp.NoteKey.NoteStepGet( i ) ;
					ns.FromPoints = from ;
					ns.ToPoints = to ;
				}
				m_ti_pp.NoteKey.Description = this.txtDesc.Text ;
			}
			else
			{
				Trace.WriteLine("UpdateUIData(false)");
				m_bNoAutoChanges = true ;
				// Limits are reset before values are assigned so that each stored FromPoints lands
				// inside its row's range.
				ConfigureNumericUpDowns() ;

				this.txtDesc.Text = m_ti_pp.NoteKey.Description ;
				for ( int i=0; i<6; i++ )
				{
					NoteStep ns = m_ti_pp.NoteKey.NoteStepGet( i );
					this.GetNumericUpDown( i ).Value = ns.FromPoints ;
					this.GetTextBox( i ).Text = ns.ToPoints.ToString() ;
					TextBox tbPercent = (TextBox)m_lstTBPercent[i] ;
					// The percentage is truncated: FromPoints 50 of PointsMax 60 is 83.33, shown
					// as '83 %'.
					int percent = (int)( 100M * ns.FromPoints / m_ti_pp.PointsMax ) ;
					tbPercent.Text = percent.ToString() + " %" ;
				}
				UpdateBarGrafs() ;

				m_bNoAutoChanges = false ;
				// Invalidate(true) also repaints the child controls, including the bar graphs.
				this.Invalidate (true ) ;
			}
		}

		private ctlBarGraf1 GetBarGraf(int iLine)
		{
			return (ctlBarGraf1)m_lstBarGrafs[ iLine ] ;
		}
		private NumericUpDown GetNumericUpDown( int iLine )
		{
			return (NumericUpDown)m_lstNumericUpDowns[ iLine ] ;
		}

		private TextBox GetTextBox( int iLine )
		{
			return (TextBox)m_lstTextBoxes[ iLine ] ;
		}

		private void numericUpDown6_ValueChanged(object sender, System.EventArgs e)
		{
		
		}

		private void frmInfo_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
		{
		
		}

		private void CommonTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if ( this.m_bNoAutoChanges == true ) return ;
			
			// Row 0 has no row above it, and boxes outside m_lstTextBoxes also yield 0, so both
			// are skipped.
			int iFromLineNumber = FindLine( (TextBox)sender ) ;
			if ( iFromLineNumber > 0 )
			{
				NumericUpDown nudThis = this.GetNumericUpDown( iFromLineNumber ) ;
				decimal dThisToDn = Convert.ToDecimal(GetTextBox( iFromLineNumber ).Text) ;
				// Keeps this row's lower bound no higher than its new upper bound.
				if ( nudThis.Value > dThisToDn )
				{
					nudThis.Value = dThisToDn ;
				}
				NumericUpDown nudBefore = this.GetNumericUpDown( iFromLineNumber-1 ) ;
				// The row above then starts one step higher: an upper bound of 49 with step 1
				// gives it a lower bound of 50. If that changes its value,
				// CommonUpDown_ValueChanged runs for the row above and writes the same 49 back
				// into this box.
				nudBefore.Value = dThisToDn + m_ti_pp.PointStep ;
				TextBox tbPercent = (TextBox)m_lstTBPercent[iFromLineNumber-1] ;
				int percent = (int)( 100M * nudBefore.Value / m_ti_pp.PointsMax ) ;
				tbPercent.Text = percent.ToString() + " %" ;
			}

		} // private void CommonTextBox_TextChanged(object sender, System.EventArgs e)
		private void CommonUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_bNoAutoChanges == true ) return ;

			NumericUpDown nud = (NumericUpDown)sender ;
			int iFromLineNumber = FindLine( nud ) ;
			// Row 5 has no row below it, so for that row only the bar graphs are refreshed.
			if ( iFromLineNumber < 5 )
			{
				decimal dNumUpDn = nud.Value ;
				// The next row's upper bound becomes one step below this lower bound: 50 with step
				// 1 gives 49. That write runs CommonTextBox_TextChanged for the next row.
				this.GetTextBox( iFromLineNumber+1 ).Text = (dNumUpDn - m_ti_pp.PointStep).ToString() ;
				decimal dRT = Convert.ToDecimal(this.GetTextBox( iFromLineNumber ).Text) ;
				// This row's upper bound is then raised if it fell below the new lower bound,
				// which keeps the row's span from going negative.
				if ( dRT < dNumUpDn )
				{
					this.GetTextBox( iFromLineNumber ).Text = dNumUpDn.ToString() ;
				}
				TextBox tbPercent = (TextBox)m_lstTBPercent[iFromLineNumber] ;
				int percent = (int)( 100M * dNumUpDn / m_ti_pp.PointsMax ) ;
				tbPercent.Text = percent.ToString() + " %" ;
			}
			UpdateBarGrafs() ;

		} // private void CommonUpDown_ValueChanged(object sender, System.EventArgs e)

		private int FindLine( NumericUpDown Obj2Find )
		{
			for ( int i=0; i<m_lstNumericUpDowns.Count; i++ )
			{
				NumericUpDown nud = (NumericUpDown)m_lstNumericUpDowns[i];
				if ( nud == Obj2Find  )
				{
					return i;
				}
			}
			// A control not in the list also returns 0, the same as row 0.
			return 0 ;
		} // private int FindLine( NumericUpDown Obj2Find )

		private int FindLine( TextBox Obj2Find )
		{
			for ( int i=0; i<m_lstTextBoxes.Count; i++ )
			{
				TextBox nud = (TextBox)m_lstTextBoxes[i];
				if ( nud == Obj2Find  )
				{
					return i;
				}
			}
			return 0 ;
		} // private int FindLine( TextBox Obj2Find )


		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void ctlAddTest_ManageNoteKeys_Enter(object sender, System.EventArgs e)
		{
			// Each time focus enters the page, the grid is reloaded from NoteKey; grid edits not
			// yet written back with UpdateUIData(true) are replaced by the stored key.
			this.UpdateUIData(false) ;
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}
		protected void UpdateBarGrafs()
		{
			for ( int i=0; i<6; i++ )
			{
			
				ctlBarGraf1 bg = GetBarGraf( i ) ;

				bg.CanvasSectionsCount = 6 ;
				bg.CanvasValueMax = 6M ;
				bg.CanvasFrameDraw = false ;
				bg.CanvasValueMax = m_ti_pp.PointsMax ;
				// Each bar covers the row's range from lower to upper bound on a canvas whose
				// maximum is PointsMax.
				bg.BarValueSet( GetNumericUpDown(i).Value, Convert.ToDecimal(GetTextBox(i).Text) ) ;
				TextBox tbRange = (TextBox)m_lstRangeTextBoxes[i] ;
				decimal d = Convert.ToDecimal(GetTextBox(i).Text) ;
				// The span is the upper bound minus the lower bound: 60 - 50 gives 10.
				d = d - GetNumericUpDown(i).Value ;
				tbRange.Text = d.ToString() ;
			}
		}

		private void btnRegenNoteKey_Click(object sender, System.EventArgs e)
		{
			// Regenerates the key in place from the test item, then reloads the grid.
			m_ti_pp.NoteKey.GenerateLinearNoteKey( m_ti_pp ) ;
			this.UpdateUIData(false) ;
		}

		private void btnSetKumiKey_Click(object sender, System.EventArgs e)
		{
			NoteKeyPercent npd = new NoteKeyPercent ();

			npd.GenerateKuMiKey() ;
			// A percent-based key is generated and converted to points for this test item; the
			// result replaces NoteKey rather than editing it.
			m_ti_pp.NoteKey = npd.GetPointedNoteKey( m_ti_pp ) ;
			this.UpdateUIData(false) ;
		}

		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			NoteKeyPercent npd = new NoteKeyPercent ();

			bool b = npd.DialogShowAndLoad() ;
			// The key is replaced only when the load succeeds; otherwise the grid stays as it is.
			if ( b == true )
			{
				m_ti_pp.NoteKey = npd.GetPointedNoteKey( m_ti_pp ) ;
				this.UpdateUIData(false) ;	
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			NoteKeyPercent npd = new NoteKeyPercent ();

			// Grid edits are written into NoteKey first so the saved key matches the screen; the
			// reload afterwards shows the key as stored.
			this.UpdateUIData(true) ;	

			npd.SetFromPointedNoteKey( m_ti_pp.NoteKey ) ;
			npd.DialogShowAndSave() ;
		
			this.UpdateUIData(false) ;	
		}

		private void label1_Click_1(object sender, System.EventArgs e)
		{
		
		}
	}
}
