/*
 * Draws one filled bar inside the canvas rectangle that GetCanvasClientRec returns, with optional
 * frame lines, and lays all of it out by CtlOrientation. InitializeComponent hooks the Paint
 * handler, which clears to the parent's back colour and then draws the bar, centre line, bottom
 * line, after edge and before edge in that order before calling DoPaint. The bar's length is
 * BarValueHigher as a share of CanvasValueMax, and its thickness is BarWidthPercent of the canvas
 * across the bar. Most setters call Invalidate so the next paint picks up the new value; the
 * colour setters and CanvasCenterLine only store it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElroRix.SingleGrafBar
{
    public class ctlSingleGrafBar : ctlLegendBase
    {               

        #region Fields

        /// <summary>
        /// Divisor for the bar length in DrawBar; while it is 0 no bar is drawn.
        /// </summary>
        protected Decimal m_dCanvasMax;
        protected Decimal m_dCanvasMin;
        protected Decimal m_dBarMax;
        protected Decimal m_dBarMin;
        
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Gates both DrawCenterLine and DrawBottomLine, so turning it off hides both lines.
        /// </summary>
        protected bool m_bDrawCenterLine = true;
        protected bool m_bDrawEdgeAfterLine = true;
        protected bool m_bDrawEdgeBeforeLine = true;
        /// <summary>
        /// One brush for every frame line: the centre, bottom and both edge lines each build a
        /// 1-pixel pen from it.
        /// </summary>
        protected Brush m_oFrameColor = Brushes.DarkGray;
        protected Brush m_oBarColor = Brushes.Orange ;
        /// <summary>
        /// Bar thickness as a percentage of the canvas across the bar; GetBarClientRec applies it
        /// without a range check.
        /// </summary>
        protected int m_iBarWidthPercent = 50 ;

        #endregion

        #region Properties

        /// <summary>
        /// The setter does not call Invalidate, so a change shows only on the next repaint
        /// triggered elsewhere.
        /// </summary>
        public bool CanvasCenterLine
        {
            get { return m_bDrawCenterLine; }
            set { m_bDrawCenterLine = value; }
        }

        public bool DrawEdgeAfterLine
        {
            get { return m_bDrawEdgeAfterLine; }
            set
            {
                m_bDrawEdgeAfterLine = value;
                Invalidate();
            }
        }

        public bool DrawEdgeBeforeLine
        {
            get { return m_bDrawEdgeBeforeLine; }
            set
            {
                m_bDrawEdgeBeforeLine = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Exposes the shared frame brush, so it colours the edge and bottom lines too, not only
        /// the centre line; no repaint is requested.
        /// </summary>
        public Brush CanvasCenterLineColor
        {
            get { return m_oFrameColor; }
            set { m_oFrameColor = value; }
        }

        public Decimal CanvasValueMax
        {
            get { return m_dCanvasMax; }
            set
            {
                m_dCanvasMax = value;
                Invalidate();
            }
        }

        public Decimal CanvasValueMin
        {
            get { return m_dCanvasMin; }
            set
            {
                m_dCanvasMin = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Sets both canvas bounds and asks for a single repaint instead of one per property.
        /// </summary>
        public void CanvasValueSetAll(Decimal dValLower, Decimal dValHigher)
        {
            m_dCanvasMin = dValLower;
            m_dCanvasMax = dValHigher;
            Invalidate();
        }

        /// <summary>
        /// Used by DrawBar to fill the bar; setting it does not invalidate.
        /// </summary>
        public Brush BarColor
        {
            get { return m_oBarColor; }
            set { m_oBarColor = value; }
        }

        public int BarWidthPercent
        {
            get { return m_iBarWidthPercent; }
            set
            {
                m_iBarWidthPercent = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The value the bar's length stands for; DrawBar scales it against CanvasValueMax, so a
        /// value above the maximum draws a bar longer than its area.
        /// </summary>
        public Decimal BarValueHigher
        {
            get { return m_dBarMax; }
            set
            {
                m_dBarMax = value;
                Invalidate();
            }
        }

        public Decimal BarValueLower
        {
            get { return this.m_dBarMin; }
            set
            {
                this.m_dBarMin = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets both bar values with one repaint request, like CanvasValueSetAll.
        /// </summary>
        public void BarValueSetAll(Decimal dBarValLower, Decimal dBarValHigher)
        {
            this.m_dBarMin = dBarValLower;
            this.m_dBarMax = dBarValHigher;
            this.Invalidate();
        }

        #endregion


        #region Constructor

        public ctlSingleGrafBar()
        {
            InitializeComponent();
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Parent must be set, since its BackColor clears the surface. The order sets the stacking:
        /// lines drawn after the bar lie over it, and DoPaint draws last, over everything.
        /// </summary>
        private void ctlSingleGrafBar_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(this.Parent.BackColor);
            
            DrawBar(e);
            DrawCenterLine(e);
            DrawBottomLine(e);
            this.DoDrawEdgeAfterLine(e);
            this.DoDrawEdgeBeforeLine(e);

            this.DoPaint(e); 
        }

        private void DrawBar(PaintEventArgs e)
        {
            // Guards the decimal division below, which would otherwise throw
            // DivideByZeroException.
            if ((0m) == this.CanvasValueMax)
            {
                return;
            }
            Rectangle recBarArea = GetBarClientRec();
            Rectangle rectBar = new Rectangle();
            if (this.CtlOrientation == eCtlOrientation.eVertical)
            {
                rectBar.X = recBarArea.X;
                rectBar.Width = recBarArea.Width;
                decimal dHeight = recBarArea.Height;
                // Decimal arithmetic keeps the fraction until the int cast truncates it. Example:
                // area height 40, max 100, value 25 gives 40 / 100 * 25 = 10 pixels.
                dHeight = dHeight / this.CanvasValueMax * this.BarValueHigher;
                rectBar.Height = (int)dHeight;
                // Anchors the bar to the bottom of the area so it grows upward; in the example
                // above the bar starts 30 pixels below the area's top.
                rectBar.Y = recBarArea.Y + (recBarArea.Height - rectBar.Height);
            }
            else
            {
                rectBar.X = recBarArea.X;
                rectBar.Y = recBarArea.Y;
                rectBar.Height = recBarArea.Height;
                Decimal dWidth = recBarArea.Width;
                dWidth = dWidth / this.CanvasValueMax * this.BarValueHigher;
                rectBar.Width = (int)dWidth;
            }

            // The fill comes first so the 1-pixel black outline stays visible on top of it.
            e.Graphics.FillRectangle(this.m_oBarColor, rectBar);
            using (Pen p = new Pen(Brushes.Black, 1))
                e.Graphics.DrawRectangle(p, rectBar);
        }

        private void gb_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the band the bar may occupy: the full canvas length along the bar and
        /// BarWidthPercent of the canvas across it, centred.
        /// </summary>
        protected Rectangle GetBarClientRec()
        {
            Rectangle recCanvas = GetCanvasClientRec();
            Rectangle rectBar = new Rectangle();
            if (this.CtlOrientation == eCtlOrientation.eVertical)
            {
                rectBar.Y = recCanvas.Y;
                rectBar.Height = recCanvas.Height;
                Decimal dWidth = recCanvas.Width;
                // Dividing by 100 in decimal keeps fractions; a width of 75 at 50 percent gives
                // 37.5, truncated to 37.
                dWidth = (dWidth / 100) * this.BarWidthPercent;
                rectBar.Width = (int)dWidth;
                // Centres from 0 rather than from recCanvas.X. Example: canvas width 312 at 50
                // percent gives a 156-wide band starting at X = 78.
                rectBar.X = (recCanvas.Width - rectBar.Width) / 2;
            }
            else
            {
                rectBar.X = recCanvas.X;
                rectBar.Width = recCanvas.Width;
                Decimal dHeight = recCanvas.Height;
                dHeight = (dHeight / 100) * this.BarWidthPercent;
                rectBar.Height = (int)dHeight;
                rectBar.Y = recCanvas.Top + (recCanvas.Height - rectBar.Height) / 2;
            }
            return rectBar;
        }

        /// <summary>
        /// Draws the baseline the bar grows from, gated by the centre-line flag rather than a flag
        /// of its own.
        /// </summary>
        private void DrawBottomLine(PaintEventArgs e)
        {
            if (!this.m_bDrawCenterLine)
            {
                return;
            }
            Rectangle recCanvas = GetCanvasClientRec();
            Point ptStart = new Point();
            Point ptEnd = new Point();
            if (this.CtlOrientation == eCtlOrientation.eVertical)
            {
                // Vertical: a horizontal line along the canvas bottom; horizontal: a vertical line
                // down the canvas's left edge.
                ptStart.X = recCanvas.X;
                ptStart.Y = recCanvas.Y + recCanvas.Height;
                ptEnd.X = recCanvas.Right;
                ptEnd.Y = ptStart.Y;
            }
            else
            {
                ptStart.X = recCanvas.X;
                ptStart.Y = recCanvas.Y;

                ptEnd.X = ptStart.X;
                ptEnd.Y = recCanvas.Bottom;
            }
            using (Pen p = new Pen(this.m_oFrameColor, 1))
                e.Graphics.DrawLine(p, ptStart, ptEnd);
        }

        /// <summary>
        /// Draws the top edge when the orientation is eHoricontal, otherwise the left edge, in the
        /// frame colour.
        /// </summary>
        private void DoDrawEdgeBeforeLine(PaintEventArgs e)
        {
            if (!this.m_bDrawEdgeBeforeLine)
            {
                return;
            }
            Rectangle recCanvas = GetCanvasClientRec();
            Point ptStart = new Point();
            Point ptEnd = new Point();
            if (this.CtlOrientation == eCtlOrientation.eHoricontal)
            {
                ptStart.X = recCanvas.Left;
                ptStart.Y = recCanvas.Top;

                ptEnd.X = recCanvas.Right;
                ptEnd.Y = recCanvas.Top;
            }
            else
            {
                ptStart.X = recCanvas.Left;
                ptStart.Y = recCanvas.Top;

                ptEnd.X = recCanvas.Left;
                ptEnd.Y = recCanvas.Bottom;
            }
            using (Pen p = new Pen(this.m_oFrameColor, 1))
                e.Graphics.DrawLine(p, ptStart, ptEnd);
        }

        /// <summary>
        /// Opposite edge to DoDrawEdgeBeforeLine: the bottom edge when eHoricontal, otherwise the
        /// right edge.
        /// </summary>
        private void DoDrawEdgeAfterLine(PaintEventArgs e)
        {
            if (!this.m_bDrawEdgeAfterLine)
            {
                return;
            }
            Rectangle recCanvas = GetCanvasClientRec();
            Point ptStart = new Point();
            Point ptEnd = new Point();
            if (this.CtlOrientation == eCtlOrientation.eHoricontal)
            {
                ptStart.X = recCanvas.Left;
                // Rectangle.Bottom is one past the last row, so subtracting 1 keeps the line
                // inside the canvas.
                ptStart.Y = recCanvas.Bottom - 1;

                ptEnd.X = recCanvas.Right;
                ptEnd.Y = recCanvas.Bottom - 1;
            }
            else
            {
                // Same reason: Right is exclusive, so the line is drawn one pixel in.
                ptStart.X = recCanvas.Right - 1;
                ptStart.Y = recCanvas.Top;

                ptEnd.X = recCanvas.Right - 1;
                ptEnd.Y = recCanvas.Bottom;
            }
            using (Pen p = new Pen(this.m_oFrameColor, 1))
                e.Graphics.DrawLine(p, ptStart, ptEnd);
        }

        /// <summary>
        /// Draws a line through the middle of the canvas along the bar's direction, in the frame
        /// colour.
        /// </summary>
        private void DrawCenterLine(PaintEventArgs e)
        {
            if (!this.m_bDrawCenterLine)
            {
                return;
            }
            Rectangle recCanvas = GetCanvasClientRec();
            Point ptStart = new Point();
            Point ptEnd = new Point();
            if (this.CtlOrientation == eCtlOrientation.eHoricontal)
            {
                ptStart.X = recCanvas.Left;
                // Uses half the height without adding recCanvas.Y, so the line is centred only when the
                // canvas starts at 0.
                ptStart.Y = recCanvas.Height / 2;

                ptEnd.X = recCanvas.Right;
                ptEnd.Y = ptStart.Y;
            }
            else
            {
                // Likewise, uses half the width without adding recCanvas.X.
                ptStart.X = recCanvas.Width / 2;
                ptStart.Y = recCanvas.Top;

                ptEnd.X = ptStart.X;
                ptEnd.Y = recCanvas.Bottom;
            }
            using (Pen p = new Pen(this.m_oFrameColor, 1))
                e.Graphics.DrawLine(p, ptStart, ptEnd);
        }

        #endregion

        #region Designer support and disposal

        /// <summary>
        /// Sets the default 312 by 56 size and attaches the Load and Paint handlers; without the
        /// Paint hookup the control draws nothing.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "ctlSingleGrafBar";
            this.Size = new System.Drawing.Size(312, 56);
            this.Load += new System.EventHandler(this.ctlSingleGrafBar_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctlSingleGrafBar_Paint);
        }

        /// <summary>
        /// Disposes the components container when disposing is true and it exists, then lets the
        /// base class release its resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {         
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void ctlSingleGrafBar_Load(object sender, EventArgs e)
        {

        }

        #endregion
    }
}
