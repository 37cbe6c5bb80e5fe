/*
 * Builds a demo window with a chart diagram docked left and a split panel holding a generic tree
 * above a property page. The constructor fills the chart and the tree right after
 * InitializeComponent. Selecting a tree node hands the node's Tag to the property page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElroRix.Chart;
using ElroRix.Chart.Diagrams;
using GenericsLib;
using GenericsLib.UIControls;

namespace LibraryExample
{
	/// <summary>
	/// Shows the library controls that the program does not use: a chart diagram with points,
	/// bars, a fibre curve and a min-max band, and a generic tree whose selected node's
	/// attributes show in the property page, the two in a split panel.
	/// </summary>
	public class frmExample : System.Windows.Forms.Form
	{
		public ctlChartDiagram ctlChart;
		public SplitPanelVertical splitPanel;
		public GenericTreeView tvwGeneric;
		public ctlGenericPropertyPage ctlProps;

		public frmExample()
		{
			InitializeComponent();
			FillChart();
			FillTree();
		}

		private void FillChart()
		{
			ctlChart.HeaderString = "Beispieldiagramm";
			ctlChart.AxisTextsHoricontal = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" };
			ctlChart.AxisTextsVertical = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" };

			// For x = 0..10 the second value stays 5 while the others vary: x = 4 gives 6 + 1 = 7
			// and 3 - 0 = 3, and x = 5 gives 8 and 2.
			ChartMinMaxFibreCurve band = new ChartMinMaxFibreCurve(new Pen(Color.SteelBlue), eChartPointStyle.eCross);
			for (int x = 0; x <= 10; x++)
				band.AddPoint(x, 5, 6 + x % 3, 3 - x % 2);
			ctlChart.AddChart(band);

			// Bars at x = 1, 3, 5, 7, 9 with heights x % 4 + 1, that is 2, 4, 2, 4, 2.
			for (int x = 1; x <= 9; x += 2)
				ctlChart.AddChart(new ChartBarGraph(x, x % 4 + 1));

			ChartFibreCurve curve = new ChartFibreCurve(new Pen(Color.DarkGreen, 2), eChartPointStyle.eCircle);
			// (x * x) % 7 keeps the values between 2 and 8; x = 3 gives 2 + 9 % 7 = 4.
			for (int x = 0; x <= 10; x++)
				curve.AddPoint(x, 2 + (x * x) % 7);
			ctlChart.AddChart(curve);

			// Points at even x fall from 8 to 3 by integer division, e.g. x = 6 gives 8 - 3 = 5.
			for (int x = 0; x <= 10; x += 2)
				ctlChart.AddChart(new ChartPoint(x, 8 - x / 2, Brushes.Red, eChartPointStyle.eRectangle));
		}

		private void FillTree()
		{
			GenericContainer root = new GenericContainer();
			root.SetDisplayText("Schule");
			string[] classes = { "5a", "5b" };
			foreach (string sClass in classes)
			{
				GenericContainer c = new GenericContainer();
				c.SetDisplayText("Klasse " + sClass);
				c.AttributeAddOrSet("Klasse", sClass);
				c.AttributeAddOrSet("Raum", "R" + (100 + sClass[1]));
				for (int i = 1; i <= 3; i++)
				{
					GenericLeaf pupil = new GenericLeaf();
					pupil.SetDisplayText("Schüler " + i + " (" + sClass + ")");
					pupil.AttributeAddOrSet("Nummer", i.ToString());
					pupil.AttributeAddOrSet("Klasse", sClass);
					c.SubItemAdd(pupil);
				}
				root.SubItemAdd(c);
			}
			// The whole tree is built before it is assigned to RootElement, and only then
			// expanded.
			tvwGeneric.RootElement = root;
			tvwGeneric.ElementsExpandAll();
		}

		private void tvw_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// The cast expects each node's Tag to hold a GenericBase and throws otherwise.
			ctlProps.BaseObject = (GenericBase)e.Node.Tag;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.ctlChart = new ctlChartDiagram();
			this.splitPanel = new SplitPanelVertical();
			this.tvwGeneric = new GenericTreeView();
			this.ctlProps = new ctlGenericPropertyPage();
			this.SuspendLayout();
			// 
			// ctlChart
			// 
			this.ctlChart.Dock = System.Windows.Forms.DockStyle.Left;
			this.ctlChart.Name = "ctlChart";
			this.ctlChart.Size = new System.Drawing.Size(460, 480);
			// 
			// tvwGeneric
			// 
			this.tvwGeneric.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvwGeneric.Name = "tvwGeneric";
			this.tvwGeneric.tvw.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvw_AfterSelect);
			// 
			// ctlProps
			// 
			this.ctlProps.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlProps.Name = "ctlProps";
			// 
			// splitPanel
			// 
			this.splitPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitPanel.Name = "splitPanel";
			this.splitPanel.panTop.Controls.Add(this.tvwGeneric);
			this.splitPanel.panBottom.Controls.Add(this.ctlProps);
			// 
			// frmExample
			// 
			this.ClientSize = new System.Drawing.Size(760, 480);
			this.Controls.Add(this.splitPanel);
			this.Controls.Add(this.ctlChart);
			this.Name = "frmExample";
			this.Text = "Beispiel der Bibliotheks-Steuerelemente";
			this.ResumeLayout(false);
		}
		#endregion

		[STAThread]
		static void Main()
		{
			Application.Run(new frmExample());
		}
	}
}
