using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElroRix.SingleGrafBar
{
    /// <summary>
    /// Single-bar gauge. The filled length is BarValueHigher scaled against CanvasValueMax, and it
    /// is drawn inside the canvas rectangle supplied by ctlLegendBase.
    /// </summary>
    public class ctlSingleGrafBar : ctlLegendBase
    {               

        #region 字段定义 

        protected Decimal m_iCanvasMax;
        protected Decimal m_iCanvasMin;
        protected Decimal m_iBarmax;
        protected Decimal m_iBarmin;
        
        private System.ComponentModel.Container components = null;

        protected bool m_bDrawCenterLine = true;
        protected bool m_bDrawEdgeAfterLine = true;
        protected bool m_bDrawEdgeBeforeLine = true;
        protected Brush m_oFrameColor = Brushes.DarkGray;
        protected Brush m_oBarColor = Brushes.Orange ;
        protected int m_iBarWidthPercence = 50 ;

        #endregion

        #region 属性设置

        /// <summary>
        /// Setting this does not call Invalidate, so the change shows only on the next repaint. It
        /// also switches the base line on or off.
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
        /// Shared pen brush for the centre, base and edge lines. Setting it does not repaint.
        /// </summary>
        public Brush CanvasCenterLineColor
        {
            get { return m_oFrameColor; }
            set { m_oFrameColor = value; }
        }

        public Decimal CanvasValueMax
        {
            get { return m_iCanvasMax; }
            set
            {
                m_iCanvasMax = value;
                Invalidate();
            }
        }

        public Decimal CanvasValueMin
        {
            get { return m_iCanvasMin; }
            set
            {
                m_iCanvasMin = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Sets both limits with a single Invalidate instead of two.
        /// </summary>
        public void CanvasValueSetAll(Decimal dValLower, Decimal dValHigher)
        {
            m_iCanvasMin = dValLower;
            m_iCanvasMax = dValHigher;
            Invalidate();
        }

        /// <summary>
        /// Setting this does not repaint; the new colour appears on the next paint.
        /// </summary>
        public Brush BarColor
        {
            get { return m_oBarColor; }
            set { m_oBarColor = value; }
        }

        /// <summary>
        /// Share of the canvas thickness taken by the bar. At 50, a 56 px tall canvas gets a 28 px
        /// bar.
        /// </summary>
        public int BarWidthPercence
        {
            get { return m_iBarWidthPercence; }
            set
            {
                m_iBarWidthPercence = value;
                Invalidate();
            }
        }

        public Decimal BarValueHigher
        {
            get { return m_iBarmax; }
            set
            {
                m_iBarmax = value;
                Invalidate();
            }
        }

        public Decimal BarValueLower
        {
            get { return this.m_iBarmin; }
            set
            {
                this.m_iBarmin = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets both bar values with a single repaint.
        /// </summary>
        public void BarValueSetAll(Decimal dBarValLower, Decimal dBarValHigher)
        {
            this.m_iBarmin = dBarValLower;
            this.m_iBarmax = dBarValHigher;
            this.Invalidate();
        }

        #endregion


        #region 构造函数

        public ctlSingleGrafBar()
        {
            InitializeComponent();
        }

        #endregion

        #region 绘制系列函数

        /// <summary>
        /// Needs Parent to be set, because the background is cleared to the parent's colour. The
        /// bar is filled first so the lines drawn after it stay on top.
        /// </summary>
        private void ctlBarGraf1_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(this.Parent.BackColor);
            
            DrawBar(e);
            DrawCenterLine(e);
            DrawBottomLine(e);
            this.DoDrawEdgeAfterLine(e);
            this.DoDrawEdgeBeforeLine(e);

            // Runs last, so drawing from the base class lands over everything above.
            this.DoPaint(e); 
        }

        private void DrawBar(PaintEventArgs e)
        {
            // Decimal division by zero throws, so a zero maximum skips the bar entirely.
            if ((0m) == this.CanvasValueMax)
            {
                return;
            }
            Rectangle crec = GetBarClientRec();
            Rectangle TobDraw;
            TobDraw = new Rectangle();
            if (this.CtlOrientation == eCtlOrientation.eVertical)
            {
                TobDraw.X = crec.X;
                TobDraw.Width = crec.Width;
                decimal iHei;
                iHei = (decimal)crec.Height;
                // Scales the value to pixels: a 40 px canvas, max 100 and value 25 give 10 px.
                // Dividing before multiplying keeps the decimal fraction until the int cast
                // truncates it.
                iHei = iHei / this.CanvasValueMax * this.BarValueHigher;
                TobDraw.Height = (int)iHei;
                // Pushes the top edge down so the bar grows upward from the bottom: with Y 0,
                // height 40 and bar 10, Y becomes 30.
                TobDraw.Y = crec.Y + (crec.Height - TobDraw.Height);
                TobDraw.Height = (int)iHei;
            }
            else
            {
                TobDraw.X = crec.X;
                TobDraw.Y = crec.Y;
                TobDraw.Height = crec.Height;
                Decimal iWid;
                iWid = (Decimal)crec.Width;
                // For example, a 200 px width, max 100 and value 60 give a 120 px bar growing
                // right from the left edge.
                iWid = iWid / this.CanvasValueMax * this.BarValueHigher;
                TobDraw.Width = (int)iWid;
            }

            e.Graphics.FillRectangle(this.m_oBarColor, TobDraw);
            using (Pen p = new Pen(Brushes.Black, 1))
                e.Graphics.DrawRectangle(p, TobDraw);
        }

        private void gb_Enter(object sender, EventArgs e)
        {
        }

        protected Rectangle GetBarClientRec()
        {
            Rectangle crec = GetCanvasClientRec();
            Rectangle tobret;
            tobret = new Rectangle();
            if (this.CtlOrientation == eCtlOrientation.eVertical)
            {
                tobret.Y = crec.Y;
                tobret.Height = crec.Height;
                Decimal iWid = (Decimal)crec.Width;
                // For example, a 100 px width at 50 percent gives 50 px.
                iWid = (iWid / ((Decimal)100)) * (Decimal)this.BarWidthPercence;
                tobret.Width = (int)iWid;
                // Centres the bar across the width: (100 - 50) / 2 = 25.
                tobret.X = (crec.Width - tobret.Width) / 2;
            }
            else
            {
                tobret.X = crec.X;
                tobret.Width = crec.Width;
                Decimal iHei = (Decimal)crec.Height;
                iHei = (iHei / ((Decimal)100)) * (Decimal)this.BarWidthPercence;
                tobret.Height = (int)iHei;
                // Centres the bar vertically inside the canvas, offset from its top.
                tobret.Y = crec.Top + (crec.Height - tobret.Height) / 2;
            }
            return tobret;
        }

        private void DrawBottomLine(PaintEventArgs e)
        {
            // The base line follows the centre-line flag; it has no switch of its own.
            if (!this.m_bDrawCenterLine)
            {
                return;
            }
            Rectangle crec = GetCanvasClientRec();
            Point tobp1;
            tobp1 = new Point();
            Point tobp2;
            tobp2 = new Point();
            if (this.CtlOrientation == eCtlOrientation.eVertical)
            {
                tobp1.X = crec.X;
                tobp1.Y = crec.Y + crec.Height;
                tobp2.X = crec.Right;
                tobp2.Y = tobp1.Y;
            }
            else
            {
                tobp1.X = crec.X;
                tobp1.Y = crec.Y;

                tobp2.X = tobp1.X;
                tobp2.Y = crec.Bottom;
            }
            using (Pen p = new Pen(this.m_oFrameColor, 1))
                e.Graphics.DrawLine(p, tobp1, tobp2);
        }

        private void DoDrawEdgeBeforeLine(PaintEventArgs e)
        {
            if (!this.m_bDrawEdgeBeforeLine)
            {
                return;
            }
            Rectangle crec = GetCanvasClientRec();
            Point tobp1;
            tobp1 = new Point();
            Point tobp2;
            tobp2 = new Point();
            if (this.CtlOrientation == eCtlOrientation.eHoricontal)
            {
                tobp1.X = crec.Left;
                tobp1.Y = crec.Top;

                tobp2.X = crec.Right;
                tobp2.Y = crec.Top;
            }
            else
            {
                tobp1.X = crec.Left;
                tobp1.Y = crec.Top;

                tobp2.X = crec.Left;
                tobp2.Y = crec.Bottom;
            }
            using (Pen p = new Pen(this.m_oFrameColor, 1))
                e.Graphics.DrawLine(p, tobp1, tobp2);
        }

        private void DoDrawEdgeAfterLine(PaintEventArgs e)
        {
            if (!this.m_bDrawEdgeAfterLine)
            {
                return;
            }
            Rectangle crec = GetCanvasClientRec();
            Point tobp1;
            tobp1 = new Point();
            Point tobp2;
            tobp2 = new Point();
            if (this.CtlOrientation == eCtlOrientation.eHoricontal)
            {
                tobp1.X = crec.Left;
                // Rectangle.Bottom is one past the last row, so subtracting 1 keeps the line
                // inside the canvas.
                tobp1.Y = crec.Bottom - 1;

                tobp2.X = crec.Right;
                tobp2.Y = crec.Bottom - 1;
            }
            else
            {
                // Right is exclusive as well, so subtracting 1 keeps the line on the last visible
                // column.
                tobp1.X = crec.Right - 1;
                tobp1.Y = crec.Top;

                tobp2.X = crec.Right - 1;
                tobp2.Y = crec.Bottom;
            }
            using (Pen p = new Pen(this.m_oFrameColor, 1))
                e.Graphics.DrawLine(p, tobp1, tobp2);
        }

        private void DrawCenterLine(PaintEventArgs e)
        {
            if (!this.m_bDrawCenterLine)
            {
                return;
            }
            Rectangle crec = GetCanvasClientRec();
            Point tobp1;
            tobp1 = new Point();
            Point tobp2;
            tobp2 = new Point();
            if (this.CtlOrientation == eCtlOrientation.eHoricontal)
            {
                tobp1.X = crec.Left;
                // Uses half the height without adding crec.Y, so the line is centred only when the
                // canvas starts at 0.
                tobp1.Y = crec.Height / 2;

                tobp2.X = crec.Right;
                tobp2.Y = tobp1.Y;
            }
            else
            {
                // Likewise, uses half the width without adding crec.X.
                tobp1.X = crec.Width / 2;
                tobp1.Y = crec.Top;

                tobp2.X = tobp1.X;
                tobp2.Y = crec.Bottom;
            }
            using (Pen p = new Pen(this.m_oFrameColor, 1))
                e.Graphics.DrawLine(p, tobp1, tobp2);
        }

        #endregion

        #region 对象显示事件/释放

        private void InitializeComponent()
        {
            this.Name = "ctlBarGraf1";
            this.Size = new System.Drawing.Size(312, 56);
            this.Load += new System.EventHandler(this.ctlBarGraf1_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctlBarGraf1_Paint);
        }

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

        private void ctlBarGraf1_Load(object sender, EventArgs e)
        {

        }

        #endregion
    }
}
