/*
 * Lets the user enter four measured frame-to-edge distances and converts them to and from the
 * offsets of a PrintBias shared with the caller. UpdateUIData(false) fills the fields from the
 * offsets and UpdateUIData(true) writes them back, so the page edits the given object in place and
 * leaves saving to its owner.
 */
using System;
using System.Windows.Forms;
using TeachersFriend.WCardManager;

namespace TeachersFriend.Controls.wizPrintBias
{
	/// <summary>
	/// Die auf der Testseite gemessenen Abstände des Rahmens zu den vier Papierrändern in mm.
	/// Der Rahmen ist 20 mm vom Rand gedruckt; ein Versatz ist 20 mm minus der gemessene
	/// Abstand, den PrintBias zum Punkt addiert.
	/// </summary>
	public class ctl_wizPrintBiasEnter : ctl_wizBasePage
	{
		internal const int FrameDistanceMM = 20;
		protected PrintBias m_PrintBias;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Label lblLeft;
		private System.Windows.Forms.Label lblRight;
		private System.Windows.Forms.Label lblTop;
		private System.Windows.Forms.Label lblBottom;
		private System.Windows.Forms.NumericUpDown nudLeft;
		private System.Windows.Forms.NumericUpDown nudRight;
		private System.Windows.Forms.NumericUpDown nudTop;
		private System.Windows.Forms.NumericUpDown nudBottom;

		public ctl_wizPrintBiasEnter(PrintBias pb)
		{
			InitializeComponent();
			m_PrintBias = pb;
		}

		public override void UpdateUIData(bool bSaveAndValidate)
		{
			if (!bSaveAndValidate)
			{
				// Showing: an offset of 3 appears as 20 - 3 = 17 mm, and an offset of -2 appears
				// as 22 mm.
				nudLeft.Value = FrameDistanceMM - m_PrintBias.DeltaLeft;
				nudRight.Value = FrameDistanceMM - m_PrintBias.DeltaRight;
				nudTop.Value = FrameDistanceMM - m_PrintBias.DeltaTop;
				nudBottom.Value = FrameDistanceMM - m_PrintBias.DeltaBottom;
			}
			else
			{
				// Writing back: a measured 17 mm becomes the offset 20 - 17 = 3.
				m_PrintBias.DeltaLeft = FrameDistanceMM - (int)nudLeft.Value;
				m_PrintBias.DeltaRight = FrameDistanceMM - (int)nudRight.Value;
				m_PrintBias.DeltaTop = FrameDistanceMM - (int)nudTop.Value;
				m_PrintBias.DeltaBottom = FrameDistanceMM - (int)nudBottom.Value;
			}
		}

		private NumericUpDown CreateNud(string sName, int iTop)
		{
			NumericUpDown nud = new NumericUpDown();
			nud.Location = new System.Drawing.Point(200, iTop);
			// The fields accept 0 to 100 mm (0 is the default minimum), so only offsets from -80
			// to 20 can be shown; setting Value outside that range throws.
			nud.Maximum = 100;
			nud.Name = sName;
			nud.Size = new System.Drawing.Size(64, 20);
			nud.TextAlign = HorizontalAlignment.Center;
			return nud;
		}

		private Label CreateLabel(string sText, int iTop)
		{
			Label lbl = new Label();
			lbl.Location = new System.Drawing.Point(16, iTop + 2);
			lbl.Size = new System.Drawing.Size(176, 16);
			lbl.Text = sText;
			return lbl;
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lblInfo = new System.Windows.Forms.Label();
			this.lblLeft = CreateLabel("Abstand links (mm):", 96);
			this.lblRight = CreateLabel("Abstand rechts (mm):", 128);
			this.lblTop = CreateLabel("Abstand oben (mm):", 160);
			this.lblBottom = CreateLabel("Abstand unten (mm):", 192);
			this.nudLeft = CreateNud("nudLeft", 96);
			this.nudRight = CreateNud("nudRight", 128);
			this.nudTop = CreateNud("nudTop", 160);
			this.nudBottom = CreateNud("nudBottom", 192);
			this.frmInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(16, 24);
			this.lblInfo.Size = new System.Drawing.Size(416, 64);
			this.lblInfo.Text = "Messen Sie auf der Testseite die Abstände des Rahmens zum jeweiligen Seitenrand " +
				"und tragen Sie diese in Millimeter ein. Bei einem genau eingestellten Drucker " +
				"betragen alle Abstände 20 mm.";
			// 
			// frmInfo
			// 
			this.frmInfo.Controls.AddRange(new Control[] { this.lblInfo, this.lblLeft, this.nudLeft,
				this.lblRight, this.nudRight, this.lblTop, this.nudTop, this.lblBottom, this.nudBottom });
			this.frmInfo.Text = "Gemessene Abstände eingeben";
			// 
			// ctl_wizPrintBiasEnter
			// 
			this.Name = "ctl_wizPrintBiasEnter";
			this.frmInfo.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
