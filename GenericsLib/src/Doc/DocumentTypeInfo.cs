/*
 * Describes a document type by display name, default extension and alternate extensions, and uses
 * them to match files and build a file dialog filter. Name and default extension are read once, in
 * the constructor, from the abstract getters.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Text;



namespace GenericsLib.Doc
{
	public abstract class DocumentTypeInfo
	{
		protected abstract string GetDisplayName();
		protected abstract string GetDefaultExtension();


		private string m_sDisplayName;
		private string m_sDefaultExtension;
		private ArrayList m_arrAltExtensions = new ArrayList();

		/// <summary>
		/// These virtual calls run before any derived constructor body, so overrides must not rely
		/// on fields that constructor sets.
		/// </summary>
		public DocumentTypeInfo()
		{
			m_sDisplayName = this.GetDisplayName();
			m_sDefaultExtension = this.GetDefaultExtension();
		}

		public string DisplayName
		{
			get
			{
				return m_sDisplayName;
			}
		}

		public string DefaultExtension
		{
			get
			{
				return m_sDefaultExtension;
			}
		}

		protected void AlternateExtensionAdd(string sExtension)
		{
			m_arrAltExtensions.Add(sExtension);
		}


		/// <summary>
		/// Extensions are stored without the dot and compared case-insensitively through ToUpper:
		/// with default txt, a file Notes.TXT matches.
		/// </summary>
		public bool IsFileOfThisType(FileInfo fi)
		{
			// is it defaultextension
			if (fi.Extension.ToUpper() == "." + this.DefaultExtension.ToUpper())
				return true;

			// is it in alternates
			foreach (string s in m_arrAltExtensions)
			{
				if (fi.Extension.ToUpper() == "." + s.ToUpper())
					return true;
			}

			// it must be a different type
			return false;
		}

		public bool IsFileOfThisType(string sFileName)
		{
			FileInfo fi = new FileInfo(sFileName);
			return IsFileOfThisType(fi);
		}

		public string GetFileDialogFilterString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("{0} ({1})|{1}", this.DisplayName, GetFileDialogExtensionListString());
			return sb.ToString();
		}

		/// <summary>
		/// For default txt and alternate log the result is *.txt;*.log, giving the filter "Name
		/// (*.txt;*.log)|*.txt;*.log".
		/// </summary>
		public string GetFileDialogExtensionListString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("*.{0}", this.DefaultExtension);
			foreach (string s in  m_arrAltExtensions)
			{
				sb.Append(";");
				sb.AppendFormat("*.{0}", s);
			}
			return sb.ToString();
		}

	}



}
