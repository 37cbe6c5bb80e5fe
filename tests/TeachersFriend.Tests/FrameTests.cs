/*
 * Runs frmFrame end to end: licence handling, menu shortcuts, the new-archive wizard, loading by
 * file type, the registration wizard, and the change log and tip forms. Dialogs are answered
 * inside UiDriver callbacks, which act on the form passed to them. Tests that touch the licence
 * pool or the registration file delete it under the startup folder before and after. LicFile and
 * LoadedPool write and read pool files, and MenuClick clicks a menu entry by caption.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;
using GenericsLib.ExceptionHelper;
using GenericsLib.UI.Forms.ChangeLog;
using GenericsLib.UI.Forms.TipOfTheDay;
using GenericsLib.UIControls.CmdBar.UserInterface;
using TeachersFriend.GradeManager;
using TeachersFriend.GradeManager.UI;
using TeachersFriend.LicProxy;
using TeachersFriend.WCardManager;
using TeachersFriend.WCardManager.UI;
using VellaZa.Lic;
using Xunit;

namespace TeachersFriend.Tests
{
    public class FrameTests
    {
        /// <summary>
        /// This is the same name LicPool uses as its default file, placed under
        /// Application.StartupPath.
        /// </summary>
        static string PoolFile { get { return Path.Combine(Application.StartupPath, "LicPool.lic"); } }

        /// <summary>
        /// Writes a pool with one licence, described as Importiert, to a temp .lic file that is
        /// then imported.
        /// </summary>
        static string LicFile()
        {
            LicPool p = new LicPool();
            p.Licenses.Add(LicensingTests.Duration("Importiert"));
            string file = Path.Combine(Path.GetTempPath(), "neu.lic");
            p.Save(file);
            return file;
        }

        [Fact]
        public void LicenceProxyRefusesWithoutUsableLicenceAndAddsLicFiles()
        {
            // Without a pool file, ValidateAndShowNagScreenAfterTime still returns true, while
            // ValidateShowNagScreen returns false.
            File.Delete(PoolFile);
            TMLicProxy proxy = new TMLicProxy();
            Assert.True(proxy.ValidateAndShowNagScreenAfterTime());
            int nags = 0;
            // Every dialog is counted and answered No; exactly two must appear inside this block.
            using (new UiDriver(d => { nags++; WindowTests.Answer(d, "No"); }))
            {
                Assert.False(proxy.ValidateShowNagScreen());
                // The import must reach the file on disk, since LoadedPool reads a fresh pool from
                // it.
                proxy.AddLicFile(LicFile());
                Assert.Equal("Importiert", ((LicBase)LoadedPool().Licenses[0]).Description);
                // an invalid licence is installed, but usable it is not
                Assert.False(proxy.ValidateShowNagScreen());
                Assert.True(((LicBase)LoadedPool().Licenses[0]).IsInstalled());
                Assert.False(proxy.ValidateAndShowNagScreenAfterTime());
            }
            Assert.Equal(2, nags);
            File.Delete(PoolFile);
        }

        static LicPool LoadedPool()
        {
            LicPool p = new LicPool();
            p.Load();
            return p;
        }

        [Fact]
        public void MenuShortcutsAreDistinct()
        {
            frmFrame frame = UiDriver.Frame();
            System.Collections.Generic.List<ToolStripMenuItem> items = new System.Collections.Generic.List<ToolStripMenuItem>();
            // Collects the items that have a shortcut from the first-level drop-downs of every
            // menu strip in the command bar host.
            foreach (MenuStrip ms in frame.Controls.OfType<CommandBarManager>().Single().Controls.OfType<MenuStrip>())
                foreach (ToolStripMenuItem top in ms.Items.OfType<ToolStripMenuItem>())
                    items.AddRange(top.DropDownItems.OfType<ToolStripMenuItem>().Where(i => i.ShortcutKeys != Keys.None));
            Assert.Equal(Keys.Control | Keys.V, items.Single(i => i.Text == "Einfügen").ShortcutKeys);
            // A distinct count equal to the total means no two items share a key combination.
            Assert.Equal(items.Count, items.Select(i => i.ShortcutKeys).Distinct().Count());
            frame.Dispose();
        }

        [Fact]
        public void StartWizardChoiceReachesFrameCommand()
        {
            frmFrame frame = UiDriver.Frame();
            // Clicking the toolbar item starts the flow; the callback picks a word-card archive in
            // the start choice, then names it Englisch in the wizard.
            CommandBarItem newArchive = frame.MainMenu.ToolBar.Items.Cast<CommandBarItem>().First(i => i.Text == "Neues Archiv");
            using (new UiDriver(d =>
            {
                // A form containing optNewWordCard is the start choice; any other wizard is moved
                // one page on, given the name and finished.
                if (LibraryTests.Find(d, "optNewWordCard") != null)
                {
                    UiDriver.Get<RadioButton>(d, "optNewWordCard").Checked = true;
                    UiDriver.Click(d, "btnFinish");
                }
                else if (d is frmWizzardBase)
                {
                    UiDriver.Click(d, "btnNext");
                    UiDriver.Get<TextBox>(d, "txtName").Text = "Englisch";
                    UiDriver.Click(d, "btnFinish");
                }
            }))
                newArchive.PerformClick();
            // Exactly one MDI child must remain: a word-card manager whose root carries the name
            // and which counts as dirty.
            frmWCardManager wc = Assert.IsType<frmWCardManager>(frame.MdiChildren.Single());
            Assert.Equal("Englisch", ((WCardFolder)UiDriver.Call(wc, "DocumentGetRoot")).Foldername);
            Assert.True(wc.DocumentDirty);
        }

        [Fact]
        public void EachFileTypeReachesItsLoader()
        {
            File.Delete(PoolFile);
            frmFrame frame = UiDriver.Frame();
            // The files are written with XmlSerializer on the model types, so the frame's loader
            // must read that XML form.
            string tmk = Path.Combine(Path.GetTempPath(), "klasse.tmk");
            using (StreamWriter w = new StreamWriter(tmk))
                new XmlSerializer(typeof(Grade)).Serialize(w, ModelTests.SampleGrade());
            string tmw = Path.Combine(Path.GetTempPath(), "karten.tmw");
            using (StreamWriter w = new StreamWriter(tmw))
                new XmlSerializer(typeof(WCardFolder)).Serialize(w, new WCardFolder("Englisch"));
            string unknown = Path.Combine(Path.GetTempPath(), "brief.doc");
            File.WriteAllText(unknown, "");
            // "<Grade>" has no closing tag, so loading this file has to fail.
            string broken = Path.Combine(Path.GetTempPath(), "kaputt.tmk");
            File.WriteAllText(broken, "<Grade>");

            string message = "";
            // The text boxes of every exception dialog are appended to message, which serves as
            // assertion text and must name the unknown type.
            using (new UiDriver(d => { if (d is frmException) { message += LibraryTests.Find(d, "txtInfo").Text + (LibraryTests.Find(d, "txtOut") == null ? "" : LibraryTests.Find(d, "txtOut").Text); d.Close(); } }))
            {
                // files that fail to load leave no document window
                UiDriver.Call(frame, "cmdGenericLoadFile", Path.Combine(Path.GetTempPath(), "fehlt.tmk"));
                UiDriver.Call(frame, "cmdGenericLoadFile", Path.Combine(Path.GetTempPath(), "fehlt.tmw"));
                UiDriver.Call(frame, "cmdGenericLoadFile", broken);
                // Two missing files and a broken one must leave no document window.
                Assert.Empty(frame.MdiChildren);
                UiDriver.Call(frame, "cmdGenericLoadFile", tmk);
                UiDriver.Call(frame, "cmdGenericLoadFile", tmw);
                // The .lic file goes into the licence pool; afterwards the pool must hold exactly
                // its one licence.
                UiDriver.Call(frame, "cmdGenericLoadFile", LicFile());
                UiDriver.Call(frame, "cmdGenericLoadFile", unknown);
            }
            Assert.True(frame.MdiChildren.OfType<frmGradeMan>().Any(), message);
            frmGradeMan gm = frame.MdiChildren.OfType<frmGradeMan>().Single();
            Assert.Equal(3, ((Grade)UiDriver.Call(gm, "DocumentGetRoot")).PupilCount);
            Assert.Equal("Englisch", ((WCardFolder)UiDriver.Call(frame.MdiChildren.OfType<frmWCardManager>().Single(), "DocumentGetRoot")).Foldername);
            Assert.Single(LoadedPool().Licenses);
            Assert.Contains("Der Typ ist unbekannt", message);
            // The .tmw is the last document that opened, so it must head the recent-file list
            // after the .lic and .doc calls.
            Assert.Equal(tmw, ((GenericsLib.Func.RecentFile)frame.RecentFiles.m_RecFiles[0]).FileName);
            File.Delete(PoolFile);
        }

        /// Clicks a menu entry of the main window as the user does.
        static void MenuClick(frmFrame frame, string menu, string item)
        {
            // Captions are compared with & removed, so accelerator marks in the text do not
            // matter.
            MenuStrip ms = frame.Controls.OfType<CommandBarManager>().Single().Controls.OfType<MenuStrip>().Single();
            ToolStripMenuItem top = ms.Items.OfType<ToolStripMenuItem>().Single(i => i.Text.Replace("&", "") == menu);
            top.DropDownItems.OfType<ToolStripItem>().Single(i => i.Text.Replace("&", "") == item).PerformClick();
            UiDriver.ThrowHandlerError();
        }

        [Fact]
        public void RegistrationWizardNeedsBothNamesAndKeepsThem()
        {
            string file = Path.Combine(Application.StartupPath, "RegistrationInfo.xml");
            File.Delete(file);
            frmFrame frame = UiDriver.Frame();
            // Finish is sampled three times during the first opening: with both names empty, with
            // the first name only, and with both names.
            bool[] finishEnabled = new bool[3];
            string shown = null;
            int opened = 0;
            using (new UiDriver(d =>
            {
                // Only wizard forms are handled here; this callback leaves other dialogs alone.
                if (!(d is frmWizzardBase)) return;
                UiDriver.Click(d, "btnNext");
                TextBox first = UiDriver.Get<TextBox>(d, "txtFirstName"), last = UiDriver.Get<TextBox>(d, "txtLastName");
                // The first opening fills in the names and finishes; the second reads back what
                // the wizard shows and cancels.
                if (opened++ == 0)
                {
                    finishEnabled[0] = UiDriver.Get<Button>(d, "btnFinish").Enabled;
                    first.Text = "Anna";
                    finishEnabled[1] = UiDriver.Get<Button>(d, "btnFinish").Enabled;
                    last.Text = "Müller";
                    finishEnabled[2] = UiDriver.Get<Button>(d, "btnFinish").Enabled;
                    UiDriver.Click(d, "btnFinish");
                }
                else
                {
                    shown = first.Text + " " + last.Text;
                    UiDriver.Click(d, "btnCancel");
                }
            }))
            {
                MenuClick(frame, "Hilfe", "TeachersMate registrieren....");
                // After the first run the registration file on disk must contain the last name.
                Assert.Contains("Müller", File.ReadAllText(file));
                MenuClick(frame, "Hilfe", "TeachersMate registrieren....");
            }
            Assert.Equal(new[] { false, false, true }, finishEnabled);
            Assert.Equal("Anna Müller", shown);
            File.Delete(file);
        }

        [Fact]
        public void HelpShowsChangeLogAndTipsInTurn()
        {
            // the forms read the program folder, which under the test host is the host's own
            string shipped = AppDomain.CurrentDomain.BaseDirectory;
            // Copies the shipped ChangeLog.xml and Tips.txt into the startup folder, overwriting
            // earlier copies.
            foreach (string name in new[] { "ChangeLog.xml", "Tips.txt" })
                File.Copy(Path.Combine(shipped, name), Path.Combine(Application.StartupPath, name), true);
            frmFrame frame = UiDriver.Frame();
            string log = null, tip = null, next = null;
            using (new UiDriver(d =>
            {
                if (d is frmChangeLog)
                {
                    log = UiDriver.Get<TextBox>(d, "txtLog").Text;
                    d.Close();
                }
                else if (d is frmTipOfTheDay)
                {
                    tip = UiDriver.Get<Label>(d, "lblTip").Text;
                    UiDriver.Click(d, "btnNext");
                    next = UiDriver.Get<Label>(d, "lblTip").Text;
                    d.Close();
                }
            }))
            {
                MenuClick(frame, "Hilfe", "Änderungen zu Vorversionen...");
                MenuClick(frame, "Hilfe", "Tipp des Tages...");
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(shipped, "ChangeLog.xml"));
            // Every Header and Desc text of the change log must appear in the shown text.
            foreach (XmlNode n in doc.SelectNodes("//Header | //Desc"))
                Assert.Contains(n.InnerText, log);
            string[] tips = File.ReadAllLines(Path.Combine(shipped, "Tips.txt"));
            int at = Array.IndexOf(tips, tip);
            Assert.True(at >= 0, tip);
            // Next must show the following line, wrapping by the modulo: with 5 tips and at = 4,
            // it expects tips[0].
            Assert.Equal(tips[(at + 1) % tips.Length], next);
        }
    }
}
