/*
 * Draws one vertical bar at a virtual X, rising from the bottom edge of the paint area to a
 * virtual height Y. Its pixel rectangle is computed only when a scaler is assigned or BarWidth
 * changes. The same rectangle is then reused for painting and for hit testing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ElroRix.Chart.Diagrams
{
    public partial class ChartBarGraph : ChartBase
    {
        private float m_fX = 0.0F;
        private float m_fY = 0.0F;
        private float m_fBarWidth = 0.9F;
        private Rectangle m_oBarRect;

        public ChartBarGraph()
        {
            FillBrush = Brushes.Orange;
        }

        public ChartBarGraph(float x, float y)
        {
            FillBrush = Brushes.Orange;
            m_fX = x;
            m_fY = y;
        }

        public ChartBarGraph(float x, float y, Brush br)
        {
            FillBrush = br;
            m_fX = x;
            m_fY = y;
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
        /// The bar width in scale steps; the default 0.9 leaves a gap between neighbouring bars.
        /// </summary>
        public float BarWidth
        {
            get { return m_fBarWidth; }
            set
            {
                m_fBarWidth = value;
                InternalScalerUpdated();
            }
        }

        /// <summary>
        /// The bar stands on the base line, BarWidth scale steps wide and centred
        /// on X.
        /// </summary>
        protected override void InternalScalerUpdated()
        {
            // Until a scaler is assigned the rectangle stays empty, so nothing visible is drawn
            // and every hit test fails.
            if (ChartScaler == null)
                return;
            // Example: with 20 pixels per horizontal step, 10 per vertical step and a
            // 100-pixel-high area, X 3, Y 4 and width 0.9 give a width of 18, a left edge of 60 -
            // 9 = 51, a top of 60 and a height of 40.
            int iWidth = (int) ChartScaler.AdjustWidth(m_fBarWidth);
            int iLeft = (int) ChartScaler.AdjustLeft(m_fX) - iWidth/2;
            int iTop = (int) ChartScaler.AdjustTop(m_fY);
            m_oBarRect = new Rectangle(iLeft, iTop, iWidth, ChartScaler.PaintingArea.Height - iTop);
        }

        protected override void InternalPaintIt(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(FillBrush, m_oBarRect);
            e.Graphics.DrawRectangle(Pen, m_oBarRect);
        }

        protected override bool InternalHitTest(MouseEventArgs e)
        {
            return HitTestHotSpotRect(m_oBarRect, e);
        }

        public override string GetHint()
        {
            return "BarGrapf";
        }
    }
}
