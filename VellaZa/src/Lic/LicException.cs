/*
 * An exception whose message is the given text, a line break, and the license's DumpDetails
 * report.
 */
using System;

namespace VellaZa.Lic
{
    public class LicException : Exception
    {
	    public static string ConcatIt(string sMessage, LicBase lb)
	    {
		    return sMessage + "\r\n" + lb.DumpDetails();
	    }
	    public LicException(string sMessage, LicBase lb)
	        : base ( LicException.ConcatIt(sMessage, lb) )
        {
        }
    }
}
