/*
 * Shows one ctlSingleGrafBar per section name, side by side in the canvas area left by the legend
 * band of ctlLegendBase. CanvasInit builds the bars from a list of names, ValueRangesSet pushes
 * one value range to all of them, and SetValues feeds one value per bar. Layout lives in
 * ResizeControls, which runs after building, after a range change and on each resize.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ElroRix.SingleGrafBar;

namespace ElroRix
{
	/// <summary>
	/// Summary description for ctlMultiGrafBar.
	/// </summary>
	public class ctlMultiGrafBar : ctlLegendBase
	{
		private System.ComponentModel.IContainer components = null;

		protected decimal m_dCanvasMax;
		protected decimal m_dCanvasMin;

		protected ArrayList m_SectionNames = new ArrayList();
		protected ArrayList m_SingleBars = new ArrayList();


		#region Public Methods
		public void CanvasInit(ArrayList SectionNames)
		{
			m_SectionNames.Clear();
			// Keeps a copy, so the caller's list is never emptied, even when passed in again.
			m_SectionNames = new ArrayList(SectionNames);
			CreateBarControls();
		}


		public void ValueRangesSet(decimal dValLower, decimal dValHigher) 
		{
			m_dCanvasMin = dValLower;
			m_dCanvasMax = dValHigher;
			ResizeControls();
		}

		public void SetValues(int[] arrValues)
		{
			// arrValues needs at least one entry per bar, matched by index; extra entries are
			// ignored.
			for( int i = 0; i<m_SingleBars.Count;i++)
			{
				ctlSingleGrafBar sgb1 = (ctlSingleGrafBar)m_SingleBars[i];
				sgb1.BarValueHigher = arrValues[i];
			}
		}
		#endregion
		public ctlMultiGrafBar()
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
			// ctlMultiGrafBar
			// 
			this.Name = "ctlMultiGrafBar";
			this.Size = new System.Drawing.Size(528, 208);
			this.Resize += new System.EventHandler(this.ctlMultiGrafBar_Resize);
			this.Load += new System.EventHandler(this.ctlMultiGrafBar_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctlMultiGrafBar_Paint);

		}
		#endregion

		private void ctlMultiGrafBar_Load(object sender, System.EventArgs e)
		{

		}

		protected  void CreateBarControls()
		{

			// With no names the call returns early and the existing bars stay in place.
			if(m_SectionNames.Count ==0)
				return;

			// Old bar controls leave Controls and are disposed before the new ones are added.
			foreach(ctlSingleGrafBar sgbOld in m_SingleBars)
			{
				Controls.Remove(sgbOld);
				sgbOld.Dispose();
			}
			m_SingleBars.Clear();
			for(int i=0;i<m_SectionNames.Count;i++)
			{
				ctlSingleGrafBar sgb1 = new ctlSingleGrafBar();
				sgb1.CtlOrientation = eCtlOrientation.eVertical;
				sgb1.BarWidthPercent = 80;
				// Only the first bar draws the edge before, and only the last bar draws the edge
				// after.
				sgb1.DrawEdgeBeforeLine = (0==i);
				sgb1.DrawEdgeAfterLine = (i==m_SectionNames.Count-1);
				sgb1.CanvasCenterLine = false;
				m_SingleBars.Add(sgb1);
				Controls.Add(sgb1);
			}
			ResizeControls();
		
		}

		protected void ResizeControls()
		{
			if (m_SingleBars.Count ==0 )
				return;

			Rectangle rec = GetCanvasClientRec();

			// Equal integer widths placed from x 0: a canvas 500 wide with 3 bars gives widths of
			// 166 at 0, 166 and 332, leaving 2 pixels over.
			int iWidth = rec.Width / m_SingleBars.Count ;

			for(int i=0;i<m_SingleBars.Count;i++)
			{
				ctlSingleGrafBar sgb1 = (ctlSingleGrafBar)m_SingleBars[i];
				sgb1.CanvasValueMax= m_dCanvasMax;
				sgb1.CanvasValueMin = m_dCanvasMin;
				sgb1.Width = iWidth ;
				sgb1.Left = iWidth *i ;
				sgb1.Height = rec.Height   ;
				// Each bar shows its section name as its own legend.
				sgb1.LegendText = (string)m_SectionNames[i];
			}
		}

		private void ctlMultiGrafBar_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DoPaint(e);

			if(m_SingleBars.Count ==0 )
				return;

			Rectangle rec = GetCanvasClientRec();

			int iWidth = rec.Width / m_SingleBars.Count ;

			// Repeats the bar layout on every paint and asks each bar to repaint, then draws the
			// legend again.
			for(int i=0;i<m_SingleBars.Count;i++)
			{
				ctlSingleGrafBar sgb1 = (ctlSingleGrafBar)m_SingleBars[i];
				sgb1.Width = iWidth ;
				sgb1.Left = iWidth *i  ;
				sgb1.Height = rec.Height ;
				sgb1.Invalidate();
			}
			DoPaint(e);
		}

		private void ctlMultiGrafBar_Resize(object sender, System.EventArgs e)
		{
				
			ResizeControls();
			this.Invalidate();
		}
	}
}
