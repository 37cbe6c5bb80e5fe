using System;
using System.Collections;
using System.Xml.Serialization;
using GenericsLib.Bases;

namespace VellaZa.Lic
{
    /// <summary>
    /// The licences of this installation, saved as one .lic file in the program folder; a .lic
    /// file exported or imported by the licence manager is such a pool.
    /// </summary>
    [XmlRoot("LicPool", IsNullable = false)]
    public class LicPool : SaveableSimpleClass
    {
        private ArrayList m_arLicenses = new ArrayList();

        [XmlArrayItem(Type = typeof(LicInstallDuration)), XmlArrayItem(Type = typeof(LicWSTimeSpan))]
        public ArrayList Licenses
        {
            get { return m_arLicenses; }
            set { m_arLicenses = value; }
        }

        public LicPool()
        {
        }

        /// <summary>
        /// The valid, not expired licence of the highest level, or null when there is none.
        /// </summary>
        public LicBase GetBestValidLicense()
        {
            LicBase best = null;
            foreach (LicBase lic in m_arLicenses)
            {
                if (!lic.IsValid() || lic.IsExpired())
                    continue;
                if (best == null || lic.LicLevel > best.LicLevel)
                    best = lic;
            }
            return best;
        }

        protected override string InternalGetDefaultFileName()
        {
            return "LicPool.lic";
        }

        protected override object InternalGetObject2Save()
        {
            return this;
        }

        protected override void InternalSetLoadedObject(object o)
        {
            m_arLicenses = ((LicPool)o).m_arLicenses;
        }
    }
}
