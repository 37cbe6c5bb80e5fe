using System;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Xml.Serialization;
using VellaZa.Generic;

namespace VellaZa.Lic
{
    /// <summary>
    /// License base class, creates the root-xml object in a saved file
    /// </summary>
    [XmlRoot("LicBase", IsNullable = false)]
    public abstract class LicBase
    {
        private int m_iLicLevel = 0;
        public int LicLevel
        {
            get { return m_iLicLevel; }
            set { m_iLicLevel = value; }
        }

        /// <summary>
        /// DateTime.MinValue until InstallLic sets it.
        /// </summary>
        private DateTime m_oInstDate = new DateTime();
        /// <summary>
        /// Installing date as probed by the API, saved in registry
        /// </summary>
        public DateTime InstallDate
        {
            get { return m_oInstDate; }
            set { m_oInstDate = value; }
        }

        /// <summary>
        /// GetInstallDate: public function, looks into the registry for
        /// a validated date & time entry. Returns "Not yet Installed" if no 
        /// installation entry is found.
        /// </summary>
        /// <returns>validated date string or "Not yet Installed" or error string</returns>
        public string GetRegInstallDate()
        {
            if (!IsInstalled())
                return "Not yet Installed";
            try
            {
                string sRegPath = GetLicRegPath(this);
                // IsInstalled has just confirmed the key, so CreateSubKey here opens the key
                // rather than creating it.
                RegistryKey rKey = Registry.ClassesRoot.CreateSubKey(sRegPath);
                // IDate1 was written as a DateTime, which the registry keeps as its ToString text.
                // The hash below is recomputed from that text and must equal IDate2.
                string sDate = rKey.GetValue("IDate1").ToString();
                string sHash = rKey.GetValue("IDate2").ToString();
                Hasher h = new Hasher();
                h.AddAttrib(sDate);
                if (sHash == h.GetHashAsString())
                    return sDate;
                else
                    return "Error validating installinfos ("+sDate+")";
            }
            catch
            {
                return "Error retrieving installinfos (exception).";
            }
        }
        private string m_sAppName;
        /// <summary>
        /// Name of the application this license is desgined for
        /// </summary>
        public string ApplicationName
        {
            get { return m_sAppName; }
            set { m_sAppName = value; }
        }
        private string m_sDescription;
        /// <summary>
        /// Free Text Descriptionfield, e.g. PatchLevel, Licensee
        /// </summary>
        public string Description
        {
            get { return m_sDescription; }
            set { m_sDescription = value; }
        }
        private DateTime m_oPublishingDate = new DateTime();

        /// <summary>
        /// Date the license was relased from vendor
        /// </summary>
        public DateTime PublishingDate
        {
            get { return m_oPublishingDate; }
            set { m_oPublishingDate = value; }
        }
        private string m_sFileHash;
        
        /// <summary>
        /// Saved hash in license, only set by lic generator, and by deserialization 
        /// from xml-representations
        /// </summary>
        [XmlAttribute("ID")]
        public string StaticHash
        {
            get { return m_sFileHash; }
            set { m_sFileHash = value; }
        }

        /// <summary>
        /// Derived classes must override this to implement their own hash-generation strategies
        /// </summary>
        /// <param name="h"></param>
        protected abstract void InternalGenRuntimeHash(Hasher h);

        /// <summary>
        /// GetLicRuntimeHash: Public function, used by License Manager and license
        /// class for computing a runtime hash. Used to validate license integrity.
        /// </summary>
        /// <returns>A runtime hash string</returns>
        public string GetRTHash()
        {
            // The attribute order here and in InternalGenRuntimeHash must match the order used
            // when StaticHash was issued. Any change breaks every stored license and also moves
            // its registry key.
            Hasher h = new Hasher();
            h.AddAttrib(PublishingDate);
            h.AddAttrib(LicLevel);
            h.AddAttrib(ApplicationName);
            h.AddAttrib(Description);

            // add derived type specific data
            InternalGenRuntimeHash(h);

            return h.GetHashAsString();
        }



        /// <summary>
        /// Derived classes must override this to implement their own 
        /// license expiration strategies
        /// </summary>
        /// <returns></returns>
        protected abstract bool InternalIsLicenseExpired();

        /// <summary>
        /// IsExpired: Public function, called from user program to query for license expiration. 
        /// License expired does not mean, that no success in an license check will succeed. 
        /// Nevertheless, if a user tries to use an licensed program in an expired term, he 
        /// should be catched with an dialog pointing him to an license manager which 
        /// he might use to install an newer license.
        /// 
        /// </summary>
        /// <returns>True if Installed and Expired, false otherwise</returns>
        public bool IsExpired()
        {
            // An invalid license always counts as expired.
            if (!IsValid())
                return true;

            if (this.PublishingDate > DateTime.Now)
                return true;

            return this.InternalIsLicenseExpired();
        }

        /// <summary>
        /// Derived classes must override this to implement their own 
        /// license validation functions. Supposed evil Tweaking detection, or workstation
        /// binding, for example can be implemented in derived classes.
        /// </summary>
        /// <returns></returns>
        protected abstract bool InternalIsValidLicense();

