/*
 * Declares the document types of the grade archive and the word-card archive, each giving its
 * display name and default file extension to the DocumentTypeInfo base. It also declares a
 * parameterless delegate type for document-state notifications.
 */
using GenericsLib.Doc;

namespace TeachersFriend
{
	public delegate void DocumentStateUpdated_EventHandler();

	/// <summary>
	/// Dokumenttyp eines Fensters, das von frmDocBase abgeleitet ist.
	/// </summary>
	public abstract class DocumentTypeInfoDocBase : DocumentTypeInfo
	{
	}

	public class DocTypeGrade : DocumentTypeInfoDocBase
	{
		protected override string GetDisplayName() { return "Klassenarchiv"; }
		protected override string GetDefaultExtension() { return "tmk"; }
	}

	public class DocTypeWCard : DocumentTypeInfoDocBase
	{
		protected override string GetDisplayName() { return "Wortkartenarchiv"; }
		protected override string GetDefaultExtension() { return "tmw"; }
	}
}
