/*
 * Tests drive the grade manager's wizards and property sheets through UiDriver: a page collection
 * is handed to a frmWizzardBase via ShowWizard, or to a frmPropertyPageBase via InitPageCollection
 * and Show. Controls are then found by name, filled and clicked. Dialogs that open during a click
 * are handled by a callback given to a UiDriver instance that lives for a using block. Each test
 * then checks the collection's WizzardCanceled flag, whether the form is still visible, and what
 * reached the model.
 */
using System;
using System.Windows.Forms;
using GenericsLib.ExceptionHelper;
using TeachersFriend.GradeManager;
using TeachersFriend.GradeManager.UI.wizAddNewFolder;
using TeachersFriend.GradeManager.UI.wizAddNewGrade;
using TeachersFriend.GradeManager.UI.wizAddNewPupil;
using TeachersFriend.GradeManager.UI.wizAddNewPupilMultiple;
using Xunit;

namespace TeachersFriend.Tests
{
    public class WizardTests
    {
        [Fact]
        public void GradeWizardWalkedWithNextAndBack()
        {
            PropPageCollectionAddNewGrade c = new PropPageCollectionAddNewGrade();
            frmWizzardBase f = UiDriver.ShowWizard(c);
            // On the first page there is nothing to go back to, so Back starts disabled.
            Assert.False(UiDriver.Get<Button>(f, "btnBack").Enabled);
            UiDriver.Click(f, "btnNext");
            // Finish stays disabled while the grade fields are still empty.
            Assert.False(UiDriver.Get<Button>(f, "btnFinish").Enabled);
            UiDriver.Get<TextBox>(f, "txtName").Text = "7a";
            UiDriver.Get<TextBox>(f, "txtYear").Text = "2026/27";
            UiDriver.Get<TextBox>(f, "txtProfession").Text = "Mathematik";
            UiDriver.Click(f, "btnBack");
            // Going Back and then Next again must keep the typed values; the name check below
            // proves the page's text survived the switch.
            UiDriver.Click(f, "btnNext");
            Assert.Equal("7a", UiDriver.Get<TextBox>(f, "txtName").Text);
            // finishing opens the pupil import wizard, which the user leaves
            using (new UiDriver(d => { if (d is frmWizzardBase) UiDriver.Click(d, "btnCancel"); }))
                UiDriver.Click(f, "btnFinish");
            Assert.False(c.WizzardCanceled);
            Assert.False(f.Visible);
            Assert.Equal("7a", c.Grade.GradeName);
            Assert.Equal("2026/27", c.Grade.GradeYear);
            Assert.Equal("Mathematik", c.Grade.GradeProf);
        }

        [Fact]
        public void CancelLeavesModelUnchanged()
        {
            Grade g = new Grade();
            // Every test that adds pupils first sets the grade's Grade property to the grade
            // itself.
            g.Grade = g;
            PropPageCollectionAddNewPupil c = new PropPageCollectionAddNewPupil(g, new Pupil());
            frmWizzardBase f = UiDriver.ShowWizard(c);
            UiDriver.Click(f, "btnNext");
            UiDriver.Get<TextBox>(f, "txtFirstName").Text = "Eva";
            UiDriver.Get<TextBox>(f, "txtLastName").Text = "Meier";
            UiDriver.Click(f, "btnCancel");
            Assert.True(c.WizzardCanceled);
            // The names were typed, but Cancel must not add a pupil, so the count stays at 0.
            Assert.Equal(0, g.PupilCount);
        }

