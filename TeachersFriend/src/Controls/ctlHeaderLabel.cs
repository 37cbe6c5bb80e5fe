using System;
using System.Drawing;
using System.Windows.Forms;

namespace TeachersFriend.Controls
{
	/// <summary>
	/// Zusammenfassung für ctlHeaderLabel.
	/// </summary>
	public class ctlHeaderLabel : System.Windows.Forms.Label
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Header label for titles: italic 14.25 pt in the HotTrack colour, with the same default
		/// size as the detail label.
		/// </summary>
		public ctlHeaderLabel()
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
			this.Font = new Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.Size = new System.Drawing.Size(216, 64);
		}
		#endregion
	}
}
