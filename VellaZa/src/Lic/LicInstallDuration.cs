/*
 * Defines a license that expires once a fixed span has passed since its install date. The span is
 * stored as a TimeSpan and exposed to XML serialization as separate Days, Hours and Minutes
 * values, while the TimeSpan property itself is ignored by the serializer.
 */
using System;
using System.Xml.Serialization;

namespace VellaZa.Lic
{
    /// <summary>
    /// Validates against a timespan in regards to the time the 
    /// and was installed. Sets an valid time range for application use.
    /// </summary>
    [XmlRoot("LicInstallDuration", IsNullable = false)]
    public class LicInstallDuration : LicBase
    {
        /// <summary>
        /// Seconds are kept when a component is set, but milliseconds are dropped.
        /// </summary>
        protected TimeSpan m_oValidSpan;
        /// <summary>
        /// Internal use only
        /// </summary>
        public int Minutes 
        { 
            get { return m_oValidSpan.Minutes; } 
            // Each setter rebuilds the span from the other current components. For example,
            // setting 45 on 1.02:30:15 gives 1.02:45:15.
            set { m_oValidSpan = new TimeSpan(Days, Hours, value, m_oValidSpan.Seconds); }
        }
        /// <summary>
        /// Internal use only
        /// </summary>
        public int Hours
        {
            get { return m_oValidSpan.Hours; }
            set { m_oValidSpan = new TimeSpan(Days, value, Minutes, m_oValidSpan.Seconds); }
        }
        /// <summary>
        /// Internal use only
        /// </summary>
        public int Days
        {
            // Returns only the day component, as Hours and Minutes return only theirs (0 to 23 and
            // 0 to 59).
            get { return m_oValidSpan.Days; }
            set { m_oValidSpan = new TimeSpan(value, Hours, Minutes, m_oValidSpan.Seconds); }
        }
        [XmlIgnore]
        public TimeSpan TimeSpan
        {
            get { return m_oValidSpan; }
            set { m_oValidSpan = value; }
        }

        protected override string InternalGetLicenseTypeName()
        {
            return "Nutzungsdauerlizenz";

        }
        protected override bool InternalIsLicenseExpired()
        {
            try
            {
                // An install date in the future counts as expired.
                if (this.InstallDate > DateTime.Now)
                    return true;
                // expirationdate is install date + validation span.
                DateTime dtExpire = InstallDate.Add(m_oValidSpan);
                // The license is valid only strictly before install date plus span.
                if (DateTime.Now < dtExpire)
                    return false;
                else
                    return true;

            }
            catch
            {
                // Any exception, such as an overflow in Add, is treated as expired.
                return true;
            }
        }
        protected override void InternalDumpLicDetails(LicDetailContainer dc)
        {
            dc.AddLicDetail("ValidDuration", m_oValidSpan.ToString());
            // ValidTo is computed only when the install is legal.
            if (IsInstalledLegally())
                dc.AddLicDetail("ValidTo", (DateTime)(InstallDate + m_oValidSpan));
            else
                dc.AddLicDetail("ValidTo", "Not installed legally.");
        }
        protected override void InternalGenRuntimeHash(Hasher h)
        {
            // Including the span text means any change to the duration changes the runtime hash.
            h.AddAttrib(m_oValidSpan.ToString());
        }
        protected override bool InternalIsValidLicense()
        {
            // no validation. ok.
            return true;
        }
    }
}
