/*
 * Base for all drawable chart elements: it holds the pen, the fill brush and the scaler, and it
 * forwards painting and hit testing to derived classes. Assigning ChartScaler triggers
 * InternalScalerUpdated, where subclasses recompute their cached pixel geometry. A scaler must
 * therefore be assigned before PaintIt is called.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ElroRix.Chart.Diagrams
{
    public abstract class ChartBase
    {
        private ChartScaler m_oScaler;
        private Pen m_oPen = new Pen(Color.Black, 1);
        private Brush m_oFillBrush = Brushes.Red;

        public ChartBase()
        {
        }

        protected abstract void InternalScalerUpdated();
        protected abstract void InternalPaintIt(PaintEventArgs e);

        public void PaintIt(PaintEventArgs e)
        {
            InternalPaintIt(e);
        }

        public Pen Pen
        {
            get { return m_oPen; }
            set { m_oPen = value; }
        }

        public Brush FillBrush
        {
            get { return m_oFillBrush; }
            set { m_oFillBrush = value; }
        }

        public ChartScaler ChartScaler
        {
            get { return m_oScaler; }
            set
            {
                m_oScaler = value;
                InternalScalerUpdated();
            }
        }

        protected virtual bool InternalHitTest(MouseEventArgs e)
        {
            return false;
        }

        public bool HitTest(MouseEventArgs e)
        {
            return InternalHitTest(e);
        }

        public virtual string GetHint()
        {
            return "Test";
        }

        /// <summary>
        /// The strict comparisons leave the border out: for a rectangle at 10,10 of size 5, only X
        /// and Y values from 11 to 14 count as hits.
        /// </summary>
        protected bool HitTestHotSpotRect(Rectangle recHotSpot, MouseEventArgs e)
        {
            if (e.X > recHotSpot.Left && e.X < recHotSpot.Right)
                if (e.Y > recHotSpot.Top && e.Y < recHotSpot.Bottom)
                {
                    return true;
                }

            return false;
        }
    }
}