        [Fact]
        public void FinalValidateFalseKeepsWizardOpenForMorePupils()
        {
            Grade g = new Grade();
            g.Grade = g;
            PropPageCollectionAddNewPupil c = new PropPageCollectionAddNewPupil(g, new Pupil());
            frmWizzardBase f = UiDriver.ShowWizard(c);
            UiDriver.Click(f, "btnNext");
            UiDriver.Get<TextBox>(f, "txtFirstName").Text = "Eva";
            UiDriver.Get<TextBox>(f, "txtLastName").Text = "Meier";
            UiDriver.Get<CheckBox>(f, "chkCreateMore").Checked = true;
            // With chkCreateMore checked, Finish stores the pupil but keeps the wizard open,
            // clearing the fields for the next entry.
            UiDriver.Click(f, "btnFinish");
            Assert.True(f.Visible);
            Assert.Equal(1, g.PupilCount);
            Assert.Equal("", UiDriver.Get<TextBox>(f, "txtFirstName").Text);
            UiDriver.Get<TextBox>(f, "txtFirstName").Text = "Max";
            UiDriver.Get<TextBox>(f, "txtLastName").Text = "Muster";
            UiDriver.Get<CheckBox>(f, "chkCreateMore").Checked = false;
            UiDriver.Click(f, "btnFinish");
            Assert.False(f.Visible);
            Assert.False(c.WizzardCanceled);
            // Pupil indices are zero-based in insertion order: Eva is at 0 and Muster at 1.
            Assert.Equal("Muster", g.PupilGet(1).LastName);
        }

        [Fact]
        public void PropertySheetOkWritesPageBack()
        {
            TestFolder folder = new TestFolder();
            folder.Titel = "Alt";
            PropPageCollectionAddNewFolder c = new PropPageCollectionAddNewFolder(folder);
            frmPropertyPageBase f = new frmPropertyPageBase();
            f.InitPageCollection(c);
            f.Show();
            // Lets the shown form process its pending messages before its controls are read.
            Application.DoEvents();
            // A collection loaded into a property sheet reports property-page mode rather than
            // wizard mode.
            Assert.Equal(eWizMode.ePropPageMode, c.DisplayMode);
            UiDriver.Get<TextBox>(f, "txtTitel").Text = "Diktate";
            UiDriver.Click(f, "btnOK");
            Assert.False(f.Visible);
            Assert.False(c.WizzardCanceled);
            Assert.Equal("Diktate", folder.Titel);
        }

        [Fact]
        public void GradePropertySheetKeepsStoredYear()
        {
            Grade g = new Grade();
            g.GradeName = "7a";
            g.GradeYear = "2019 / 2020";
            PropPageCollectionAddNewGrade c = new PropPageCollectionAddNewGrade(g);
            frmPropertyPageBase f = new frmPropertyPageBase();
            f.InitPageCollection(c);
            f.Show();
            Application.DoEvents();
            // The stored year keeps its spaced format on display and after OK.
            Assert.Equal("2019 / 2020", UiDriver.Get<TextBox>(f, "txtYear").Text);
            UiDriver.Click(f, "btnOK");
            Assert.Equal("2019 / 2020", g.GradeYear);
        }

        [Fact]
        public void ClipboardImportParsesLinesAndSkipsDuplicates()
        {
            Grade g = new Grade();
            g.Grade = g;
            g.PupilAdd(ModelTests.P("Eva", "Meier"));
            PropPageCollectionAddNewPupilMultiple c = new PropPageCollectionAddNewPupilMultiple(g);
            frmWizzardBase f = UiDriver.ShowWizard(c);
            // Each line is "Last, First". The second line repeats the existing pupil, and the
            // extra space before "Ina" must be dropped.
            UiDriver.Get<TextBox>(f, "txtPasteZone").Text = "Muster, Max\r\nMeier, Eva\r\nKlein,  Ina";
            UiDriver.Click(f, "btnNext");
            string messages = "";
            // Each frmException that appears has its txtInfo text collected and is then closed, so
            // the click can finish.
            using (new UiDriver(d => { if (d is frmException) { messages += LibraryTests.Find(d, "txtInfo").Text; d.Close(); } }))
                UiDriver.Click(f, "btnFinish");
            Assert.False(c.WizzardCanceled);
            // Three pupils: the existing Eva plus Max and Ina; the duplicate Meier, Eva is
            // skipped.
            Assert.Equal(3, g.PupilCount);
            Assert.Equal("Max", g.PupilGet(1).FirstName);
            Assert.Equal("Ina", g.PupilGet(2).FirstName);
            // The skipped duplicate is reported by name in the collected messages.
            Assert.Contains("Meier, Eva", messages);
        }
    }
}