        /// <summary>
        /// IsValid: Public function, returns if the license is valid. Returns false
        /// if license has been tweaked or if license is not yet installed. if an license is expired, 
        /// calling this function should still return true, if the license is not tweaked.
        /// 
        ///	InstallDate may be an bad input to this function, for example if someone was mystify 
        /// the installation date stored in registry, or if someone copys a new license over
        /// an existing license file in the file system. 
        ///	To ensure that the licenses where not tweaked, the static license hash, which is created
        /// when the license was issued, is compared to an runtime hash. The runtimehash should
        /// have the same value as the statich hash when the license was not tweaked.
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            try
            {
                // Any exception in these checks, including one from a derived check, makes the
                // license invalid instead of propagating.
                if (this.PublishingDate > DateTime.Now)
                    return false;

                if (this.InstallDate > DateTime.Now)
                    return false;

                string sRTHash = this.GetRTHash();
                string sStHash = this.StaticHash;
                // StaticHash comes from the file. A change to any hashed field, including the
                // derived ones, fails here.
                if (sRTHash != sStHash)
                    return false;

                // A license without a registry key passes this step. Only a key that is present
                // must carry a matching IDate2 hash.
                if ( (IsInstalled()) && (!IsInstalledLegally()) )
                    return false;

                return InternalIsValidLicense();
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Derived types generally most implement own details adding functionality.
        /// InternalDumpLicDetails should add own parameters to the LicDetailContainer data container.
        /// The types name should not be the business of this function.
        /// </summary>
        /// <param name="dc"></param>
        protected abstract void InternalDumpLicDetails(LicDetailContainer dc);

        /// <summary>
        /// Used to test the compenents for sane values.
        /// </summary>
        /// <returns></returns>
        public string DumpDetails()
        {
            // This calls IsValid and IsExpired, so every dump reads the registry and the system
            // info again.
            LicDetailContainer dc = new LicDetailContainer();
            dc.AddLicDetail("AppName", this.ApplicationName);
            dc.AddLicDetail("TypeName", this.GetLicenseTypeName() );
            dc.AddLicDetail("Desc", this.Description);
            dc.AddLicDetail("LicLevel", this.LicLevel);
            dc.AddSeperator();

            dc.AddLicDetail("InstallDate", GetRegInstallDate() );
            dc.AddLicDetail("PublishingDate", this.PublishingDate);
            dc.AddLicDetail("IsInstalled", this.IsInstalled());
            dc.AddLicDetail("IsValid", this.IsValid());
            dc.AddLicDetail("IsExpired", this.IsExpired());
            dc.AddSeperator();

            InternalDumpLicDetails(dc);
            return dc.GetDetailString();
        }
        /// <summary>
        /// Derived types have to override this to return their informal type name
        /// </summary>
        /// <returns></returns>
        protected abstract string InternalGetLicenseTypeName();

        /// <summary>
        /// public interface to get the license type
        /// </summary>
        /// <returns></returns>
        public string GetLicenseTypeName()
        {
            return InternalGetLicenseTypeName();
        }

        /// <summary>
        /// Returns the registry path of the license stored.
        /// Used internaly for housekeeping purposes
        /// </summary>
        /// <returns>Registry-Key as string</returns>
        private string GetLicRegPath(LicBase lic)
        {
            // The resulting path is CLSID\{guid}\<hash of app name>\<runtime hash>. Any change to
            // a hashed field points to a different key, and the license then reads as not
            // installed.
            string sLicRegPath = @"CLSID\{04275ADF-B986-42b4-A3B9-76CE43272C31}\";
            // re-hash Appname becasue of validation issues. Would not have validated 
            // because of hard ws name and app name appendencies.
            Hasher h = new Hasher();
            // This uses this object's app name, while the runtime hash comes from lic. In every
            // call shown, lic is this.
            h.AddAttrib(this.m_sAppName );
            sLicRegPath += h.GetHashAsString();
            sLicRegPath += @"\";
            sLicRegPath += lic.GetRTHash();
            return sLicRegPath;
        }
        public void InstallLic(DateTime dtInstallDate)
        {
            InstallLic(this,dtInstallDate);
        }
        private void InstallLic(LicBase lic,DateTime dtInstallDate)
        {
            // Building the exception message runs DumpDetails, which reads the registry again.
            if (IsInstalled(lic))
                throw new LicException("LicenseAlreadyInstalled", lic);
            string sLicRegPath = GetLicRegPath(lic);
            RegistryKey rk = Registry.ClassesRoot.CreateSubKey(sLicRegPath);
            // InstallDate is set first so that the stored text and its hash come from the same
            // value.
            lic.InstallDate = dtInstallDate;
            Hasher h = new Hasher();
            h.AddAttrib(lic.InstallDate.ToString());
            rk.SetValue("IDate1", lic.InstallDate);
            rk.SetValue("IDate2", h.GetHashAsString() );
        }

        public bool IsInstalledLegally()
        {
            return IsInstalledLegally(this);
        }
        /// <summary>
        /// Returns true if an license is installed and, the 
        /// return values are validated.
        /// </summary>
        /// <param name="lic"></param>
        /// <returns></returns>
        private bool IsInstalledLegally(LicBase lic)
        {
            try
            {
                string sLicRegPath = GetLicRegPath(lic);
                // A missing key or value makes this line or the next one throw, and that returns
                // false.
                RegistryKey rk = Registry.ClassesRoot.OpenSubKey(sLicRegPath);
                string sDate = rk.GetValue("IDate1").ToString();
                string sHash = rk.GetValue("IDate2").ToString();
                Hasher h = new Hasher();
                h.AddAttrib(sDate);
                if (sHash == h.GetHashAsString() )
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }
        public bool IsInstalled()
        {
            return IsInstalled(this);
        }

        /// <summary>
        /// Returns true if the registry key of the license is present.
        /// </summary>
        /// <returns></returns>
        private bool IsInstalled(LicBase lic)
        {
            try
            {
                string sLicRegPath = GetLicRegPath(lic);

                // Only the key's presence counts here. Its values are checked in
                // IsInstalledLegally.
                RegistryKey rk = Registry.ClassesRoot.OpenSubKey(sLicRegPath);
                if (rk != null)
                    return true;
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
