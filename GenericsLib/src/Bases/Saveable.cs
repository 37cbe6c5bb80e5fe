/*
 * Stores an object as XML in a file and restores it, with derived classes supplying the object,
 * the default file name and what to do with a loaded result. Every Save and Load overload ends in
 * the two-argument form. That form builds an XmlSerializer for the runtime type of the object from
 * InternalGetObject2Save and reports failure by returning false, optionally after a modal error
 * dialog. FileDialogSaveableClass adds open and save dialogs that remember the last chosen folder
 * in DefaultFilePath, and ObjectSaveWrapper saves or loads whatever object its public field holds.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text;
using GenericsLib.ExceptionHelper;

namespace GenericsLib.Bases
{
	public abstract class SaveableSimpleClass
	{
		public SaveableSimpleClass()
		{
		}

		/// <summary>
		/// Joins folder and name with a backslash; for a startup folder P and the name
		/// RecentFiles.xml the result is P\RecentFiles.xml.
		/// </summary>
		public string GetFullFileName()
		{
			string sOut = InternalGetDefaultFilePath();
			sOut += @"\";
			sOut += InternalGetDefaultFileName();
			return sOut;
		}

		protected abstract string InternalGetDefaultFileName();

		protected virtual string InternalGetDefaultFilePath()
		{
			return Application.StartupPath;
		}

		public bool Save(string sFilename)
		{
			return Save(sFilename, false);
		}

		public bool Save(string sFilename, bool bDialogOnError)
		{
			// Any exception ends in the catch and becomes false, whether from a null object in
			// InternalGetObject2Save, the serializer or file access.
			try
			{
				// Programmwerte in XML (de-)serialisieren
				System.Xml.Serialization.XmlSerializer theSerializer = new System.Xml.Serialization.XmlSerializer(InternalGetObject2Save().GetType());
				using (TextWriter theFileWriter = new StreamWriter(sFilename))
					theSerializer.Serialize(theFileWriter, InternalGetObject2Save());
				return true;
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				// The dialog's caption text is replaced by the message from GenerateErrorMsg,
				// while the exception chain stays behind the details button.
				if (bDialogOnError)
				{
					using (frmCLRExceptionTree dlgException = new frmCLRExceptionTree("Speichern", e))
						dlgException.ShowDialog_Details(eDlgErrorType.eFatal, GenerateErrorMsg(sFilename, "Speichern"));
				}
				return false;
			}
		}

		private string GenerateErrorMsg(string sFilename, string sVerb)
		{
			StringBuilder sb = new StringBuilder();
			// Arguments are used out of order: for verb Laden and file F the text is "Fehler beim
			// Laden von F" plus a line break.
			sb.AppendFormat("Fehler beim {1} von {0}\r\n", sFilename, sVerb);
			return sb.ToString();
		}

		public bool Save(bool bDialogOnError)
		{
			return Save(GetFullFileName(), bDialogOnError);
		}
		public bool Save()
		{
			return Save(GetFullFileName());
		}


		public bool Load(string sFilename)
		{
			return Load(sFilename, false);
		}
		public bool Load(string sFilename, bool bDialogOnError)
		{
			try
			{
				// Programmwerte in XML (de-)serialisieren
				System.Xml.Serialization.XmlSerializer theSerializer = new System.Xml.Serialization.XmlSerializer(InternalGetObject2Save().GetType());
				object o;
				// FileMode.Open requires the file to exist, so a missing file makes Load return
				// false.
				using (FileStream theFileReader = new FileStream(sFilename, FileMode.Open))
				{
					System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(theFileReader);
					// With no resolver, references to external resources in the XML are not
					// fetched while reading.
					xmlReader.XmlResolver = null;
					o = theSerializer.Deserialize(xmlReader);
				}

				// Reached only after a complete deserialization; on any failure
				// InternalSetLoadedObject is not called.
				InternalSetLoadedObject(o);
				return true;
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				if (bDialogOnError)
				{
					using (frmCLRExceptionTree dlgException = new frmCLRExceptionTree("Laden", e))
						dlgException.ShowDialog_Details(eDlgErrorType.eFatal, GenerateErrorMsg(sFilename, "Laden"));
				}
				return false;
			}
		}

		public bool Load(bool bDialogOnError)
		{
			return Load(GetFullFileName(), bDialogOnError);
		}
		public bool Load()
		{
			return Load(GetFullFileName(), false);
		}
		protected abstract object InternalGetObject2Save();
		protected abstract void InternalSetLoadedObject(object o);
	}

	public abstract class FileDialogSaveableClass : SaveableSimpleClass
	{
		protected abstract string InternalGetFileExtension();
		protected abstract string InternalGetFileDescription();

		public FileDialogSaveableClass()
		{
		}

		string m_sDefaultFilePath = "";

		public bool DialogShowAndSave()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			// Defaultpfad für die Sicherung
			if (this.DefaultFilePath == "")
				dlg.InitialDirectory = System.Windows.Forms.Application.StartupPath;
			else
				dlg.InitialDirectory = this.DefaultFilePath;
			StringBuilder sFilter = new StringBuilder();
			// The extension appears as both label and pattern, so it is expected in a form such as
			// *.xml; DefaultExt below trims the leading '*' and '.' to give xml.
			sFilter.AppendFormat("{0} ({1})|{1}", InternalGetFileDescription(), InternalGetFileExtension());
			dlg.Filter = sFilter.ToString();
			dlg.AddExtension = true;
			dlg.CheckPathExists = true;
			dlg.DefaultExt = InternalGetFileExtension().TrimStart('*', '.');
			dlg.OverwritePrompt = true;
			dlg.ValidateNames = true;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				if (dlg.FileName == "")
					return false;
				// Remembers the chosen file's folder so the next dialog opens there.
				this.DefaultFilePath = Path.GetDirectoryName(dlg.FileName);
				return Save(dlg.FileName, true);
			}
			else
				return false;
		}
		public string DefaultFilePath
		{
			get
			{
				return m_sDefaultFilePath;
			}
			set
			{
				m_sDefaultFilePath = value;
			}
		}

		public bool DialogShowAndLoad()
		{
			OpenFileDialog dlg = new OpenFileDialog();

			// Defaultpfad für die Sicherung
			if (this.DefaultFilePath == "")
				dlg.InitialDirectory = System.Windows.Forms.Application.StartupPath;
			else
				dlg.InitialDirectory = this.DefaultFilePath;
			
			StringBuilder sFilter = new StringBuilder();
			sFilter.AppendFormat("{0} ({1})|{1}", InternalGetFileDescription(), InternalGetFileExtension());
			dlg.Filter = sFilter.ToString();
			dlg.CheckFileExists = true;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				this.DefaultFilePath = Path.GetDirectoryName(dlg.FileName);
				Load(dlg.FileName, true);
				return true;
			}
			return false;
		}


	}


	// wrapper class for saving one object
	public class ObjectSaveWrapper : SaveableSimpleClass
	{
		public object Object2Save = null;

		public ObjectSaveWrapper()
		{

		}

		/// <summary>
		/// An empty name makes GetFullFileName end in a bare backslash, so only the overloads
		/// taking a file name address a real file.
		/// </summary>
		protected override string InternalGetDefaultFileName()
		{
			return "";
		}

		protected override object InternalGetObject2Save()
		{
			return Object2Save;
		}

		/// <summary>
		/// The loaded object has the same runtime type as the object held before Load, since that
		/// type chose the serializer.
		/// </summary>
		protected override void InternalSetLoadedObject(object o)
		{
			Object2Save = o;
		}
	}
}
