/*
 * Unit tests for library pieces: recent files, rollable lists, document type filters, the adaptor
 * list view, buttons shared by menu and toolbar, chart hit tests, the save wrapper, the multi bar
 * control and the exception dialog. Find searches a control tree by Name and is also used by
 * FrameTests to reach controls inside dialogs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElroRix;
using ElroRix.Chart;
using ElroRix.SingleGrafBar;
using GenericsLib.Bases;
using GenericsLib.UI.Forms.ChangeLog;
using ElroRix.Chart.Diagrams;
using GenericsLib;
using GenericsLib.Doc;
using GenericsLib.ExceptionHelper;
using GenericsLib.Func;
using GenericsLib.UIAdaptor;
using GenericsLib.UIControls;
using GenericsLib.UIControls.CmdBar.UserInterface;
using Xunit;

namespace TeachersFriend.Tests
{
    public class LibraryTests
    {
        internal static Control Find(Control parent, string name)
        {
            foreach (Control c in parent.Controls)
            {
                // This is a depth-first search: a child's subtree is searched before its later
                // siblings, and null is returned when no control has the name.
                if (c.Name == name) return c;
                Control f = Find(c, name);
                if (f != null) return f;
            }
            return null;
        }

        [Fact]
        public void RecentFileListTrimsRemovesAndReloads()
        {
            CommandBarMenu menu = new CommandBarMenu("Datei");
            RecentFileList list = new RecentFileList(menu);
            string loaded = null;
            list.DoLoadRecentFileEvent += delegate(string s) { loaded = s; };
            // Five files go into a list that keeps four, so f1 drops out and the newest, f5, comes
            // first.
            for (int i = 1; i <= 5; i++)
                list.AddFile("f" + i + ".tmk");
            Assert.Equal(4, list.m_RecFiles.Count);
            Assert.Equal(4, menu.Items.Count);
            Assert.Equal("f5.tmk", ((RecentFile)list.m_RecFiles[0]).FileName);
            // Re-adding f3 moves it to the front without a duplicate. After f4 is removed, the
            // order is f3, f5, f2, as the reload checks.
            list.AddFile("f3.tmk");
            Assert.Equal("f3.tmk", ((RecentFile)list.m_RecFiles[0]).FileName);
            list.RemoveFile("f4.tmk");
            Assert.Equal(3, menu.Items.Count);
            // The first menu item stands for f3, so clicking it raises the load event with that
            // name.
            menu.Items[0].PerformClick();
            Assert.Equal("f3.tmk", loaded);

            string file = Path.GetTempFileName();
            Assert.True(list.Save(file));
            CommandBarMenu menu2 = new CommandBarMenu("Datei");
            RecentFileList list2 = new RecentFileList(menu2);
            // Loading into a fresh list must rebuild both the order and the menu items.
            Assert.True(list2.Load(file));
            Assert.Equal(new[] { "f3.tmk", "f5.tmk", "f2.tmk" }, list2.m_RecFiles.Cast<RecentFile>().Select(r => r.FileName));
            Assert.Equal(3, menu2.Items.Count);
        }

        [Fact]
        public void RollableArrayListMoves()
        {
            RollableArrayList l = new RollableArrayList();
            l.AddRange(new object[] { "a", "b", "c", "d" });
            // Starting from abcd, moving c to the front gives cabd, and moving a to the end then
            // gives cbda.
            l.ElementMoveFirst(l[2]);
            Assert.Equal("cabd", string.Concat(l.ToArray()));
            l.ElementMoveLast(l[1]);
            Assert.Equal("cbda", string.Concat(l.ToArray()));
            // Moving the first element up and the last one down changes nothing.
            l.ElementMoveUp(l[0]);
            l.ElementMoveDown(l[3]);
            Assert.Equal("cbda", string.Concat(l.ToArray()));
            // Moving b down gives cdba, and moving a up then gives cdab.
            l.ElementMoveDown(l[1]);
            l.ElementMoveUp(l[3]);
            Assert.Equal("cdab", string.Concat(l.ToArray()));
            Assert.True(l.ElementIsFirst(l[0]));
            Assert.True(l.ElementIsLast(l[3]));
        }

        class DocTypeText : DocumentTypeInfo
        {
            /// <summary>
            /// The alternate extension log is listed after the default txt in the filter string.
            /// </summary>
            public DocTypeText() { AlternateExtensionAdd("log"); }
            protected override string GetDisplayName() { return "Text"; }
            protected override string GetDefaultExtension() { return "txt"; }
        }

        [Fact]
        public void DocumentTypeInfoFiltersAndMatches()
        {
            DocTypeText t = new DocTypeText();
            Assert.Equal("Text (*.txt;*.log)|*.txt;*.log", t.GetFileDialogFilterString());
            // Matching ignores case and the directory part, and a name without an extension is
            // rejected.
            Assert.True(t.IsFileOfThisType("/tmp/a.TXT"));
            Assert.True(t.IsFileOfThisType("b.log"));
            Assert.False(t.IsFileOfThisType("c.tmk"));
            Assert.False(t.IsFileOfThisType("noext"));
        }

        [Fact]
        public void AdaptorListViewRefilledShowsCurrentValuesOnly()
        {
            ctlAdaptorListView lv = new ctlAdaptorListView();
            // Three column headers, then two fills of the same row with different third values.
            CAdaptorWidth head = new CAdaptorWidth();
            head.SubItemAdd(new CAdaptorWidth("Nr", 40));
            head.SubItemAdd(new CAdaptorWidth("Name", 80));
            head.SubItemAdd(new CAdaptorWidth("Note", 40));
            lv.HeaderInit(head);
            CAdaptor root = new CAdaptor();
            CAdaptor row = root.SubItemAdd("1", "pupil");
            row.SubItemAdd("Muster");
            row.SubItemAdd(2);
            lv.ListViewFill(root);
            root = new CAdaptor();
            row = root.SubItemAdd("1", "pupil");
            row.SubItemAdd("Muster");
            row.SubItemAdd(3.5m);
            // The second fill must replace the row rather than add one, and it must show 3.5.
            lv.ListViewFill(root);
            ListView inner = (ListView)lv.Controls[0];
            Assert.Single(inner.Items.Cast<ListViewItem>());
            // Commas become dots, so the check also holds under cultures with a decimal comma.
            Assert.Equal(new[] { "1", "Muster", "3.5" }, inner.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text.Replace(',', '.')));
        }

        [Fact]
        public void CommandBarButtonSharedByMenuAndToolbar()
        {
            Form f = new Form();
            UICmdManager man = new UICmdManager();
            man.Form = f;
            CommandBarMenu menu = man.MainMenuAdd("&Datei");
            int clicks = 0, drops = 0;
            menu.DropDown += delegate { drops++; };
            // One button is placed in both the menu and the toolbar; enabling or clicking either
            // copy acts on that one button.
            CommandBarButton btn = man.MenuAndToolItemAdd(menu, new CommandBarButton(Images.Save, "&Speichern", delegate { clicks++; }, Keys.Control | Keys.S));
            btn.IsEnabled = false;
            CommandBarManager host = f.Controls.OfType<CommandBarManager>().Single();
            MenuStrip ms = host.Controls.OfType<MenuStrip>().Single();
            ToolStrip tb = host.Controls.OfType<ToolStrip>().Single(s => !(s is MenuStrip));
            ToolStripMenuItem top = (ToolStripMenuItem)ms.Items[0];
            Assert.False(top.DropDownItems[0].Enabled);
            Assert.False(tb.Items[0].Enabled);
            btn.IsEnabled = true;
            Assert.True(top.DropDownItems[0].Enabled && tb.Items[0].Enabled);
            tb.Items[0].PerformClick();
            top.DropDownItems[0].PerformClick();
            // One click through each copy reaches the same handler.
            Assert.Equal(2, clicks);
            f.Show();
            // DropDown is counted once when the menu opens on the shown form.
            top.ShowDropDown();
            Assert.Equal(1, drops);
            top.HideDropDown();
            f.Close();
            f.Dispose();
            Application.DoEvents();
        }

        [Fact]
        public void ChartItemsHitAtScaledPosition()
        {
            // The hits fit 20 px per x unit and 10 px per y unit, counted from the bottom: point
            // (2,3) sits at (40, 100 - 30 = 70). Bar (5,4) covers x = 100 from y = 60 down, so y =
            // 50 and x = 120 miss.
            ChartScaler sc = new ChartScaler(200, 100, 10, 10);
            ChartPoint p = new ChartPoint(2f, 3f);
            p.ChartScaler = sc;
            Assert.True(p.HitTest(new MouseEventArgs(MouseButtons.None, 0, 40, 70, 0)));
            Assert.False(p.HitTest(new MouseEventArgs(MouseButtons.None, 0, 60, 70, 0)));
            ChartBarGraph bar = new ChartBarGraph(5f, 4f);
            bar.ChartScaler = sc;
            Assert.True(bar.HitTest(new MouseEventArgs(MouseButtons.None, 0, 100, 80, 0)));
            Assert.False(bar.HitTest(new MouseEventArgs(MouseButtons.None, 0, 100, 50, 0)));
            Assert.False(bar.HitTest(new MouseEventArgs(MouseButtons.None, 0, 120, 80, 0)));
        }

        [Fact]
        public void ObjectSaveWrapperRoundTripsEntryWithTodaysBullet()
        {
            ChangeLogEntry entry = new ChangeLogEntry();
            entry.Header = "Version 2";
            entry.AddBullet("Neu", "Druck", 1);
            ObjectSaveWrapper osw = new ObjectSaveWrapper();
            osw.Object2Save = entry;
            string file = Path.GetTempFileName();
            Assert.True(osw.Save(file));
            ObjectSaveWrapper back = new ObjectSaveWrapper();
            // Load is given an empty entry of the saved type to fill.
            back.Object2Save = new ChangeLogEntry();
            Assert.True(back.Load(file));
            ChangeLogBullet b = (ChangeLogBullet)((ChangeLogEntry)back.Object2Save).Bullets[0];
            Assert.Equal("Version 2", ((ChangeLogEntry)back.Object2Save).Header);
            Assert.Equal(DateTime.Now.ToString("d.M."), b.DateString);
            File.Delete(file);
        }

        [Fact]
        public void MultiGrafBarReinitKeepsCallerListAndDrawsFarEdge()
        {
            Form f = new Form();
            ctlMultiGrafBar multi = new ctlMultiGrafBar();
            multi.Size = new System.Drawing.Size(300, 100);
            f.Controls.Add(multi);
            System.Collections.ArrayList sections = new System.Collections.ArrayList(new[] { "1", "2", "3" });
            // Initialising twice with the same list must neither change it nor double the bars, so
            // three sections give three bars.
            multi.CanvasInit(sections);
            multi.CanvasInit(sections);
            Assert.Equal(3, sections.Count);
            ctlSingleGrafBar[] bars = multi.Controls.OfType<ctlSingleGrafBar>().ToArray();
            Assert.Equal(3, bars.Length);
            ctlSingleGrafBar last = bars[2];
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(last.Width, last.Height))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
            {
                UiDriver.Call(last, "ctlSingleGrafBar_Paint", last, new PaintEventArgs(g, last.ClientRectangle));
                // The last bar's right edge must be drawn in DarkGray, while its bottom row at mid
                // width must not be.
                int edge = System.Drawing.Color.DarkGray.ToArgb();
                Assert.Equal(edge, bmp.GetPixel(last.Width - 1, last.Height / 3).ToArgb());
                Assert.NotEqual(edge, bmp.GetPixel(last.Width / 2, last.Height - 1).ToArgb());
            }
            f.Dispose();
        }

        [Fact]
        public void ExceptionDialogShowsExceptionChain()
        {
            // The dialog text must list the messages of both the outer and the inner exception.
            Exception e = new InvalidOperationException("outer", new IOException("inner"));
            frmCLRExceptionTree dlg = new frmCLRExceptionTree("Laden", e);
            string details = ((TextBox)Find(dlg, "txtOut")).Text;
            Assert.Contains("Message: outer", details);
            Assert.Contains("Message: inner", details);
        }
    }
}
