/*
 * Converts a string to bytes (one per char) and turns byte arrays into lowercase hex text.
 */
using System;
using System.Text;

namespace VellaZa.Generic
{
	public class LicConvert
	{
	    public static byte[] String2ByteArray(string s)
	    {
		    byte[] retVal = new byte[s.Length];
		    for (int i=0;i<s.Length;i++) 
		    {
			    retVal[i] = Convert.ToByte(s[i]);
		    }
		    return retVal;
	    }
	    public static string ByteArray2HexString(byte[] b)
	    {
		    StringBuilder sb = new StringBuilder();
		    int i;
		    for (i=0;i<b.Length;i++)
		    {
			    // There is no zero padding: byte 0x0A appends "a" and byte 0xFF appends "ff".
			    sb.AppendFormat("{0:x}", b[i]);
		    }
		    string sRet = sb.ToString();
		    return sRet;
	    }
	}
}
