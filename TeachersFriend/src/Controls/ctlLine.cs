using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TeachersFriend.Controls
{
	/// <summary>
	/// Zusammenfassung für ctlLine.
	/// </summary>
	public class ctlLine : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Pen width in pixels for the line drawn along the top edge.
		/// </summary>
		protected int m_iLineWidth = 1;

		public ctlLine()
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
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
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.Name = "ctlLine";
			this.Size = new System.Drawing.Size(344, 16);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctlLine_Paint);
		}
		#endregion

		public int LineWidth
		{
			get
			{
				return m_iLineWidth;
			}
			set
			{
				// A new width takes effect at the next repaint; setting it does not trigger one.
				m_iLineWidth = value;
			}
		}

		private void ctlLine_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The line is drawn at y = 0 across the full control width, using ForeColor.
			using (Pen p = new Pen(this.ForeColor,m_iLineWidth))
				e.Graphics.DrawLine(p,0,0,this.Width,0);
		}
	}
}
