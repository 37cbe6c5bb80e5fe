/*
 * A single data point, drawn as a square, circle or cross of Size pixels around its virtual
 * position. The pixel hot spot is computed when a scaler is assigned. It then serves both as the
 * drawing area and for hit testing. The hint shows the virtual coordinates.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ElroRix.Chart.Diagrams
{
    public partial class ChartPoint : ChartBase
    {
        private eChartPointStyle m_eStyle = eChartPointStyle.eRectangle;

        /// <summary>
        /// Changing Size, X or Y after a scaler has been assigned does not move the hot spot until
        /// a scaler is assigned again.
        /// </summary>
        private int m_iSize = 5;
        private float m_fX = 0.0F;
        private float m_fY = 0.0F;
        private int m_iRealX;
        private int m_iRealY;

        private System.Drawing.Rectangle m_oHotSpotRect;

        public ChartPoint()
        {
        }

        public ChartPoint(float x, float y)
        {
            m_fX = x;
            m_fY = y;
        }

        public ChartPoint(int x, int y, Brush FillBrush)
        {
            m_fX = x;
            m_fY = y;
            this.FillBrush = FillBrush;
        }

        public ChartPoint(int x, int y, Brush FillBrush, eChartPointStyle PointStyle)
        {
            m_fX = x;
            m_fY = y;
            this.FillBrush = FillBrush;
            this.PointStyle = PointStyle;
        }

        public ChartPoint(int x, int y, Pen Pen, eChartPointStyle PointStyle)
        {
            m_fX = x;
            m_fY = y;
            this.Pen = Pen;
            this.PointStyle = PointStyle;
        }

        public eChartPointStyle PointStyle
        {
            get { return m_eStyle; }
            set { m_eStyle = value; }
        }

        public int Size
        {
            get { return m_iSize; }
            set { m_iSize = value; }
        }

        public float Y
        {
            get { return m_fY; }
            set { m_fY = value; }
        }

        public float X
        {
            get { return m_fX; }
            set { m_fX = value; }
        }

        /// <summary>
        /// The pixel position and the hot spot, Size wide and centred on the point.
        /// </summary>
        protected override void InternalScalerUpdated()
        {
            if (ChartScaler == null)
                return;
            m_iRealX = (int) ChartScaler.AdjustLeft(m_fX);
            m_iRealY = (int) ChartScaler.AdjustTop(m_fY);
            // Size / 2 truncates. With Size 5 at pixel 40,60 the hot spot spans 38,58 to 43,63,
            // centred exactly; even sizes cannot be centred exactly.
            m_oHotSpotRect = new Rectangle(m_iRealX - m_iSize/2, m_iRealY - m_iSize/2, m_iSize, m_iSize);
        }

        protected override void InternalPaintIt(PaintEventArgs e)
        {
            Rectangle r = m_oHotSpotRect;

            // Each style is tested on its own, and a value matching none of the three draws
            // nothing.
            if (PointStyle == eChartPointStyle.eRectangle)
            {
                e.Graphics.FillRectangle(FillBrush, r);
                e.Graphics.DrawRectangle(Pen, r);
            }

            if (PointStyle == eChartPointStyle.eCircle)
            {
                e.Graphics.FillEllipse(FillBrush, r);
                e.Graphics.DrawEllipse(Pen, r);
            }

            if (PointStyle == eChartPointStyle.eCross)
            {
                // The cross is the two diagonals of the hot spot and uses only Pen, ignoring
                // FillBrush.
                e.Graphics.DrawLine(Pen, r.X, r.Y, r.X + r.Width, r.Y + r.Height);
                e.Graphics.DrawLine(Pen, r.X + r.Width, r.Y, r.X, r.Y + r.Height);
            }
        }

        protected override bool InternalHitTest(MouseEventArgs e)
        {
            return HitTestHotSpotRect(m_oHotSpotRect, e);
        }

        public override string GetHint()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();


            // X and Y use default number formatting and are separated by a newline, a carriage
            // return and a slash.
            sb.AppendFormat("{0} \n\r/ {1}", X.ToString(), Y.ToString());

            return sb.ToString();
        }
    }
}
