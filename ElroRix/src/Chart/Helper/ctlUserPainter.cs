/*
 * A WinForms control that paints a gradient background, optional grid lines and a list of chart
 * elements. It also shows a tooltip with the hint of the chart under the mouse. Each paint builds
 * a fresh ChartScaler from the current control size and scale maxima and assigns it to every
 * chart, which makes the charts recompute their pixel geometry. Resizing or changing a maximum
 * therefore takes effect on the next paint. Charts paint in the order they were added, and mouse
 * hit testing runs in reverse, so the chart drawn on top wins.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ElroRix.Chart;
using ElroRix.Chart.Diagrams;

namespace ElroRix.Chart.Helper
{
    public class ctlUserPainter : UserControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private Container components;

        /// <summary>
        /// The field marked H backs GridLinesVertically and the field marked V backs
        /// GridLinesHorizontally; vertical lines step along the horizontal scale.
        /// </summary>
        private bool m_bGridH = false;
        private bool m_bGridV = false;
        private Color m_oGridColor = Color.Gray;
        /// <summary>
        /// A value of 0 means no scale on that axis: the scaler keeps 1 pixel per step and no grid
        /// lines are drawn.
        /// </summary>
        private int m_iMaxH = 0;
        private int m_iMaxV = 0;
        /// <summary>
        /// Holds ChartBase items. AddChart does not invalidate, so a new chart appears only on the
        /// next repaint.
        /// </summary>
        private ArrayList m_oCharts = new ArrayList();
        private Color m_oColor1 = Color.LightGray;
        private Color m_oColor2 = Color.LightBlue;
        private float m_fAngle = 90;
        private System.Windows.Forms.ToolTip tt2;
        private System.Windows.Forms.ToolTip tt;

        public ctlUserPainter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both tooltips are created inside components, so Dispose releases them along with the
        /// container; tt is the one filled in from mouse movement.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tt2 = new System.Windows.Forms.ToolTip(this.components);
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            // 
            // tt2
            // 
            this.tt2.AutomaticDelay = 20;
            this.tt2.AutoPopDelay = 200;
            this.tt2.InitialDelay = 5000;
            this.tt2.ReshowDelay = 100;
            // 
            // tt
            // 
            this.tt.AutoPopDelay = 500;
            this.tt.InitialDelay = 500;
            this.tt.ReshowDelay = 100;
            // 
            // ctlUserPainter
            // 
            this.Name = "ctlUserPainter";
            this.Size = new System.Drawing.Size(200, 168);
            this.tt2.SetToolTip(this, "xxxx");
            this.Load += new System.EventHandler(this.ctlUserPainter_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctlUserPainter_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctlUserPainter_MouseMove);
        }

        public bool GridLinesVertically
        {
            get { return m_bGridH; }
            set
            {
                m_bGridH = value;
                UpdateCtl();
            }
        }

        public bool GridLinesHorizontally
        {
            get { return m_bGridV; }
            set
            {
                m_bGridV = value;
                UpdateCtl();
            }
        }

        public Color GridColor
        {
            get { return m_oGridColor; }
            set
            {
                m_oGridColor = value;
                UpdateCtl();
            }
        }

        public int ScaleMaxHorizontally
        {
            get { return m_iMaxH; }
            set
            {
                m_iMaxH = value;
                UpdateCtl();
            }
        }

        public int ScaleMaxVertically
        {
            get { return m_iMaxV; }
            set
            {
                m_iMaxV = value;
                UpdateCtl();
            }
        }

        public void AddChart(ChartBase cb)
        {
            m_oCharts.Add(cb);
        }

        private void ctlUserPainter_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r = new Rectangle(0, 0, Width, Height);
            // The final true argument makes the gradient angle follow the rectangle's proportions.
            LinearGradientBrush oBackBrush = new LinearGradientBrush(r, m_oColor1, m_oColor2,
                                                                     m_fAngle, true);
            e.Graphics.FillRectangle(oBackBrush, r);
            oBackBrush.Dispose();

            // Create Scaler
            ChartScaler oScaler = new ChartScaler(Width, Height, m_iMaxH, m_iMaxV);

            Pen GridPen = new Pen(GridColor, 1);

            if (GridLinesHorizontally)
            {
                // Draws only the inner lines, from step 1 up to one below the maximum. With a
                // height of 168 and a maximum of 4, the step is 42 and lines fall at y 126, 84 and
                // 42; a maximum of 0 or 1 draws none.
                for (int c = 1; c < m_iMaxV; c++)
                {
                    int i = oScaler.AdjustTop(c);

                    Point p1 = new Point(0, i);
                    Point p2 = new Point(Width, i);

                    e.Graphics.DrawLine(GridPen, p1, p2);
                }
            }

            if (GridLinesVertically)
            {
                for (int c = 1; c < m_iMaxH; c++)
                {
                    int i = oScaler.AdjustLeft(c);

                    Point p1 = new Point(i, 0);
                    Point p2 = new Point(i, Height);

                    e.Graphics.DrawLine(GridPen, p1, p2);
                }
            }
            GridPen.Dispose();

            // Draw Charts
            foreach (ChartBase oChart in m_oCharts)
            {
                // Reassigning the scaler on each paint triggers every chart's geometry update, so
                // bars and points follow the current size.
                oChart.ChartScaler = oScaler;
                oChart.PaintIt(e);
            }
        }

        /// <summary>
        /// Invalidate only queues a repaint; everything is recomputed in the Paint handler.
        /// </summary>
        private void UpdateCtl()
        {
            Invalidate();
        }

        public Color BackColor1
        {
            get { return m_oColor1; }
            set
            {
                m_oColor1 = value;
                UpdateCtl();
            }
        }

        public Color BackColor2
        {
            get { return m_oColor2; }
            set
            {
                m_oColor2 = value;
                UpdateCtl();
            }
        }

        public float BackColorAngle
        {
            get { return m_fAngle; }
            set
            {
                m_fAngle = value;
                UpdateCtl();
            }
        }

        private void ctlUserPainter_Load(object sender, System.EventArgs e)
        {
        }

        private void ctlUserPainter_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // reverse charttest
            int c = m_oCharts.Count - 1;

            for (int i = c; i >= 0; i--)
            {
                ChartBase cb = (ChartBase) m_oCharts[i];

                // Stops at the first hit, starting from the top chart. If no chart is hit, the
                // tooltip keeps its previous text.
                if (cb.HitTest(e))
                {
                    tt.SetToolTip(this, cb.GetHint());
                    tt.Active = true;
                    tt.ShowAlways = true;
                    return;
                }
            }
        }
    }
}
