/*
 * Holds registration details as a list of name/value items that is XML-serialised under the
 * RegInfo element. The list is filled from and read back into text boxes matched by control name,
 * and can be turned into an encoded query string. The overrides give the file name, hand over this
 * instance as the object to save, and copy a loaded instance's list into this one.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;

using GenericsLib.Bases;

namespace VellaZa.Shareware
{

	/// <summary>
	/// Summary description for RegistrationInfo.
	/// </summary>
	[XmlRoot("RegistrationInfo", IsNullable = false)]
	public class RegistrationInfo : SaveableSimpleClass
	{
		protected ArrayList m_arInfos = new ArrayList();

		[XmlArrayItem(Type = typeof(RegInfoItem), ElementName = "RegInfo")]
		public ArrayList RegInfo 
		{
			get{return m_arInfos;}
			set{m_arInfos = value;}
		}
		
		public RegistrationInfo()
		{

		}

		#region << GET AND ADD INFO >>
		public void GetInfo(TextBox tb)
		{
			foreach(RegInfoItem inf in m_arInfos)
			{
				if(inf.Name == tb.Name)
				{
					tb.Text = inf.Value;
					return;
				}
			}
			tb.Text = "<Unknown>";
		}
		public string GetRegName()
		{
			string sFirstName = GetInfo("txtFirstName");
			string sLastName = GetInfo("txtLastName");

			// The placeholder is returned only when both parts are empty. If just one part is
			// missing, the space stays: a first name "X" with an empty last name gives "X ".
			if(sFirstName == "" && sLastName == "")
				return "<unbekannt>";

			return sFirstName + " " + sLastName;
		}
		public bool IsRegistrated()
		{
			// Any stored item counts as registered; the values are not checked.
			if(m_arInfos.Count > 0)
				return true;
			return false;
		}
		public string GetInfo(string sInfoName)
		{
			foreach(RegInfoItem inf in m_arInfos)
			{
				if(inf.Name == sInfoName)
				{
					return inf.Value;
				}
			}
			return "";
		}

		public void AddInfo(TextBox tb)
		{
			AddInfo(tb.Name, tb.Text);
		}

		public void AddInfo(string sName, string sValue)
		{
			RegInfoItem ri = new RegInfoItem();
			ri.Value = sValue;
			ri.Name = sName;
			m_arInfos.Add(ri);
		}
		#endregion

		public string GetQueryString(bool bWithUriDelimiter, bool bWithUniqueID) 
		{
			StringBuilder sb = new StringBuilder();
			foreach(RegInfoItem inf in m_arInfos)
			{
				// Each item becomes Name(Value); so a name txtFirstName with the value Jo gives
				// "txtFirstName(Jo);". The whole joined string is then URL-encoded once.
				sb.AppendFormat("{0}({1});", inf.Name, inf.Value);
			}
			string sRes = sb.ToString();
			sRes = HttpUtility.UrlEncode(sRes);

			string res = "";
			if(bWithUriDelimiter)
				res += "?";

			res = res  + "qri=" + sRes;

			if(bWithUniqueID)
			{
				// The UID is a random number from 0 to 9999, so two calls can give the same value.
				Random rand = new Random((int)DateTime.Now.Ticks);
				int i = rand.Next(0, 10000);
				res = res + "&UID=" + i.ToString();
			}

			return res;
		}

		protected override string InternalGetDefaultFileName()
		{
			return "RegistrationInfo.xml";
		}

		protected override object InternalGetObject2Save()
		{
			return this;
		}

		protected override void InternalSetLoadedObject(object o)
		{
			RegistrationInfo rInf = (RegistrationInfo)o;
			m_arInfos = rInf.m_arInfos;
		}
	}
}
