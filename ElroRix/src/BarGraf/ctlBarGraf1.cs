/*
 * Draws a horizontal bar that spans a lower-to-upper value range on a scale from zero to a set
 * maximum, over a frame with an optional centre line and evenly spaced vertical grid lines. Each
 * paint clears to the parent's background and then draws the frame, centre line, grid and bar in
 * that order, so the bar lands on top. The bar values and bar colour repaint at once through
 * Invalidate, while the canvas settings show only at the next repaint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElroRix.BarGraf
{
	/// <summary>
	/// Summary description for ctlBarGraf1.
	/// </summary>
	public class ctlBarGraf1 : System.Windows.Forms.UserControl
	{
		protected decimal m_dBarMax;
		protected decimal m_dBarMin;
		private System.ComponentModel.Container components = null;

		protected Brush m_oFrameColor = Brushes.DarkGray;
		protected bool m_bDrawFrame = true;
		protected bool m_bDrawCenterLine = true;
		/// <summary>
		/// Number of grid columns; zero draws no grid lines.
		/// </summary>
		protected int m_iSections= 6;
		/// <summary>
		/// Scale maximum: a value equal to it maps to the full control width, and zero suppresses
		/// the bar entirely.
		/// </summary>
		protected decimal m_dMax = 6;
		protected Brush m_oBarColor = Brushes.OrangeRed;

		public ctlBarGraf1()
		{
			// This call is required by the Windows.Forms Designer.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// ctlBarGraf1
			// 
			this.Name = "ctlBarGraf1";
			this.Size = new System.Drawing.Size(312, 56);
			this.Load += new System.EventHandler(this.ctlBarGraf1_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctlBarGraf1_Paint);

		}
		#endregion

		private void ctlBarGraf1_Load(object sender, System.EventArgs e)
		{
		
		}

	
		public void GraphicsUpdate()
		{
		
		}

		
		#region Public Properties

		public Brush CanvasLineColor
		{
			get
			{
				return m_oFrameColor;
			}
			set
			{
				m_oFrameColor = value;
			}
		}

		public bool CanvasFrameDraw
		{
			get
			{
				return m_bDrawFrame;
			}
			set
			{
				m_bDrawFrame = value;
			}
		}

		public bool CanvasCenterLine
		{
			get
			{
				return m_bDrawCenterLine;
			}
			set
			{
				m_bDrawCenterLine = value;
			}
		}

		public int CanvasSectionsCount
		{
			get
			{
				return m_iSections;
			}
			set
			{
				m_iSections = value;
			}
		}

		public decimal CanvasValueMax
		{
			get
			{
				return m_dMax;
			}
			set
			{
				m_dMax = value;
			}
		}

		public decimal BarValueHigher
		{
			get
			{
				return m_dBarMax;
			}
			set
			{
				m_dBarMax = value;
				Invalidate();
			}
		}

		public decimal BarValueLower
		{
			get
			{
				return m_dBarMin;
			}
			set
			{
				m_dBarMin = value;
				Invalidate();
			}
		}

		public Brush BarColor
		{
			get
			{
				return m_oBarColor;
			}
			set
			{
				m_oBarColor = value;
				Invalidate();
			}
		}
		#endregion

		#region Public Methods

		public void BarValueSet(decimal dBarValLower,decimal dBarValHigher)
		{
			m_dBarMin = dBarValLower;
			m_dBarMax = dBarValHigher;
			// Both ends are set before a single repaint, so no paint shows a half-updated range.
			Invalidate();
		}

		#endregion

		#region PaintHandler
		private void ctlBarGraf1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.Clear(Parent.BackColor);
			DrawFrame(e);
			DrawCenterLine(e);
			DrawSections(e);
			DrawBar(e);

			

		}

		private void DrawBar(PaintEventArgs e)
		{
			// Zeichne den Balken
			if(new decimal(0) == m_dMax)
				return;
			
			// Values map linearly from 0..m_dMax onto 0..Width and truncate to whole pixels.
			// Example: width 312, maximum 6 and range 1 to 3 give left 52 and width 104.
			int iLeft = (int)(Width/m_dMax*m_dBarMin);
			int iWidth = (int)(Width/m_dMax*(m_dBarMax-m_dBarMin));
			// A zero or negative width, as from equal or reversed bounds, is raised to one pixel
			// so a thin mark still shows.
			if(iWidth <=0) iWidth = 1;


			// The bar takes the middle half of the height: at height 56 it starts at y 14 and is
			// 28 high.
			Rectangle rectBar = new Rectangle(iLeft,Height/4,iWidth,Height/2);

			e.Graphics.FillRectangle(m_oBarColor,rectBar);
			using(Pen p = new Pen(Brushes.Black,1))
				e.Graphics.DrawRectangle(p,rectBar);

		}

		private void DrawSections(PaintEventArgs e)
		{
			
			if(m_iSections == 0)
				return;
			// Integer spacing, with lines starting at x 0 and none at the right edge. Example:
			// width 312 with 6 sections gives lines at 0, 52, 104 and so on up to 260.
			int iSpacing = this.Width / m_iSections;
			using(Pen p = new Pen(Color.LightGray,1))
			for(int i = 0;i<m_iSections;i++)
			{
					e.Graphics.DrawLine(p,new Point(i*iSpacing,0),new Point(i*iSpacing,Height));
			}
		}

		private void gb_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void DrawFrame(PaintEventArgs e)
		{
			// Zeichne den Rahmen


			if(!m_bDrawFrame)
				return;

			Rectangle rectFrame = this.ClientRectangle;

			// Shrinking by two keeps the right and bottom edges of the one-pixel outline inside
			// the client area, because DrawRectangle draws them at X+Width and Y+Height.
			rectFrame.Width-=2;
			rectFrame.Height-=2;
			using(Pen p = new Pen(m_oFrameColor,1))
				e.Graphics.DrawRectangle(p,rectFrame);


		}

		private void DrawCenterLine(PaintEventArgs e)
		{
		
			if(!m_bDrawCenterLine)
				return;
	      
			using(Pen p = new Pen(m_oFrameColor,1))
				e.Graphics.DrawLine(p,0,Height/2,Width,Height/2);
		}

		#endregion


	}
}
