/*
 * Adaptor carrying a column width, an alignment and an optional colour; ctlAdaptorListView uses
 * the width and alignment for column headers and the colour for row and cell backgrounds.
 */
using System.Drawing;

namespace GenericsLib.UIAdaptor
{
	/// <summary>
	/// Summary description for CAdaptorWidth.
	/// </summary>
	public class CAdaptorWidth : CAdaptor
	{
		protected int m_iWidth;
		protected Color m_Color;
		protected bool m_bUseDefaultColor = true;
		protected System.Windows.Forms.HorizontalAlignment m_Align =
			System.Windows.Forms.HorizontalAlignment.Left;

		public CAdaptorWidth()
		{
		}
		public CAdaptorWidth(string sDisplayText, int iWidth)
		{
			m_sDisplayText = sDisplayText;
			m_iWidth = iWidth;
		}
		public CAdaptorWidth(string sDisplayText, int iWidth, bool bCenterAlign)
		{
			m_sDisplayText = sDisplayText;
			m_iWidth = iWidth;
			if(bCenterAlign)
				m_Align = System.Windows.Forms.HorizontalAlignment.Center;
		}
		public CAdaptorWidth(string sDisplayText, int iWidth, bool bCenterAlign, Color col)
		{
			m_sDisplayText = sDisplayText;
			m_iWidth = iWidth;
			if(bCenterAlign)
				m_Align = System.Windows.Forms.HorizontalAlignment.Center;
			Color = col;
		}
		public int Width
		{
			get { return m_iWidth; }
			set { m_iWidth = value; }
		}
		public Color Color
		{
			get { return m_Color; }
			// Assigning any colour, even Color.Empty, clears UseDefaultColor for good, since no
			// setter turns it back on; the four-argument constructor goes through this property
			// for that reason.
			set { m_Color = value; m_bUseDefaultColor = false; }
		}
		public bool UseDefaultColor
		{
			get { return m_bUseDefaultColor; }
		}
		public System.Windows.Forms.HorizontalAlignment Alignment
		{
			get { return m_Align; }
			set { m_Align = value; }
		}
		/// <summary>
		/// Hides the base accessor and casts the result, so a child that is not a CAdaptorWidth
		/// throws InvalidCastException.
		/// </summary>
		public new CAdaptorWidth SubItemGet(int idx)
		{
			return (CAdaptorWidth)base.SubItemGet(idx);
		}
		protected override CAdaptor CreateAdaptor()
		{
			return new CAdaptorWidth();
		}
	}
}
