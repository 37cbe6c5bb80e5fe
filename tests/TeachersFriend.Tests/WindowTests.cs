/*
 * UI tests that open the grade manager and the word card windows on model data, then check both
 * the controls and the model. ClassWindow creates an MDI child of a frame that is never shown and
 * calls its load handler by reflection. Dialogs opened by commands are answered by a UiDriver
 * handler inside a using block; its Dispose rethrows any exception the program's event handlers
 * raised. Tests that end with Close clear DocumentDirty first.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GenericsLib.ExceptionHelper;
using GenericsLib.UIAdaptor;
using TeachersFriend.GradeManager;
using TeachersFriend.GradeManager.UI;
using TeachersFriend.GradeManager.UI.wizAddNewTestItem;
using TeachersFriend.WCardManager;
using TeachersFriend.WCardManager.UI;
using Xunit;

namespace TeachersFriend.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Clicks the first button whose caption, with access-key ampersands removed, equals text.
        /// First throws if no button matches.
        /// </summary>
        internal static void Answer(Form box, string text)
        {
            Button b = box.Controls.OfType<Button>().First(x => x.Text.Replace("&", "") == text);
            b.PerformClick();
        }

        internal static frmGradeMan ClassWindow(Grade g)
        {
            frmGradeMan gm = new frmGradeMan(UiDriver.Frame(), g);
            gm.MdiParent = gm.ParentFrame;
            gm.Show();
            // an MDI child of a frame that is not shown gets no Load of its own
            UiDriver.Call(gm, "frmGradeMan_Load", gm, EventArgs.Empty);
            // DoEvents runs the queued messages of the new window; ThrowHandlerError then fails
            // the test if any handler threw.
            Application.DoEvents();
            UiDriver.ThrowHandlerError();
            return gm;
        }

        /// <summary>
        /// Node texts come depth-first in pre-order from the root node, so comparing indexes shows
        /// order and nesting.
        /// </summary>
        internal static string[] TreeTexts(frmGradeMan gm)
        {
            ctlAdaptorTreeView tvw = UiDriver.Get<ctlAdaptorTreeView>(gm, "tvwAdaptor");
            return Flatten(tvw.RootTreeNode).ToArray();
        }

        static System.Collections.Generic.IEnumerable<string> Flatten(TreeNode n)
        {
            yield return n.Text;
            foreach (TreeNode c in n.Nodes)
                foreach (string s in Flatten(c))
                    yield return s;
        }

        /// <summary>
        /// Depth-first search below parent, parent itself excluded. It returns the first control of
        /// type T and null when none is found.
        /// </summary>
        static T Pane<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) return (T)c;
                T found = Pane<T>(c);
                if (found != null) return found;
            }
            return null;
        }

        [Fact]
        public void OverviewOpensTestPaneAndPanesCountTheirOwnFigures()
        {
            Grade g = ModelTests.SampleGrade();
            frmGradeMan gm = ClassWindow(g);
            ctlGradeOverview overview = Pane<ctlGradeOverview>(gm);
            ListView rows = Pane<ListView>(overview);
            // the frame stays hidden, so the list gets its handle here, as a shown one has
            Assert.NotEqual(IntPtr.Zero, rows.Handle);
            rows.Items[0].Selected = true;
            // The context menu item is private, so it is read by reflection and clicked; a row
            // must be selected before the click for it to act.
            MenuItem open = (MenuItem)typeof(ctlGradeOverview).GetField("ctxMenuForTests_Open", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(overview);
            open.PerformClick();
            Application.DoEvents();
            ctlTestCollection tests = Pane<ctlTestCollection>(gm);
            // one graded test of its own beside the category "Schulaufgaben"
            Assert.Equal("1", UiDriver.Get<TextBox>(tests, "txtAll").Text);
            Assert.Equal("1", UiDriver.Get<TextBox>(tests, "txtUsed").Text);
            Assert.Equal("0", UiDriver.Get<TextBox>(tests, "txtNotUsed").Text);

            // Showing a pupil-filtered view of the whole class switches the window to that pupil's
            // result pane.
            gm.TvwShowObjectByType(new PupilFilteredTestContainer(g.PupilGet(2), g), null);
            Application.DoEvents();
            ctlPupilTestResults pupil = Pane<ctlPupilTestResults>(gm);
            // Cora missed "Ex 1" and has no points in "SA 1" yet
            Assert.Equal("0", UiDriver.Get<TextBox>(pupil, "txtPresent").Text);
            Assert.Equal("1", UiDriver.Get<TextBox>(pupil, "txtNotPresent").Text);
            gm.DocumentDirty = false;
            gm.Close();
        }

        [Fact]
        public void TestViewShowsModelFiguresAndResultDialogChangesThem()
        {
            Grade g = ModelTests.SampleGrade();
            frmGradeMan gm = ClassWindow(g);
            TestItemDirectInput di = (TestItemDirectInput)g.TestItemGet(0);
            gm.TvwShowObjectByType(di, null);
            Application.DoEvents();
            // The decimal separator depends on the culture, so dots are turned into commas before
            // comparing.
            Assert.Equal("2,5", UiDriver.Get<TextBox>(gm, "txtNoteAverage").Text.Replace('.', ','));
            Assert.Equal("2", UiDriver.Get<TextBox>(gm, "txtPupilHereCount").Text);
            Assert.Equal("1", UiDriver.Get<TextBox>(gm, "txtPupilNotHereCount").Text);

            // Cora was absent; she gets a 1 through the single-result dialog
            gm.SetActiveSelection(di.TestResultGet(2));
            // The handler fills in the dialog and clicks OK while cmdEditActiveTestObjectGeneric
            // waits in the modal loop. The modal loop keeps pumping messages, so UiDriver's timer
            // still ticks and finds the dialog.
            using (new UiDriver(d =>
            {
                if (d is frmTestResultInputDirectNote)
                {
                    UiDriver.Get<CheckBox>(d, "chkPresent").Checked = true;
                    UiDriver.Get<NumericUpDown>(d, "nudNote").Value = 1;
                    UiDriver.Click(d, "btnOK");
                }
            }))
                gm.cmdEditActiveTestObjectGeneric();
            // Showing the test again refreshes the figures after the edit.
            gm.TvwShowObjectByType(di, null);
            Application.DoEvents();
            Assert.Equal(1, di.TestResultGet(2).GetNote());
            // With Cora's 1 added, (2 + 3 + 1) / 3 = 2, and three pupils are now present.
            Assert.Equal("2", UiDriver.Get<TextBox>(gm, "txtNoteAverage").Text);
            Assert.Equal("3", UiDriver.Get<TextBox>(gm, "txtPupilHereCount").Text);
            Assert.True(gm.DocumentDirty);
            gm.DocumentDirty = false;
            gm.Close();
        }

        [Fact]
        public void PointsDialogEntersPointsAndMark()
        {
            Grade g = ModelTests.SampleGrade();
            frmGradeMan gm = ClassWindow(g);
            TestItemPointedPositive pp = (TestItemPointedPositive)((TestFolder)g.SubContainers[0]).TestItemGet(0);
            TestResultPointedPositive cora = pp.TestResultGet(2);
            gm.SetActiveSelection(cora);
            using (new UiDriver(d =>
            {
                if (d is frmNoteInput)
                {
                    // The exercise inputs are taken from panExercises in control order, one per
                    // exercise; 8 + 16 gives the total of 24.
                    NumericUpDown[] nuds = LibraryTests.Find(d, "panExercises").Controls.OfType<NumericUpDown>().ToArray();
                    nuds[0].Value = 8;
                    nuds[1].Value = 16;
                    Assert.Equal("24", UiDriver.Get<TextBox>(d, "txtTotal").Text);
                    UiDriver.Click(d, "btnOK");
                }
            }))
                gm.cmdEditActiveTestObjectGeneric();
            Assert.True(cora.EnteredCompletely);
            Assert.Equal(24m, cora.PointsGetTotal());
            // 24 of 30 lies in the 23.5 to 27 band of the generated key, so the mark is 2.
            Assert.Equal(2, cora.GetNote());
            gm.DocumentDirty = false;
            gm.Close();
        }

        [Fact]
        public void MoveAndDeleteChangeModelAndTree()
        {
            Grade g = ModelTests.SampleGrade();
            frmGradeMan gm = ClassWindow(g);
            TestFolder f = (TestFolder)g.SubContainers[0];
            TestItem di = g.TestItemGet(0);
            using (new UiDriver(d =>
            {
                if (d is frmSelectTestContainer)
                {
                    TreeView tv = UiDriver.Get<TreeView>(d, "tvwContainers");
                    // The dialog's tree has the class at the root, and its first child node is the
                    // category.
                    tv.SelectedNode = tv.Nodes[0].Nodes[0];
                    Assert.Equal("Schulaufgaben", tv.SelectedNode.Text);
                    Assert.Same(f, ((frmSelectTestContainer)d).TargetTestContainer);
                    UiDriver.Click(d, "btnOK");
                }
            }))
                gm.cmdMoveNoteProvider(di);
            // Ex 1 now belongs to the category, the class holds no tests of its own, and the tree
            // lists Ex 1 after the category node.
            Assert.Same(f, di.ParentFolder);
            Assert.Equal(0, g.TestItemCount);
            string[] tree = TreeTexts(gm);
            Assert.True(Array.IndexOf(tree, "Ex 1") > Array.IndexOf(tree, "Schulaufgaben"));

            gm.SetActiveSelection(f);
            // Answering Yes removes the category together with Ex 1 inside it.
            using (new UiDriver(d => Answer(d, "Yes")))
                gm.cmdDeleteCurrentSelection();
            Assert.Empty(g.SubContainers);
            Assert.DoesNotContain("Ex 1", TreeTexts(gm));

            // Deleting a pupil-filtered selection removes that pupil from the class. The tree
            // names pupils as last name, first name.
            gm.SetActiveSelection(new PupilFilteredTestContainer(g.PupilGet(0), g));
            using (new UiDriver(d => Answer(d, "Yes")))
                gm.cmdDeleteCurrentSelection();
            Assert.Equal(2, g.PupilCount);
            Assert.DoesNotContain("Alt, Anna", TreeTexts(gm));
            gm.DocumentDirty = false;
            gm.Close();
        }

        /// <summary>
        /// Fills in the data wizard. It sets the title, and with no points it finishes at once.
        /// Otherwise it moves to the exercise page, where Next must be disabled before any exercise
        /// exists. It then adds each exercise and moves on to finish.
        /// </summary>
        static void DataWizard(Form d, string title, params int[] exercisePoints)
        {
            UiDriver.Get<TextBox>(d, "txtTitel").Text = title;
            if (exercisePoints.Length == 0)
            {
                UiDriver.Click(d, "btnFinish");
                return;
            }
            UiDriver.Click(d, "btnNext");
            Assert.False(UiDriver.Get<Button>(d, "btnNext").Enabled);
            foreach (int p in exercisePoints)
            {
                UiDriver.Get<NumericUpDown>(d, "nudPts").Value = p;
                UiDriver.Click(d, "btnAdd");
            }
            UiDriver.Click(d, "btnNext");
            UiDriver.Click(d, "btnFinish");
        }

        [Fact]
        public void TypeWizardCreatesPointsTestWithExercisesAndKey()
        {
            Grade g = ModelTests.SampleGrade();
            PropPageCollectionSelectNewTestItemType c = new PropPageCollectionSelectNewTestItemType(g);
            frmWizzardBase f = UiDriver.ShowWizard(c);
            // Next leads to the type page, where the points type is chosen. Finish then opens the
            // data wizard, which the handler fills in.
            UiDriver.Click(f, "btnNext");
            UiDriver.Get<RadioButton>(f, "optPointedTest").Checked = true;
            using (new UiDriver(d => { if (d is frmWizzardBase) DataWizard(d, "SA 2", 10, 10, 10); }))
                UiDriver.Click(f, "btnFinish");
            Assert.False(c.WizzardCanceled);
            TestItemPointedPositive ti = Assert.IsType<TestItemPointedPositive>(c.TestItem);
            Assert.Equal("SA 2", ti.TestTitel);
            Assert.Equal(3, ti.ExerciseCount);
            // Three exercises of 10 points make 30, and the key has six steps.
            Assert.Equal(30m, ti.PointsMax);
            Assert.Equal(6, ti.NoteKey.NoteSteps.Count);
            Assert.True(ti.NoteKey.ConsistanceIsValid());
            // The count stays at the one direct test, so the wizard hands back the new test
            // without adding it to the class.
            Assert.Equal(1, g.TestItemCount);
        }

        [Fact]
        public void CancelledTypeWizardAddsNothing()
        {
            Grade g = ModelTests.SampleGrade();
            PropPageCollectionSelectNewTestItemType c = new PropPageCollectionSelectNewTestItemType(g);
            frmWizzardBase f = UiDriver.ShowWizard(c);
            UiDriver.Click(f, "btnNext");
            // Cancelling only the inner data wizard leaves the type wizard open. Only its own
            // Cancel sets WizzardCanceled, and TestItem stays null.
            using (new UiDriver(d => { if (d is frmWizzardBase) UiDriver.Click(d, "btnCancel"); }))
                UiDriver.Click(f, "btnFinish");
            Assert.True(f.Visible);
            UiDriver.Click(f, "btnCancel");
            Assert.True(c.WizzardCanceled);
            Assert.Null(c.TestItem);
            Assert.Equal(1, g.TestItemCount);
        }

        [Fact]
        public void EditingExercisesChangesPointsAndMarks()
        {
            Grade g = ModelTests.SampleGrade();
            TestItemPointedPositive pp = (TestItemPointedPositive)((TestFolder)g.SubContainers[0]).TestItemGet(0);
            Assert.Equal(4, pp.TestResultGet(1).GetNote());      // 15 of 30
            PropPageCollectionAddNewTestItem c = new PropPageCollectionAddNewTestItem(pp);
            frmPropertyPageBase f = new frmPropertyPageBase();
            f.InitPageCollection(c);
            f.Show();
            Application.DoEvents();
            // The second tab holds the exercise list; row 1 is the 20-point exercise.
            UiDriver.Get<TabControl>(f, "tabCtl").SelectedIndex = 1;
            Application.DoEvents();
            ListView lv = UiDriver.Get<ListView>(f, "lvwExercises");
            lv.Items[1].Selected = true;
            Application.DoEvents();
            UiDriver.Click(f, "btnRemove");
            UiDriver.Click(f, "btnOK");
            Assert.False(c.WizzardCanceled);
            // Removing it leaves 10 points. Bert keeps 5 and Anna 10, and the key's top band now
            // ends at the new maximum of 10.
            Assert.Equal(10m, pp.PointsMax);
            Assert.Equal(10m, pp.NoteKey.NoteStepGet(0).ToPoints);
            Assert.Equal(5m, pp.TestResultGet(1).PointsGetTotal());
            Assert.Equal(4, pp.TestResultGet(1).GetNote());      // 5 of 10
            Assert.Equal(1, pp.TestResultGet(0).GetNote());      // 10 of 10
        }

        [Fact]
        public void WordCardArchiveSavedAndLoadedKeepsCards()
        {
            frmFrame frame = UiDriver.Frame();
            WCardFolder folder = new WCardFolder("Englisch");
            WCardItem card = new WCardItem("house");
            card.BackSideText = "Haus";
            folder.AddItem(card);
            frmWCardManager wc = new frmWCardManager(frame, folder);
            using (new UiDriver(d =>
            {
                if (d is frmWizzardBase)
                {
                    UiDriver.Get<TextBox>(d, "txtFront").Text = "tree";
                    UiDriver.Get<TextBox>(d, "txtBack").Text = "Baum";
                    UiDriver.Click(d, "btnFinish");
                }
            }))
                wc.cmdGenericNewWCard(null, null);
            Assert.Equal(2, folder.m_lstWordCards.Count);
            // The file has a fixed name in the temp folder, and saving under a new name clears the
            // dirty flag.
            string file = Path.Combine(Path.GetTempPath(), "karten.tmw");
            wc.DocumentSaveAs(file);
            Assert.False(wc.DocumentDirty);

            frmWCardManager wc2 = new frmWCardManager(frame);
            wc2.DocumentLoad(file);
            // DocumentGetRoot is not public, so it is called by reflection.
            WCardFolder loaded = (WCardFolder)UiDriver.Call(wc2, "DocumentGetRoot");
            Assert.Equal("Englisch", loaded.Foldername);
            Assert.Equal(new[] { "house/Haus", "tree/Baum" },
                loaded.m_lstWordCards.Cast<WCardItem>().Select(i => i.FrontSideText + "/" + i.BackSideText));
            // The adaptor's first child control is its ListView, and sub-item 2 of the second row
            // shows the back text of the card added by the wizard.
            ListView lv = (ListView)UiDriver.Get<ctlAdaptorListView>(wc2, "lvwCards").Controls[0];
            Assert.Equal("Baum", lv.Items[1].SubItems[2].Text);
        }
    }
}
