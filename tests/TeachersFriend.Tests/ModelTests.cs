/*
 * Model tests for the grade manager. SampleGrade builds a class of three pupils, with a
 * direct-input test at the top and a points test inside a category. The tests check that XML save,
 * load and ReInitObjectTree rebuild the links of the object graph, and they check the bands of
 * generated and edited mark keys. They also cover results for pupils added later, duplicate
 * refusal, weighted averages, per-pupil and class statistics, and the repair report. The window
 * tests reuse SampleGrade, so changing its figures also changes their expected values.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using TeachersFriend.GradeManager;
using TeachersFriend.GradeManager.UI;
using Xunit;

namespace TeachersFriend.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// Every pupil gets the same birth date, so only the names tell them apart; a second pupil
        /// with equal names is refused later.
        /// </summary>
        internal static Pupil P(string first, string last) { return new Pupil(first, last, new DateTime(2010, 1, 1)); }

        /// <summary>
        /// Adds the test to its container first, then adds one exercise per value, each with the
        /// next free exercise UID. Only after that does it call GetPointedNoteKey with the test, so
        /// the key is built from the full point total. NoteKeysBandsAndEdges shows the bands this
        /// gives for 30 points.
        /// </summary>
        internal static TestItemPointedPositive PointsTest(Grade g, TestContainer where, string title, params decimal[] pts)
        {
            TestItemPointedPositive ti = new TestItemPointedPositive(g);
            ti.TestTitel = title;
            where.TestItemAdd(ti);
            foreach (decimal d in pts)
            {
                Exercise ex = new Exercise(ti);
                ex.ExerciseUID = ti.ExerciseUIDNextValid;
                ex.ExercisePts = d;
                ti.ExerciseAdd(ex);
            }
            NoteKeyPercent kumi = new NoteKeyPercent();
            kumi.GenerateKuMiKey();
            kumi.GetPointedNoteKey(ti);
            return ti;
        }

        /// <summary>
        /// Writes the values into the exercise results in exercise order and marks each one
        /// entered. Passing fewer values than there are exercises leaves the rest unentered.
        /// </summary>
        internal static void EnterPoints(TestResultPointedPositive tr, params decimal[] pts)
        {
            TestItemPointedPositive ti = (TestItemPointedPositive)tr.Test;
            for (int i = 0; i < pts.Length; i++)
            {
                ExerciseResult er = tr.ExerciseResultFind(ti.ExerciseGet(i));
                er.Points = pts[i];
                er.Entered = true;
            }
        }

        /// A class of three pupils with a direct-input test, a category holding a points test.
        internal static Grade SampleGrade()
        {
            Grade g = new Grade();
            // The class is set as its own Grade, as the root of the container tree.
            g.Grade = g;
            g.GradeName = "7a"; g.GradeYear = "2026"; g.GradeProf = "Mathe";
            g.PupilAdd(P("Anna", "Alt"));
            g.PupilAdd(P("Bert", "Berg"));
            g.PupilAdd(P("Cora", "Cron"));
            TestItemDirectInput di = new TestItemDirectInput(g);
            di.TestTitel = "Ex 1";
            g.TestItemAdd(di);
            // Cora (index 2) is set absent, so this test's average counts only Anna's 2 and Bert's
            // 3.
            di.TestResultGet(0).DirectNote = 2;
            di.TestResultGet(1).DirectNote = 3;
            di.TestResultGet(2).PresentForTest = false;
            TestFolder f = new TestFolder();
            f.Titel = "Schulaufgaben";
            g.TestContainerAdd(f);
            // SA 1 has 10 + 20 = 30 points and weighs twice. Cora gets no points, so her result
            // stays incomplete.
            TestItemPointedPositive pp = PointsTest(g, f, "SA 1", 10, 20);
            pp.TestFactor = 2;
            EnterPoints(pp.TestResultGet(0), 10, 18);   // 28 -> 1
            EnterPoints(pp.TestResultGet(1), 5, 10);    // 15 -> 4
            return g;
        }

        [Fact]
        public void ClassSavedAndLoadedKeepsResultsAndRelinks()
        {
            Grade g = SampleGrade();
            string file = Path.GetTempFileName();
            XmlSerializer ser = new XmlSerializer(typeof(Grade));
            // After Deserialize, ReInitObjectTree is called. The asserts below check that the
            // pupil and test of a result, the parent folders, and the owners of key and exercises
            // point back to the loaded objects.
            using (StreamWriter w = new StreamWriter(file)) ser.Serialize(w, g);
            Grade l;
            using (FileStream fs = File.OpenRead(file)) l = (Grade)ser.Deserialize(fs);
            l.ReInitObjectTree();

            RepairInfo ri = new RepairInfo();
            l.ConsistanceEnsureValid(ri);
            // The text of a fresh RepairInfo is the baseline, and equal text means the consistency
            // check reported nothing.
            Assert.Equal(new RepairInfo().GetInfoText(), ri.GetInfoText());
            TestItemDirectInput di = (TestItemDirectInput)l.TestItemGet(0);
            Assert.Same(l.PupilGet(1), di.TestResultGet(1).Pupil);
            Assert.Same(di, di.TestResultGet(1).Test);
            Assert.Equal("3", di.TestResultGet(1).GetNoteAsString());
            // An absent pupil's direct result shows "-" as its mark.
            Assert.Equal("-", di.TestResultGet(2).GetNoteAsString());
            TestFolder f = (TestFolder)l.SubContainers[0];
            Assert.Same(l, f.ParentFolder);
            TestItemPointedPositive pp = (TestItemPointedPositive)f.TestItemGet(0);
            Assert.Same(f, pp.ParentFolder);
            Assert.Same(pp, pp.NoteKey.TestItemPointedPositive);
            Assert.Same(pp, pp.ExerciseGet(1).TestItemPointedPositive);
            Assert.Equal(28m, pp.TestResultGet(0).PointsGetTotal());
            Assert.Equal(1, pp.TestResultGet(0).GetNote());
            Assert.Equal(4, pp.TestResultGet(1).GetNote());
            Assert.False(pp.TestResultGet(2).EnteredCompletely);
            // The class average, to two places, must equal that of the class before saving.
            Assert.Equal(g.AverageNoteGet().GetAverageNote(2), l.AverageNoteGet().GetAverageNote(2));

            // saving the key as a percent key needs the relinked test
            NoteKeyPercent nkp = new NoteKeyPercent();
            nkp.SetFromPointedNoteKey(pp.NoteKey);
            // The first band starts at 27.5 of 30 points, about 91.7 %, and the percent key holds
            // 91 there.
            Assert.Equal(91, nkp.PercentFrom[0]);
        }

        [Fact]
        public void NoteKeysBandsAndEdges()
        {
            Grade g = new Grade();
            g.Grade = g;
            TestItemPointedPositive ti = PointsTest(g, g, "SA", 30);
            // These are the expected bands of the generated key for 30 points, as from and to
            // points, for marks 1 down to 6.
            decimal[,] kumi = { { 27.5m, 30 }, { 23.5m, 27 }, { 17.5m, 23 }, { 12, 17 }, { 7.5m, 11.5m }, { 0, 7 } };
            for (int i = 0; i < 6; i++)
            {
                Assert.Equal(kumi[i, 0], ti.NoteKey.NoteStepGet(i).FromPoints);
                Assert.Equal(kumi[i, 1], ti.NoteKey.NoteStepGet(i).ToPoints);
            }
            Assert.True(ti.NoteKey.ConsistanceIsValid());

            // The linear key cuts 30 points into bands five points wide. Mark 1 runs from 25 to
            // 30, mark 2 from 20 to 24.5, and so on down to mark 6 from 0 to 4.5.
            ti.NoteKey.GenerateLinearNoteKey(ti);
            for (int i = 0; i < 6; i++)
            {
                Assert.Equal(25 - 5 * i, ti.NoteKey.NoteStepGet(i).FromPoints);
                Assert.Equal(i == 0 ? 30m : 29.5m - 5 * i, ti.NoteKey.NoteStepGet(i).ToPoints);
            }
            RepairInfo ri = new RepairInfo();
            ti.NoteKey.ConsistanceEnsureValid(ri);
            Assert.Equal(new RepairInfo().GetInfoText(), ri.GetInfoText());
            // a gap between marks 5 and 6
            ti.NoteKey.NoteStepGet(5).ToPoints = 4;
            Assert.False(ti.NoteKey.ConsistanceIsValid());
            ti.NoteKey.NoteStepGet(5).ToPoints = 4.5m;
            Assert.True(ti.NoteKey.ConsistanceIsValid());
            // The edges belong to their bands: 25 gives mark 1, 24.5 gives mark 2 and 0 gives mark
            // 6. A value between two bands, such as 24.75, and a value above the top, such as 31,
            // both throw TFExeption.
            Assert.Equal(1, ti.NoteKey.Points2Note(25));
            Assert.Equal(2, ti.NoteKey.Points2Note(24.5m));
            Assert.Equal(6, ti.NoteKey.Points2Note(0));
            Assert.Throws<TFExeption>(() => ti.NoteKey.Points2Note(24.75m));
            Assert.Throws<TFExeption>(() => ti.NoteKey.Points2Note(31));

            // percent key: 6 of 12 points is 50 %
            ti.ExerciseGet(0).ExercisePts = 12;
            ti.NoteKey.NoteStepGet(2).FromPoints = 6;
            NoteKeyPercent p = new NoteKeyPercent();
            p.SetFromPointedNoteKey(ti.NoteKey);
            Assert.Equal(50, p.PercentFrom[2]);
        }

        [Fact]
        public void PupilAddedLaterIsAbsentAndDuplicatesAreRefused()
        {
            // Dana joins after both tests exist. The test expects a result for her in each test,
            // marked absent, and her points result holds one exercise result per exercise.
            Grade g = SampleGrade();
            Pupil d = P("Dana", "Dorn");
            g.PupilAdd(d);
            TestItem di = g.TestItemGet(0);
            TestItem pp = ((TestContainer)g.SubContainers[0]).TestItemGet(0);
            Assert.False(di.TestResultGet(d).PresentForTest);
            Assert.False(pp.TestResultGet(d).PresentForTest);
            Assert.Equal(2, ((TestResultPointedPositive)pp.TestResultGet(d)).ExerciseResults.Count);

            // A second pupil with the same names throws TFNotUniqueException. Pupil and result
            // counts then stay at four.
            Assert.Throws<TFNotUniqueException>(() => g.PupilAdd(P("Dana", "Dorn")));
            Assert.Equal(4, g.PupilCount);
            Assert.Equal(4, di.TestResults.Count);
            Assert.Equal(4, pp.TestResults.Count);
        }

        [Fact]
        public void WeightedAveragesLeaveOutAbsentAndIncomplete()
        {
            Grade g = SampleGrade();
            TestItem di = g.TestItemGet(0);
            // Ex 1 gives (2 + 3) / 2 = 2.5, leaving absent Cora out. The category holds only SA 1,
            // with marks 1 and 4, so its average is also 2.5; Cora's incomplete result is not
            // counted.
            Assert.Equal(2.5m, di.AverageNoteGet().GetAverageNote(2));
            TestFolder f = (TestFolder)g.SubContainers[0];
            Assert.Equal(2.5m, f.AverageNoteGet().GetAverageNote(2));
            TestItemDirectInput di2 = new TestItemDirectInput(g);
            di2.TestFactor = 3;
            f.TestItemAdd(di2);
            di2.TestResultGet(0).DirectNote = 6;
            // points test avg 2.5 with factor 2, direct test 6 with factor 3
            Assert.Equal(4.6m, f.AverageNoteGet().GetAverageNote(2));
            // class: Ex 1 (2.5, factor 1) and the category (4.6, factor 1)
            Assert.Equal(3.55m, g.AverageNoteGet().GetAverageNote(2));

            // The filtered container limits the category to Anna's results: (1 × 2 + 6 × 3) / 5 =
            // 4.
            PupilFilteredTestContainer anna = new PupilFilteredTestContainer(g.PupilGet(0), f);
            // 1 with factor 2, 6 with factor 3
            Assert.Equal(4m, anna.AverageNoteGet().GetAverageNote(2));
        }

        [Fact]
        public void PupilAndClassStatistics()
        {
            Grade g = SampleGrade();
            TestItemDirectInput di2 = new TestItemDirectInput(g);
            di2.TestFactor = 2;
            g.TestItemAdd(di2);
            // Bert gets no mark in the second direct test, and Cora gets a 1 there after missing
            // Ex 1. The asserts show that only the two direct tests at the top level enter these
            // pupil figures, not the points test in the category.
            di2.TestResultGet(0).DirectNote = 5;
            di2.TestResultGet(2).DirectNote = 1;

            StatisticsGrade sg = new StatisticsGrade();
            StatisticsPupil[] sp = new StatisticsPupil[3];
            for (int i = 0; i < 3; i++)
            {
                sp[i] = new StatisticsPupil();
                sp[i].CreateFromPupil(g.PupilGet(i));
                sg.AddStatisticsPupil(sp[i]);
            }
            Assert.Equal(2, sp[0].CompletedTestsCount);
            Assert.Equal(4m, sp[0].AverageNote.GetAverageNote(2));   // (2 + 2*5) / 3
            // NotesSpread is indexed by mark minus one: Anna's 2 sits at index 1 and her 5 at
            // index 4.
            Assert.Equal(1, sp[0].NotesSpread[1]);
            Assert.Equal(1, sp[0].NotesSpread[4]);
            Assert.Equal(2, sp[1].PresentAtTestsCount);
            Assert.Equal(1, sp[1].CompletedTestsCount);
            Assert.Equal(1, sp[1].UnCompletedTestsCount);
            Assert.Equal(1, sp[2].UnPresentCount);
            Assert.Equal(1, sp[2].PresentAtTestsCount);
            // class average from the pupils' averages: 4, 3, 1
            Assert.Equal(2.67m, sg.AverageNote.GetAverageNote(2));
            // (4 + 3 + 1) / 3 gives 2.67. The best pupil has the lowest average (Cora, 1) and the
            // worst the highest (Anna, 4).
            Assert.Same(g.PupilGet(2), sg.BestPupil);
            Assert.Equal(1m, sg.BestNote);
            Assert.Same(g.PupilGet(0), sg.WorstPupil);
            Assert.Equal(4m, sg.WorstNote);
        }

        [Fact]
        public void RepairInfoReportsBrokenLinkOnly()
        {
            Grade g = SampleGrade();
            string clean = new RepairInfo().GetInfoText();
            RepairInfo ok = new RepairInfo();
            g.ConsistanceEnsureValid(ok);
            Assert.Equal(clean, ok.GetInfoText());
            // Clearing one result's pupil link breaks the tree in exactly one place.
            g.TestItemGet(0).TestResultGet(1).Pupil = null;
            RepairInfo bad = new RepairInfo();
            g.ConsistanceEnsureValid(bad);
            // A report starts with the clean baseline text, so cutting off that length leaves only
            // the new entries. Split on CRLF, these must be a single line that names Pupil.
            string found = bad.GetInfoText().Substring(clean.Length);
            Assert.Single(found.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
            Assert.Contains("Pupil", found);
        }
    }
}
