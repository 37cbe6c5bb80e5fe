using System;
using Microsoft.Win32;

namespace VellaZa.Lic
{
    /// <summary>
    /// Builds plain text for DumpDetails. Lines appear in the order of the Add calls.
    /// </summary>
    public class LicDetailContainer
    {
	    /// <summary>
	    /// Holds "Name: value" lines, each ended by CRLF.
	    /// </summary>
	    protected string m_oDetailString = "";
        /// <summary>
        /// Adds a seperator line to the output
        /// </summary>
	    public void AddSeperator()
	    {
		    m_oDetailString += "----------------------------------------------\r\n";
	    }
        /// <summary>
        /// Adds a detail value to detaial output
        /// </summary>
        /// <param name="oValue"></param>
	    public void AddLicDetail(string sName,DateTime dtValue)
	    {
		    // Written in the current culture's date format.
		    AddLicDetail(sName,dtValue.ToString());
	    }
        /// <summary>
        /// Adds a detail value to detaial output
        /// </summary>
        /// <param name="oValue"></param>
	    public void AddLicDetail(string sName,bool bValue)
	    {
		    AddLicDetail(sName,bValue.ToString());
	    }
        /// <summary>
        /// Adds a detail value to detaial output
        /// </summary>
        /// <param name="oValue"></param>
	    public void AddLicDetail(string sName,int iValue)
	    {
		    AddLicDetail(sName,iValue.ToString());
	    }
        /// <summary>
        /// Adds a detail value to detaial output
        /// </summary>
        /// <param name="oValue"></param>
	    public void AddLicDetail(string sName,string sValue)
	    {
		    // A null value leaves the line as "Name: ".
		    m_oDetailString += sName;
		    m_oDetailString += ": ";
		    m_oDetailString += sValue;
		    m_oDetailString += "\r\n";
	    }
        /// <summary>
        /// Returns all details added as string for output
        /// </summary>
        /// <returns></returns>
	    public string GetDetailString()
	    {
		    return m_oDetailString;
	    }
    }
}
