/*
 * Two line charts over virtual points. ChartFibreCurve joins integer points in the order they were
 * added and puts a marker on each one. ChartMinMaxFibreCurve first shades the band between each
 * point's minimum and maximum and draws a bar from maximum to minimum at each point. It then draws
 * the average line with markers. Points stay in virtual units and are converted through the
 * assigned scaler on every paint, so the scaler must be set before PaintIt and the scaler-update
 * hook has nothing to cache. Markers are temporary ChartPoint objects built during painting.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace ElroRix.Chart.Diagrams
{
    public class ChartFibreCurve : ChartBase
    {
        private Pen m_oCrossPen = new Pen(Color.Red, 1);
        /// <summary>
        /// Holds boxed Point values in the order they were added; that order decides how the line
        /// connects them.
        /// </summary>
        private ArrayList m_oPoints = new ArrayList();
        private eChartPointStyle m_eStyle = eChartPointStyle.eRectangle;

        public ChartFibreCurve()
        {
        }

        public Pen CrossPen
        {
            get { return m_oCrossPen; }
            set { m_oCrossPen = value; }
        }

        public ChartFibreCurve(Pen LinePen, eChartPointStyle PointStyle)
        {
            Pen = LinePen;
            this.PointStyle = PointStyle;
        }

        public ChartFibreCurve(Pen LinePen, Pen CrossPen, eChartPointStyle PointStyle)
        {
            Pen = LinePen;
            this.CrossPen = CrossPen;
            this.PointStyle = PointStyle;
        }

        public void AddPoint(Point p)
        {
            m_oPoints.Add(p);
        }

        public void AddPoint(int x, int y)
        {
            m_oPoints.Add(new Point(x, y));
        }

        public eChartPointStyle PointStyle
        {
            get { return m_eStyle; }
            set { m_eStyle = value; }
        }

        protected override void InternalScalerUpdated()
        {
        }

        protected override void InternalPaintIt(PaintEventArgs e)
        {
            // The first point only sets the starting position, and each later point draws a
            // segment from the previous one. A single point therefore draws no line, and an empty
            // list draws nothing.
            bool bFirstPoint = true;
            Point p = new Point(0, 0);

            foreach (Point pVirtual in m_oPoints)
            {
                if (bFirstPoint)
                {
                    p = ChartScaler.AdjustPoint(pVirtual);
                    bFirstPoint = false;
                }
                else
                {
                    Point pFuture = ChartScaler.AdjustPoint(pVirtual);
                    e.Graphics.DrawLine(Pen, p, pFuture);
                    p = pFuture;
                }
            }

            foreach (Point pVirtual in m_oPoints)
            {
                // Each marker takes CrossPen as its outline, and its fill stays the ChartBase
                // default. Assigning the scaler before painting is what computes the marker's hot
                // spot.
                ChartPoint cp = new ChartPoint(pVirtual.X, pVirtual.Y, CrossPen, PointStyle);
                cp.ChartScaler = ChartScaler;
                cp.PaintIt(e);
            }
        }
    }

    public class ChartMinMaxFibreCurve : ChartBase
    {
        private Pen m_oCrossPen = new Pen(Color.Red, 1);
        private ArrayList m_oPoints = new ArrayList();
        private eChartPointStyle m_eStyle = eChartPointStyle.eRectangle;

        public ChartMinMaxFibreCurve()
        {
            FillBrush = Brushes.Silver;
        }

        public Pen CrossPen
        {
            get { return m_oCrossPen; }
            set { m_oCrossPen = value; }
        }

        public ChartMinMaxFibreCurve(Pen LinePen, eChartPointStyle PointStyle)
        {
            FillBrush = Brushes.Silver;
            Pen = LinePen;
            this.PointStyle = PointStyle;
        }

        public ChartMinMaxFibreCurve(Pen LinePen, Pen CrossPen, eChartPointStyle PointStyle)
        {
            FillBrush = Brushes.Silver;
            Pen = LinePen;
            this.CrossPen = CrossPen;
            this.PointStyle = PointStyle;
        }

        /// <summary>
        /// The arguments arrive as x, average, max, min, while TriplePoint takes min before
        /// average.
        /// </summary>
        public void AddPoint(float x, float fAverage, float fMax, float fMin)
        {
            m_oPoints.Add(new TriplePoint(x, fMin, fAverage, fMax));
        }

        public eChartPointStyle PointStyle
        {
            get { return m_eStyle; }
            set { m_eStyle = value; }
        }

        protected override void InternalScalerUpdated()
        {
        }

        protected override void InternalPaintIt(PaintEventArgs e)
        {
            // Maximum points fill the array from the front and minimum points from the back. The
            // polygon therefore runs along the maxima from left to right and back along the
            // minima. With three points, slots 0 to 2 hold max 0, 1, 2 and slots 3 to 5 hold min
            // 2, 1, 0.
            int nPointCount = m_oPoints.Count*2;

            PointF[] pList = new PointF[m_oPoints.Count*2];

            int c = 0;
            foreach (TriplePoint pVirtual in m_oPoints)
            {
                pList[c] = ChartScaler.AdjustPoint(pVirtual.PointFMax);
                pList[nPointCount - 1 - c] = ChartScaler.AdjustPoint(pVirtual.PointFMin);
                c++;
            }

            // The gradient spans the whole paint area at 90 degrees, so the band's shade depends
            // on its height on screen, not on the band's own extent.
            Rectangle r = ChartScaler.PaintingRect;
            using (System.Drawing.Drawing2D.LinearGradientBrush oFill = new System.Drawing.Drawing2D.LinearGradientBrush(r, Color.LightGray,
                                                                                    Color.WhiteSmoke, 90))
                e.Graphics.FillPolygon(oFill, pList);

            using (Pen oOutlinePen = new Pen(Brushes.LightGray, 1))
                e.Graphics.DrawPolygon(oOutlinePen, pList);

            // pList[i] and pList[nPointCount - 1 - i] are the maximum and minimum of the same
            // point, so each bar joins them vertically.
            using (Pen oBarPen = new Pen(Brushes.LightGray, 2))
            for (int i = 0; i < m_oPoints.Count; i++)
            {
                e.Graphics.DrawLine(oBarPen, pList[i], pList[nPointCount - 1 - i]);
            }

            bool bFirstPoint = true;
            PointF p = new Point(0, 0);

            foreach (TriplePoint pVirtual in m_oPoints)
            {
                if (bFirstPoint)
                {
                    p = ChartScaler.AdjustPoint(pVirtual.PointFAverage);
                    bFirstPoint = false;
                }
                else
                {
                    PointF pFuture = ChartScaler.AdjustPoint(pVirtual.PointFAverage);
                    e.Graphics.DrawLine(Pen, p, pFuture);
                    p = pFuture;
                }
            }

            foreach (TriplePoint pVirtual in m_oPoints)
            {
                // Markers use CrossPen and PointStyle, as on ChartFibreCurve.
                ChartPoint cp = new ChartPoint(pVirtual.X, pVirtual.Average);
                cp.Pen = CrossPen;
                cp.PointStyle = PointStyle;
                cp.ChartScaler = ChartScaler;
                cp.PaintIt(e);
            }
        }

        /// <summary>
        /// One sample: an x position and three y values. The PointF properties pair X with each
        /// value so it can be scaled.
        /// </summary>
        protected class TriplePoint
        {
            public float X, Average, Min, Max;

            public TriplePoint(float fX, float fMin, float fAverage, float fMax)
            {
                X = fX;
                Average = fAverage;
                Min = fMin;
                Max = fMax;
            }

            public PointF PointFAverage
            {
                get { return new PointF(X, Average); }
            }

            public PointF PointFMin
            {
                get { return new PointF(X, Min); }
            }

            public PointF PointFMax
            {
                get { return new PointF(X, Max); }
            }
        }
    }
}
