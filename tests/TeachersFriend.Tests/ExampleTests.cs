/*
 * Drives frmExample in xUnit tests through its public controls and, where needed, through
 * reflection on non-public members. The first test adds a point, paints so the point gets a
 * scaler, and moves the mouse to the point's scaled position. The second checks the tree built by
 * FillTree and the attributes shown for a selected pupil. The third checks that clicks and label
 * edits report the node they act on.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElroRix.Chart.Diagrams;
using LibraryExample;
using Xunit;

namespace TeachersFriend.Tests
{
    public class ExampleTests
    {
        [Fact]
        public void ChartAnswersHoverOverPointWithHint()
        {
            frmExample f = new frmExample();
            // The point is added after construction, so the chart holds it alongside the demo
            // items from FillChart.
            ChartPoint p = new ChartPoint(4f, 6f);
            f.ctlChart.AddChart(p);
            f.Show();
            // Refresh paints at once; the test expects that paint to give the point its
            // ChartScaler.
            f.ctlChart.ctlChart.Refresh();
            Application.DoEvents();
            Assert.NotNull(p.ChartScaler);
            int x = p.ChartScaler.AdjustLeft(4), y = p.ChartScaler.AdjustTop(6);
            // OnMouseMove is protected on Control, so reflection calls it on the inner chart
            // control as a real mouse move at the point's pixel position would.
            MethodInfo move = typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);
            move.Invoke(f.ctlChart.ctlChart, new object[] { new MouseEventArgs(MouseButtons.None, 0, x, y, 0) });
            // The tooltip is read from the private field tt; its text for the chart control must
            // equal the point's hint.
            ToolTip tt = (ToolTip)f.ctlChart.ctlChart.GetType().GetField("tt", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f.ctlChart.ctlChart);
            Assert.Equal(p.GetHint(), tt.GetToolTip(f.ctlChart.ctlChart));
            // With one axis text each, the Paint handler is run into a bitmap; the test only needs
            // this paint not to throw.
            f.ctlChart.AxisTextsHoricontal = new[] { "0" };
            f.ctlChart.AxisTextsVertical = new[] { "0" };
            using (Bitmap bmp = new Bitmap(f.ctlChart.Width, f.ctlChart.Height))
            using (Graphics g = Graphics.FromImage(bmp))
                UiDriver.Call(f.ctlChart, "ctlChartDiagram_Paint", f.ctlChart, new PaintEventArgs(g, f.ctlChart.ClientRectangle));
            f.Close();
        }

        [Fact]
        public void TreeFillsFromContainerAndPropertyPageFromSelectedNode()
        {
            frmExample f = new frmExample();
            f.Show();
            Application.DoEvents();
            TreeNode root = f.tvwGeneric.tvw.Nodes[0];
            Assert.Equal("Schule", root.Text);
            Assert.Equal(new[] { "Klasse 5a", "Klasse 5b" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Nodes[1].Nodes[2] is the third pupil of class 5b, whose attributes in insertion
            // order are Nummer=3 and Klasse=5b.
            f.tvwGeneric.tvw.SelectedNode = root.Nodes[1].Nodes[2];
            Application.DoEvents();
            ListView lv = f.ctlProps.Controls.OfType<ListView>().Single();
            Assert.Equal(new[] { "Nummer=3", "Klasse=5b" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text));
            f.Close();
        }

        [Fact]
        public void TreeClickAndLabelEditActOnTheirOwnNode()
        {
            frmExample f = new frmExample();
            f.Show();
            Application.DoEvents();
            TreeView tvw = f.tvwGeneric.tvw;
            TreeNode root = tvw.Nodes[0], other = root.Nodes[1];
            // The root is selected first, so the click on the other node has to be resolved from
            // the mouse position rather than from the selection.
            tvw.SelectedNode = root;
            TreeNode clicked = null;
            f.tvwGeneric.GenericOnClick += delegate(TreeNode tn, GenericsLib.GenericBase gb, bool bRight) { clicked = tn; };
            Rectangle r = other.Bounds;
            // The click lands two pixels inside the node's left edge, at the vertical middle of
            // its bounds.
            UiDriver.Call(f.tvwGeneric, "tvw_MouseDown", tvw, new MouseEventArgs(MouseButtons.Left, 1, r.X + 2, r.Y + r.Height / 2, 0));
            Assert.Same(other, clicked);

            string seen = null;
            // The before-edit handler refuses only the other node, so BeginEdit on it must not
            // start editing.
            f.tvwGeneric.GenericBeforeLabelEdit += delegate(TreeNode tn, GenericsLib.GenericBase gb) { return tn != other; };
            f.tvwGeneric.GenericAfterLabelEdit += delegate(TreeNode tn, GenericsLib.GenericBase gb) { seen = tn.Text; return tn.Text != ""; };
            f.tvwGeneric.LabelEdit = true;
            other.BeginEdit();
            Application.DoEvents();
            Assert.False(other.IsEditing);
            TreeNode first = root.Nodes[0];
            // The first pass renames to Klasse 6a and is accepted. The second pass with an empty
            // label reaches the after-edit handler but is refused, so the text stays Klasse 6a.
            foreach (string label in new[] { "Klasse 6a", "" })
            {
                first.BeginEdit();
                Application.DoEvents();
                // While editing, the edit box is expected to be the tree's only TextBox child.
                tvw.Controls.OfType<TextBox>().Single().Text = label;
                first.EndEdit(false);
                Application.DoEvents();
                Assert.Equal(label, seen);
                Assert.Equal("Klasse 6a", first.Text);
            }
            f.Close();
        }
    }
}
