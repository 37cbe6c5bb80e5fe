/*
 * A license that is bound to one workstation name and Windows product ID and is usable within a
 * date range. LicBase calls these overrides: the date range decides expiry, and the machine match
 * decides validity. All four fields feed the runtime hash, so changing any of them after issue
 * makes that hash differ from StaticHash.
 */
using System;
using VellaZa.Generic;
using System.Xml.Serialization;

namespace VellaZa.Lic
{
    [XmlRoot("LicWSTimeSpan", IsNullable = false)]
    public class LicWSTimeSpan : LicBase
    {
        private string m_sValidForWorkstation;
        public string ValidForWorkstation 
        {
            get { return m_sValidForWorkstation; }
            set { m_sValidForWorkstation = value; }
        }
        private string m_sValidForOSID;
        public string ValidForOSID
        {
            get { return m_sValidForOSID; }
            set { m_sValidForOSID = value; }
        }
        private DateTime m_oDateValidFrom = new DateTime();
        public DateTime DateValidFrom
        {
            get { return m_oDateValidFrom; }
            set { m_oDateValidFrom = value; }
        }
        private DateTime m_oDateValidTo = new DateTime();
        public DateTime DateValidTo
        {
            get { return m_oDateValidTo; }
            set { m_oDateValidTo = value; }
        }

        protected override bool InternalIsLicenseExpired()
        {
            // Both bounds are compared with local time including the time of day, so a DateValidTo
            // at midnight ends the license at the start of that day.
            if (DateTime.Now > m_oDateValidTo)
                return true;
            if (DateTime.Now < m_oDateValidFrom)
                return true;
            return false;
        }
        protected override void InternalDumpLicDetails(LicDetailContainer dc)
        {
            dc.AddLicDetail("ValidFrom", DateValidFrom);
            dc.AddLicDetail("ValidTo", DateValidTo);
            dc.AddLicDetail("OSID", this.m_sValidForOSID);
            dc.AddLicDetail("WS", this.m_sValidForWorkstation);
        }
        protected override bool InternalIsValidLicense()
        {
            // These are exact, case-sensitive string comparisons; when Sysinfo fails, its error
            // text is what gets compared.
            if (Sysinfo.WSName() != this.m_sValidForWorkstation)
                return false;
            if (Sysinfo.OSProductID() != this.m_sValidForOSID)
                return false;
            return true;
        }
        protected override void InternalGenRuntimeHash(Hasher h)
        {
            // Hasher joins values without separators, so the call order and each value's text form
            // decide the hash; DateTime text follows the current culture.
            h.AddAttrib(DateValidTo);
            h.AddAttrib(DateValidFrom);
            h.AddAttrib(this.m_sValidForOSID);
            h.AddAttrib(this.m_sValidForWorkstation);
        }

        protected override string InternalGetLicenseTypeName()
        {
            return "Zeitraum-Lizenz (arbeitsplatzgebunden)";
        }
    }
}
