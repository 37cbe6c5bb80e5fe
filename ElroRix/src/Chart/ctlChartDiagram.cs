/*
 * Frames an embedded chart painter control with axes, tick marks, tick labels, axis titles and a
 * header, all drawn on this control's own surface around the child's bounds. The horizontal and
 * vertical label arrays set the tick count and, through UpdateCtl, the child's scale maximum,
 * which is the label count minus one. Layout setters and resizing call UpdateCtl, which ends by
 * repainting. Each paint draws the two axes, then the ticks with their labels, then the axis
 * titles and the header, while charts go to the child through AddChart.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElroRix.Chart.Diagrams;
using ElroRix.Chart.Helper;

namespace ElroRix.Chart
{
	/// <summary>
	/// Summary description for ctlChartDiagram.
	/// </summary>
	public class ctlChartDiagram : System.Windows.Forms.UserControl
	{
		#region var

		private System.ComponentModel.Container components = null;

		private Font m_oHeaderFont = new Font("Arial",12,FontStyle.Bold);
		/// <summary>
		/// Child drawing area anchored to all four sides, so it grows with this control while the
		/// margins for axes and text keep their size.
		/// </summary>
		public ctlUserPainter ctlChart;

		private string m_sHeader=null;

		private string m_sAxisDescH=null;
		private string m_sAxisDescV=null;

		/// <summary>
		/// Tick labels, one per tick; null means that axis gets no ticks or labels.
		/// </summary>
		string[] m_sarrAxisVText=null;
		string[] m_sarrAxisHText=null;


		private Pen m_oPen = new Pen(Color.Black,1);
		/// <summary>
		/// Tick length in pixels, also used as the gap between the child's edge and the labels.
		/// </summary>
		private int m_iLineLength =5;
		private Font m_oAxisFont =new Font("Arial",8);
		private Brush m_AxisBrush = Brushes.Black;
		#endregion
		public ctlChartDiagram()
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
			this.ctlChart = new ElroRix.Chart.Helper.ctlUserPainter();
			this.SuspendLayout();
			// 
			// ctlChart
			// 
			this.ctlChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ctlChart.BackColor1 = System.Drawing.SystemColors.Info;
			this.ctlChart.BackColor2 = System.Drawing.Color.Moccasin;
			this.ctlChart.BackColorAngle = 90F;
			this.ctlChart.GridColor = System.Drawing.Color.LightGray;
			this.ctlChart.GridLinesHorizontally = true;
			this.ctlChart.GridLinesVertically = true;
			this.ctlChart.Location = new System.Drawing.Point(32, 24);
			this.ctlChart.Name = "ctlChart";
			this.ctlChart.ScaleMaxHorizontally = 0;
			this.ctlChart.ScaleMaxVertically = 0;
			this.ctlChart.Size = new System.Drawing.Size(224, 136);
			this.ctlChart.TabIndex = 0;
			// 
			// ctlChartDiagram
			// 
			this.Controls.Add(this.ctlChart);
			this.Name = "ctlChartDiagram";
			this.Size = new System.Drawing.Size(264, 192);
			this.Resize += new System.EventHandler(this.ctlChartDiagram_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctlChartDiagram_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties

		public Font HeaderFont
		{
			get
			{
				return m_oHeaderFont;
			}
			set
			{
				m_oHeaderFont = value;
				UpdateCtl();
			}
		}
		public string HeaderString
		{
			get
			{
				return m_sHeader;
			}
			set
			{
				m_sHeader = value;
				UpdateCtl();
			}
		}
		public string AxisDescriptionHorizontally
		{
			get
			{
				return m_sAxisDescH;
			}
			set
			{
				m_sAxisDescH = value;
				UpdateCtl();
			}
		}
		public string AxisDescriptionVertically
		{
			get
			{
				return m_sAxisDescV;
			}
			set
			{
				m_sAxisDescV = value;
				UpdateCtl();
			}
		}


		/// <summary>
		/// This setter and the AxisBrush setter do not repaint, unlike the others; the change shows
		/// at the next paint.
		/// </summary>
		public Pen AxisPen
		{
			get
			{
				return m_oPen;
			}
			set
			{
				m_oPen = value;
			}
		}

		public string[] AxisTextsVertical
		{
			get
			{
				return m_sarrAxisVText;
			}
			set
			{
				m_sarrAxisVText = value;
				UpdateCtl();
			}	
		}
		public string[] AxisTextsHoricontal
		{
			get
			{
				return m_sarrAxisHText;
			}
			set
			{
				m_sarrAxisHText = value;
				UpdateCtl();
			}	
		}

		public int AxisPixelLength
		{
			get
			{
				return m_iLineLength;
			}
			set
			{
				m_iLineLength = value;
				UpdateCtl();
			}
		}

		public Font AxisFont
		{
			get
			{
				return m_oAxisFont;
			}
			set
			{
				m_oAxisFont = value;
				UpdateCtl();
			}
		}

		public Brush AxisBrush
		{
			get
			{
				return m_AxisBrush;
			}
			set
			{
				m_AxisBrush = value;
			}	
		}
		#endregion

		#region Public Methods
		public void AddChart(ChartBase cb)
		{
			// Only the child is repainted, because the axes and labels here come from the label
			// arrays alone.
			this.ctlChart.AddChart(cb);
			this.ctlChart.Invalidate();
		}

		#endregion

		#region Local OutPut Drawing Methods
		void UpdateCtl()
		{

			// Label counts become scale maxima: five labels give four intervals, so the scale runs
			// 0 to 4 with a label at each step. A null array leaves the child's scale as it was.
			if(m_sarrAxisHText != null)
			{
				ctlChart.ScaleMaxHorizontally = m_sarrAxisHText.Length-1;
			}
			if(m_sarrAxisVText != null)
			{
				ctlChart.ScaleMaxVertically = m_sarrAxisVText.Length-1;
			}

			this.Invalidate();
		}

		private void ctlChartDiagram_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Asks the child to repaint whenever this control repaints, keeping both in step.
			ctlChart.Invalidate();
			// The vertical axis sits one pen width left of the child, so it does not cover the
			// child's first column, and the horizontal axis runs from there to the child's right
			// edge along its bottom.
			int iRealLeft = ctlChart.Left - (int)m_oPen.Width;
			e.Graphics.DrawLine(AxisPen,new Point(iRealLeft,ctlChart.Bottom),new Point(ctlChart.Right,ctlChart.Bottom)); //X-Axis
			e.Graphics.DrawLine(AxisPen,new Point(iRealLeft,ctlChart.Top),new Point(iRealLeft,ctlChart.Bottom)); //Y-Axis
			DrawHAxisLines(e,iRealLeft);
			DrawVAxisLines(e,iRealLeft);

			DrawVAxisDecriptionText(e);
			DrawHAxisDecriptionText(e); 

			DrawHeaderText(e);
	
		}
		void DrawHAxisLines(PaintEventArgs e,int iRealLeft)
		{
			
			if(m_sarrAxisHText == null)
			{
				return;
			}
			// The pixel span is divided by the label count minus one (at least one) in float, so
			// the ticks reach the right edge. Example: span 229 with 5 labels gives 57.25.
			float fAxisStep = (float)(ctlChart.Right-iRealLeft)/Math.Max(m_sarrAxisHText.Length-1,1);
		
			for(int i=0;i<m_sarrAxisHText.Length;i++)
			{
				float fLinePos = ((float)i * fAxisStep)  + iRealLeft;
				int iLinePos = (int)fLinePos;

				// Ticks hang down from the child's bottom edge by m_iLineLength.
				e.Graphics.DrawLine(AxisPen,new Point(iLinePos,ctlChart.Bottom),new Point(iLinePos,ctlChart.Bottom+m_iLineLength));
				DrawHAxisDetailText(i,iLinePos,e);
				
			}
		}
		void DrawVAxisLines(PaintEventArgs e,int iRealLeft)
		{
			if(m_sarrAxisVText == null)
			{
				return;
			}
			// Top minus Bottom is negative, so the step is negative and ticks climb upward from
			// the bottom edge. The division is in float, as on the horizontal axis.
			float fAxisStep = (float)(ctlChart.Top-ctlChart.Bottom)/Math.Max(AxisTextsVertical.Length-1,1);
			// One tick per label, the last one at the chart's top.
			for(int i=0;i<AxisTextsVertical.Length;i++)
			{
				float fLinePos = (float)i *fAxisStep + ctlChart.Bottom;
				int Bottom = (int)fLinePos;

				// Ticks point left from the vertical axis.
				e.Graphics.DrawLine(AxisPen,new Point(iRealLeft,Bottom),new Point(iRealLeft-m_iLineLength,Bottom));
				DrawVAxisDetailText(i,Bottom,e);
			}
		}
		void DrawVAxisDetailText(int iTextID,int iCenterLineBottom,PaintEventArgs e)
		{
			// An index past the end of the array returns without drawing.
			if(m_sarrAxisVText == null || iTextID > m_sarrAxisVText.Length-1)
			{
				return;
			}
			string sText = m_sarrAxisVText[iTextID];

			SizeF sizeText = e.Graphics.MeasureString(sText,m_oAxisFont);
			// The label box ends AxisPixelLength left of the child and is centred vertically on
			// the tick: text 12 high on a tick at y 100 spans y 94 to 106.
			RectangleF rectf = new RectangleF(new PointF(ctlChart.Left-AxisPixelLength-sizeText.Width,iCenterLineBottom-sizeText.Height/2),sizeText);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(sText,m_oAxisFont,this.m_AxisBrush,rectf,sf);
			sf.Dispose();

		}
		void DrawHAxisDetailText(int iTextID,int iCenterLineLeft,PaintEventArgs e)
		{
			if(m_sarrAxisHText == null || iTextID > m_sarrAxisHText.Length-1)
			{
				return;
			}
			string sText = this.m_sarrAxisHText[iTextID];
			SizeF sizeText = e.Graphics.MeasureString(sText,m_oAxisFont);
			// The box is centred horizontally on the tick, and its top sits at the tick's lower
			// end.
			RectangleF rectf = new RectangleF(new PointF(iCenterLineLeft-sizeText.Width/2,ctlChart.Bottom+AxisPixelLength),sizeText);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment =  StringAlignment.Center ;
			e.Graphics.DrawString(sText,m_oAxisFont,this.m_AxisBrush,rectf,sf);
			sf.Dispose();

		}
		private void DrawVAxisDecriptionText(PaintEventArgs e)
		{
			if(m_sAxisDescV == null)
			{
				return;
			}
		
			SizeF sizeText = e.Graphics.MeasureString(m_sAxisDescV,m_oAxisFont);
			// Text is measured as horizontal, so the box for vertical text swaps width and height.
			// It sits two text heights left of the ticks and is centred along the child's height.
			PointF pPoint = new PointF(ctlChart.Left-AxisPixelLength-(2*sizeText.Height),ctlChart.Top+(ctlChart.Height/2-sizeText.Width/2));
			RectangleF rectf = new RectangleF(pPoint.X,pPoint.Y,sizeText.Height,sizeText.Width);
			StringFormat sf = new StringFormat();
			sf.FormatFlags = StringFormatFlags.DirectionVertical;
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment =  StringAlignment.Center ;
			e.Graphics.DrawString(m_sAxisDescV,m_oAxisFont,this.m_AxisBrush,rectf,sf);
			sf.Dispose();
		}

		private void DrawHAxisDecriptionText(PaintEventArgs e)
		{
			if(m_sAxisDescH == null)
			{
				return;
			}
			SizeF sizeText = e.Graphics.MeasureString(m_sAxisDescH,m_oAxisFont);
			// Placed one text height below the tick ends, which leaves the first text row for the
			// tick labels, and centred under the child.
			PointF pPoint = new PointF(ctlChart.Left+(ctlChart.Width/2-sizeText.Width/2),ctlChart.Bottom+AxisPixelLength+(sizeText.Height));
			RectangleF rectf = new RectangleF(pPoint,sizeText);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment =  StringAlignment.Center ;
			e.Graphics.DrawString(m_sAxisDescH,m_oAxisFont,this.m_AxisBrush,rectf,sf);
			sf.Dispose();
		}


		private void DrawHeaderText(PaintEventArgs e)
		{
			if(m_sHeader == null)
			{
				return;
			}
			SizeF sizeText = e.Graphics.MeasureString(m_sHeader,m_oHeaderFont);
			// The header band starts at the control's top-left corner and is as wide as the child,
			// not as this control.
			RectangleF rectf = new RectangleF(0,0,ctlChart.Width,sizeText.Height);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment =  StringAlignment.Center ;
			e.Graphics.DrawString(m_sHeader,m_oHeaderFont,this.m_AxisBrush,rectf,sf);
			sf.Dispose();

		}

		#endregion


		private void ctlChartDiagram_Resize(object sender, System.EventArgs e)
		{
			// Re-applies the scale maxima and repaints, so the axes follow the child's new bounds.
			this.UpdateCtl();
		}




	}
}
