/*
 * Reserves a legend band inside the control and draws the legend text in it, along the bottom when
 * the orientation is vertical and along the left edge otherwise. The band's thickness follows the
 * text: empty text removes the band, and any other text makes it the legend font size plus four.
 * GetCanvasClientRec returns the remaining area for derived controls to draw in, and DoPaint draws
 * the legend for them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElroRix
{
	/// <summary>
	/// Summary description for ctlLegendBase.
	/// </summary>
	public class ctlLegendBase : System.Windows.Forms.UserControl
	{
		protected decimal m_dLegendSize;
		protected float m_fLegendFontSize= 8.25F;
		/// <summary>
		/// Band thickness in pixels, set by LegendText and read by GetCanvasClientRec.
		/// </summary>
		protected decimal LegendSize
		{
			get
			{
				return m_dLegendSize;
			}
			set
			{
				m_dLegendSize= value;
				Invalidate();
			}
		}
		public float LegendFontSize
		{
			get
			{
				return m_fLegendFontSize;
			}
			set
			{
				m_fLegendFontSize = value;
				// A set legend text gets its band resized to the new font size.
				if(m_sLegendText != null)
					LegendText = m_sLegendText;
				Invalidate();
			}
		}
		protected string m_sLegendText;
		public string LegendText
		{
			get
			{
				return m_sLegendText;
			}
			set
			{
				m_sLegendText = value;
				// An empty string collapses the band, while any other value, null included, gets
				// the font size plus four, so 8.25 gives 12.25.
				if(m_sLegendText=="")
				{
					m_dLegendSize = 0;
		
				}
				else
				{
					m_dLegendSize = (decimal)m_fLegendFontSize+4;
				}
				Invalidate();

			}
		}

		protected eCtlOrientation m_eOrientation;

		private System.ComponentModel.Container components = null;

		
		public ctlLegendBase()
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
			// ctlLegendBase
			// 
			this.Name = "ctlLegendBase";
			this.Size = new System.Drawing.Size(280, 120);
			this.Load += new System.EventHandler(this.ctlLegendBase_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctlLegendBase_Paint);

		}
		#endregion

		public eCtlOrientation CtlOrientation
		{
			get
			{
				return m_eOrientation;
			}
			set
			{
				m_eOrientation = value;
				Invalidate();
			}
		}

		private void ctlLegendBase_Load(object sender, System.EventArgs e)
		{
		
		}

		protected Rectangle GetCanvasClientRec()
		{
			Rectangle rec = new Rectangle();
			if(CtlOrientation == eCtlOrientation.eVertical)
			{
				rec.X = 0 ;
				rec.Y = 0 ;
				// Decimal-to-int casts truncate: height 120 less a band of 12.25 gives 107.
				rec.Height	=(int)(Height - LegendSize)  ; 
				rec.Width	= Width  ; 
			}
			else // eHorizontal
			{
				rec.Y = 0 ;
				rec.Width = (int)(Width - LegendSize);
				// The canvas starts right of the band. Example: width 280 and band 12.25 give X 12
				// and width 267.
				rec.X =(int) LegendSize ;
				rec.Height	= Height ; 

			}

			return rec;
		}

		private void ctlLegendBase_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DoDrawLegendText(e);
		}
		protected void DoPaint(PaintEventArgs e)
		{
			DoDrawLegendText(e);

		}


		/// <summary>
		/// Zeichnen des Legenden-Textes.
		/// </summary>
		protected void DoDrawLegendText(PaintEventArgs e)
		{

			if(""==m_sLegendText)
				return;

			Rectangle rec = this.GetCanvasClientRec();


			// A new bold font at the current size is built on each paint and disposed after
			// drawing.
			Font oLegendFont = new Font("Microsoft Sans Serif", m_fLegendFontSize, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));

			RectangleF recfLabel = new RectangleF();

			// Horizontal Position berechnen
			StringFormat strFormat = new StringFormat();
			strFormat.Alignment = StringAlignment.Center;
			strFormat.LineAlignment =  StringAlignment.Center ;


			if(CtlOrientation == eCtlOrientation.eVertical)
			{
				// Vertical layout: the label box fills the strip below the canvas across the full
				// width.
				recfLabel.Y = rec.Bottom  ;
				recfLabel.X = 0 ;
				recfLabel.Width = base.Width;
				recfLabel.Height = base.Height - rec.Height; 
				strFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
			}
			else
			{
				recfLabel.X = 0 ;
				recfLabel.Y = 0 ;
				recfLabel.Width = base.Width-rec.Width;
				recfLabel.Height = base.Height; 
				// In the left band the text runs top to bottom along the edge.
				strFormat.FormatFlags = StringFormatFlags.DirectionVertical;
			}

			e.Graphics.DrawString(m_sLegendText, oLegendFont, Brushes.Black, recfLabel ,strFormat );
			oLegendFont.Dispose();
			strFormat.Dispose();
		}

	}
}
