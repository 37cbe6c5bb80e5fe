using System;
using System.Drawing;
using System.Windows.Forms;

namespace TeachersFriend.Controls
{
	/// <summary>
	/// Zusammenfassung für ctlHeaderDetailLabel.
	/// </summary>
	public class ctlHeaderDetailLabel : System.Windows.Forms.Label
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Header label for detail text: bold italic 9.75 pt in the system HotTrack colour.
		/// </summary>
		public ctlHeaderDetailLabel()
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
			this.Font = new Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.Size = new System.Drawing.Size(216, 64);
		}
		#endregion
	}
}
