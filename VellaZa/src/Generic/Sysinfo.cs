/*
 * Reads the machine name and the Windows product ID, and returns a fixed error text instead of
 * throwing when either lookup fails.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace VellaZa.Generic
{
	public class Sysinfo
	{
        /// <summary>
        /// Gets the Workstation name
        /// </summary>
        /// <returns>Hostname</returns>
	    public static string WSName()
	    {
	        try
	        {
		        return SystemInformation.ComputerName;
            }
            catch
            {
                return "Exception in WSName";
            }
	    }
	    public static string OSProductID()
	    {
	        try
	        {
		        RegistryKey rkCurVer = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion");
		        // A missing ProductId value yields the default text; if the key cannot be opened,
		        // OpenSubKey returns null and the catch supplies the error text.
		        string sRetVal = (string)rkCurVer.GetValue("ProductId","OSIdUnRetrieveable");
		        return sRetVal;
	        }
	        catch { return "Exception in OSProductID"; }
	    }

    }
}
