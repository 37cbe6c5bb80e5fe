/*
 * Unit tests for the licensing and shareware helpers. A builder makes a duration licence with
 * fixed fields. The tests use it to check validity and expiry, and a save-and-load round trip of a
 * licence pool holding two licence kinds. Two further tests check the registration query string
 * and name, and the back and forward moves of a navigation history. Each test builds its own
 * objects, and only the temporary file of the pool test lies outside memory.
 */
using System;
using System.IO;
using System.Web;
using VellaZa;
using VellaZa.Lic;
using VellaZa.Shareware;
using Xunit;

namespace TeachersFriend.Tests
{
    public class LicensingTests
    {
        /// <summary>
        /// Builds a level-2 duration licence with a fixed past publishing date, a period of 30
        /// days, 2 hours and 5 minutes, and a fixed static hash. Both licence tests start from
        /// these same values.
        /// </summary>
        internal static LicInstallDuration Duration(string desc)
        {
            LicInstallDuration lic = new LicInstallDuration();
            lic.ApplicationName = "TeachersFriend";
            lic.Description = desc;
            lic.LicLevel = 2;
            lic.PublishingDate = new DateTime(2020, 1, 1);
            lic.TimeSpan = new TimeSpan(30, 2, 5, 0);
            lic.StaticHash = "0000";
            return lic;
        }

        [Fact]
        public void TamperedOrUnpublishedLicenceIsInvalidAndExpired()
        {
            LicInstallDuration lic = Duration("manipuliert");
            Assert.False(lic.IsValid());
            Assert.True(lic.IsExpired());
            // Moving the publishing date ten days into the future must not turn the licence valid;
            // the test still expects it invalid and expired.
            lic.PublishingDate = DateTime.Now.AddDays(10);
            Assert.False(lic.IsValid());
            Assert.True(lic.IsExpired());
        }

        [Fact]
        public void PoolSavedAndLoadedKeepsLicencesAndPeriod()
        {
            LicPool pool = new LicPool();
            LicInstallDuration dur = Duration("Dauer");
            LicWSTimeSpan ws = new LicWSTimeSpan();
            ws.Description = "Zeitraum";
            ws.DateValidTo = new DateTime(2030, 1, 1);
            pool.Licenses.Add(dur);
            pool.Licenses.Add(ws);
            // GetTempFileName creates the file and returns its path, so Load later reads the same
            // path that Save wrote.
            string file = Path.GetTempFileName();
            Assert.True(pool.Save(file));

            LicPool loaded = new LicPool();
            Assert.True(loaded.Load(file));
            Assert.Equal(2, loaded.Licenses.Count);
            LicInstallDuration dur2 = (LicInstallDuration)loaded.Licenses[0];
            Assert.Equal(new TimeSpan(30, 2, 5, 0), dur2.TimeSpan);
            // The reloaded duration licence must give the same runtime hash as the one that was
            // saved, and keep its period and static hash.
            Assert.Equal(dur.GetRTHash(), dur2.GetRTHash());
            Assert.Equal("0000", dur2.StaticHash);
            Assert.Equal(new DateTime(2030, 1, 1), ((LicWSTimeSpan)loaded.Licenses[1]).DateValidTo);
            // Neither the reloaded pool nor a fresh empty pool yields a best valid licence; both
            // return null.
            Assert.Null(loaded.GetBestValidLicense());
            Assert.Null(new LicPool().GetBestValidLicense());
        }

        [Fact]
        public void RegistrationQueryStringHasOneQuestionMark()
        {
            RegistrationInfo ri = new RegistrationInfo();
            ri.AddInfo("txtFirstName", "Anna Maria");
            ri.AddInfo("txtLastName", "Müller&Co");
            string q = ri.GetQueryString(true, true);
            // The expected data is each entry written as name(value) plus a semicolon, in the
            // order added, then URL-encoded. UrlEncode turns the space into '+' and the ampersand
            // into %26.
            string data = HttpUtility.UrlEncode("txtFirstName(Anna Maria);txtLastName(Müller&Co);");
            Assert.StartsWith("?qri=" + data + "&UID=", q);
            // Splitting on '?' gives one more piece than there are question marks, so this asserts
            // exactly one: the leading one.
            Assert.Equal(1, q.Split('?').Length - 1);
            // The registration name joins the two values with a space and leaves them unencoded.
            Assert.Equal("Anna Maria Müller&Co", ri.GetRegName());
        }

        [Fact]
        public void HistoryMovesAsItsFlagsSay()
        {
            // Back is off with no targets and with one target. After a, b and c, going back twice
            // reaches "a", and one more back returns null. Forward then retraces "b" and "c".
            History h = new History();
            Assert.False(h.BackEnabled);
            h.AddTarget("a");
            Assert.False(h.BackEnabled);
            h.AddTarget("b");
            h.AddTarget("c");
            Assert.True(h.BackEnabled);
            Assert.False(h.ForwardEnabled);
            Assert.Equal("b", h.NavigateBack());
            Assert.Equal("a", h.NavigateBack());
            Assert.False(h.BackEnabled);
            Assert.Null(h.NavigateBack());
            Assert.True(h.ForwardEnabled);
            Assert.Equal("b", h.NavigateForward());
            Assert.Equal("c", h.NavigateForward());
            Assert.False(h.ForwardEnabled);
        }
    }
}
