/*
 * Places labels, read-only text boxes and numeric spinners on a parent control in a grid of equal
 * cells. Each factory adds the new control to the parent, positions it from a row and column index
 * through GetControlPoint and sizes it through GetControlSize, then returns it for the caller to
 * keep. Cell size and grid origin are read at creation time, so changing them moves only controls
 * created afterwards.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ElroRix.Controls
{
	/// <summary>
	/// Summary description for ControlTable.
	/// </summary>
	public class ControlTable
	{
		/// <summary>
		/// Container that receives every created control; it must be set before any Create call.
		/// </summary>
		protected Control m_ctlParent;
		protected int m_ictlWidth = 50;
		protected int m_ictlHeight = 20;
		protected int m_ictlTop = 48;
		protected int m_ictlLeft = 50;


		#region Constructors
		public ControlTable(Control ctlParent)
		{
			m_ctlParent = ctlParent;
		}
		#endregion


		#region Properties
		public int CellWidth
		{
			get
			{
				return m_ictlWidth;
			}
			set
			{
				m_ictlWidth = value;
			}
		}

		public int CellHeight
		{
			get
			{
				return m_ictlHeight;
			}
			set
			{
				m_ictlHeight = value;
			}
		}

		public int TableTop
		{
			get
			{
				return m_ictlTop;
			}
			set
			{
				m_ictlTop = value;
			}
		}

		public int TableLeft
		{
			get
			{
				return m_ictlLeft;
			}
			set
			{
				m_ictlLeft = value;
			}
		}

		public Control ParentControl
		{
			get
			{
				return m_ctlParent;
			}
			set
			{
				m_ctlParent = value;
			}
		}

		#endregion

		/// <summary>
		/// Adds a bold, right-aligned label to the parent covering iColumnSpan columns. The parent
		/// must be set before this is called.
		/// </summary>
		public Label CreateLabel(int iLine,int iColumn,int iColumnSpan,string sLabelText)
		{
			
			Label lb1 = new System.Windows.Forms.Label();
			// The label is added before its properties are set, and the location and size that
			// follow are relative to this parent.
			this.m_ctlParent.Controls.Add(lb1);
              
			lb1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lb1.Location = GetControlPoint(iLine,iColumn);
			lb1.Name = "lb1";
			lb1.Size = GetControlSize(iColumnSpan);
			lb1.TabIndex = 0;
			lb1.Text = sLabelText;
			lb1.TextAlign = ContentAlignment.MiddleRight;
			lb1.Show();
			return lb1;
		}

		public TextBox CreateTextBox(int iLine,int iColumn)
		{
			   
			System.Windows.Forms.TextBox tb1= new System.Windows.Forms.TextBox();
			this.m_ctlParent.Controls.Add(tb1);
            
			tb1.Location = GetControlPoint(iLine,iColumn);
			tb1.Name = "tb1";
			// Read-only and skipped by Tab, so the box is for display and the caller fills in its
			// text.
			tb1.ReadOnly = true;
			tb1.TabStop = false;
			tb1.Size = GetControlSize(1);
			tb1.TabIndex = 0;
			tb1.Text = "";
			tb1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			tb1.Show();
			return tb1;
		}

		public NumericUpDown CreateNumericUpDown(int iLine,int iColumn)
		{
			System.Windows.Forms.NumericUpDown nud1 = new System.Windows.Forms.NumericUpDown();
			this.m_ctlParent.Controls.Add(nud1);
            
			nud1.Location = GetControlPoint(iLine,iColumn);
			nud1.Name = "nud1";
			nud1.Size = GetControlSize(1);
			// Tab order follows the row, so spinners are tabbed through from top to bottom.
			nud1.TabIndex = 1+iLine;
			nud1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// The Decimal bits constructor with {1, 0, 0, 0} yields the value 1.
			nud1.Value = new System.Decimal(new int[] {1, 0, 0, 0});
			nud1.Show();
			return nud1;
		}
		 
		#region Helper
		protected Point GetControlPoint(int iLine,int iColumn)
		{
			// iLine picks the row (y) and iColumn the column (x). Example: line 2, column 1 at
			// defaults gives (100, 88).
			return new Point(m_ictlLeft + (iColumn*m_ictlWidth),m_ictlTop+iLine*m_ictlHeight);
		}

		protected Size GetControlSize(int iColumnSpan)
		{
			// Width scales with the column span and height stays one cell: a span of 3 at the
			// defaults gives 150 by 20.
			return new Size( m_ictlWidth *iColumnSpan, m_ictlHeight);
		}

		#endregion
	}
}
