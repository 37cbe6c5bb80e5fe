/*
 * Maps chart coordinates, counted in whole scale steps, to pixel positions inside a paint area
 * whose origin is the top-left corner. The constructor and every setter store their value and then
 * call Recalculate, which works out how many pixels one step spans on each axis. The Adjust
 * methods multiply by those step sizes. AdjustTop also flips the vertical axis, so virtual zero
 * lands on the bottom edge.
 */
using System.Drawing;

namespace ElroRix.Chart
{
    public class ChartScaler
    {
        /// <summary>
        /// Pixels per horizontal step. It stays 1 until a nonzero horizontal maximum is set, and it
        /// keeps its last value if the maximum later becomes zero.
        /// </summary>
        private int m_iStepH = 1;
        private int m_iStepV = 1;
        private Size m_sPaintArea;
        private int m_iMaxStepsV;
        private int m_iMaxStepsH;

        public ChartScaler()
        {
        }

        public ChartScaler(int iTotalWidth, int iTotalHeight, int iMaxH, int iMaxV)
        {
            m_iMaxStepsH = iMaxH;
            m_iMaxStepsV = iMaxV;

            m_sPaintArea.Width = iTotalWidth;
            m_sPaintArea.Height = iTotalHeight;

            Recalculate();
        }

        public Rectangle PaintingRect
        {
            get { return new Rectangle(new Point(0, 0), m_sPaintArea); }
        }

        public Size PaintingArea
        {
            get { return m_sPaintArea; }
            set
            {
                m_sPaintArea = value;
                Recalculate();
            }
        }

        public int MaximumVertically
        {
            get { return m_iMaxStepsV; }
            set
            {
                m_iMaxStepsV = value;
                Recalculate();
            }
        }

        public int MaximumHorizontally
        {
            get { return m_iMaxStepsH; }
            set
            {
                m_iMaxStepsH = value;
                Recalculate();
            }
        }

        /// <summary>
        /// Integer division truncates: a width of 200 split into 7 steps gives 28 pixels per step,
        /// so the last 4 pixels are never reached. A zero maximum is skipped so that nothing is
        /// divided by zero.
        /// </summary>
        private void Recalculate()
        {
            if (m_iMaxStepsH != 0)
            {
                m_iStepH = m_sPaintArea.Width/m_iMaxStepsH;
            }
            if (m_iMaxStepsV != 0)
            {
                m_iStepV = m_sPaintArea.Height/m_iMaxStepsV;
            }
        }

        /// <summary>
        /// Only the position is scaled, and the vertical axis is not flipped; width and height pass
        /// through unchanged.
        /// </summary>
        public Rectangle AdjustPosition(Rectangle rec)
        {
            Rectangle r = new Rectangle(rec.Left*m_iStepH, rec.Top*m_iStepV,
                                        rec.Width, rec.Height);

            return r;
        }

        public int AdjustWidth(int iVirtualWidth)
        {
            return iVirtualWidth*m_iStepH;
        }

        public float AdjustWidth(float fVirtualWidth)
        {
            // A fractional input keeps its fraction, but the step it is multiplied by is still the
            // truncated integer.
            return fVirtualWidth*m_iStepH;
        }

        public int AdjustHeight(int iVirtualHeight)
        {
            return iVirtualHeight*m_iStepV;
        }

        public float AdjustHeight(float fVirtualHeight)
        {
            return fVirtualHeight*m_iStepV;
        }

        public Point AdjustPoint(Point p)
        {
            return new Point(AdjustLeft(p.X), AdjustTop(p.Y));
        }

        public PointF AdjustPoint(PointF p)
        {
            return new PointF(AdjustLeft(p.X), AdjustTop(p.Y));
        }

        public int AdjustLeft(int iVirtualLeft)
        {
            return iVirtualLeft*m_iStepH;
        }

        /// <summary>
        /// Flips the axis: with a height of 100 and 10 pixels per step, virtual 0 maps to 100 (the
        /// bottom edge) and virtual 4 maps to 60.
        /// </summary>
        public int AdjustTop(int iVirtualTop)
        {
            return m_sPaintArea.Height - iVirtualTop*m_iStepV;
        }

        public float AdjustLeft(float fVirtualLeft)
        {
            return fVirtualLeft*m_iStepH;
        }

        public float AdjustTop(float fVirtualTop)
        {
            return m_sPaintArea.Height - fVirtualTop*m_iStepV;
        }
    }
}
