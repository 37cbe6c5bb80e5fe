using System;
using System.Security.Cryptography;
using VellaZa.Generic;

namespace VellaZa.Lic
{
    public class Hasher
    {
        public Hasher()
        {
	    }
	    /// <summary>
	    /// Every AddAttrib appends here with no separator, so ("ab","c") and ("a","bc") hash alike,
	    /// and the call order decides the result.
	    /// </summary>
	    private string m_sAttribString = "";

        /// <summary>
        /// AddAttrib: Used internaly for generating a secret hash.
        /// Adds String to an string collection that combined is used to 
        /// generate a sha1 hash prom usage. creating a hash is a matter of 
        /// "what goes in, then a hash comes out".
        /// </summary>
        /// <param name="s"></param>
        public void AddAttrib(string s)
        {
            // A null string appends nothing, so it hashes the same as "".
            m_sAttribString += s;
        }
        /// <summary>
        /// AddAttrib: Used internaly for generating a secret hash.
        /// Adds String to an string collection that combined is used to 
        /// generate a sha1 hash prom usage. creating a hash is a matter of 
        /// "what goes in, then a hash comes out".
        /// </summary>
        /// <param name="iAttrib"></param>
        public void AddAttrib(DateTime d)
        {
            // DateTime.ToString uses the current culture, so the same date can give a different
            // hash under another culture.
            AddAttrib(d.ToString());
        }
        /// <summary>
        /// AddAttrib: Used internaly for generating a secret hash.
        /// Adds String to an string collection that combined is used to 
        /// generate a sha1 hash prom usage. creating a hash is a matter of 
        /// "what goes in, then a hash comes out".
        /// </summary>
        /// <param name="iAttrib"></param>
        public void AddAttrib(int i)
        {
            AddAttrib( i.ToString() );
        }

        public byte[] GetHash()
        {
            SHA1 sha1 = new SHA1CryptoServiceProvider(); 
            // One byte per character. An empty attribute string hashes zero bytes.
            int iLen = m_sAttribString.Length;
            byte[] data = new byte[iLen];
            int i;
            for (i=0;i<iLen;i++) 
            {
                data[i] = Convert.ToByte(m_sAttribString[i]);
            }
            byte[] result = sha1.ComputeHash(data); 

            return result;
        }

        public string GetHashAsString()
        {
            byte[] b = GetHash();
            // The 20 SHA-1 bytes become 20 to 40 hex digits. Stored hashes are compared against
            // this exact string.
            string sRet = LicConvert.ByteArray2HexString(b);
            return sRet;
        }

    }
}
