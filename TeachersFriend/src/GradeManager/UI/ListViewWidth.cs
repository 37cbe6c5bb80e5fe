/*
 * Supplies the list-view columns for a grade archive as static properties, each a header text and
 * a width. Numeric and date columns pass a third argument of true. Callers pick the columns they
 * need and may change the returned object, because each access builds a new one.
 */
using GenericsLib.UIAdaptor;

namespace TeachersFriend.GradeManager.UI
{
	/// <summary>
	/// Die Spalten der Listen eines Klassenarchivs; jeder Zugriff liefert eine neue Spalte, da
	/// Aufrufer deren Text ändern.
	/// </summary>
	public class ListViewWidth
	{
		public static CAdaptorWidth IDAdapt { get { return new CAdaptorWidth("Nr.", 40); } }
		public static CAdaptorWidth LastNameAdapt { get { return new CAdaptorWidth("Nachname", 110); } }
		public static CAdaptorWidth FirstNameAdapt { get { return new CAdaptorWidth("Vorname", 100); } }
		/// <summary>
		/// The third argument is true only for columns that hold grades, counts, dates, factors,
		/// averages or points.
		/// </summary>
		public static CAdaptorWidth NoteAdapt { get { return new CAdaptorWidth("Note", 50, true); } }
		public static CAdaptorWidth PupilResultCountAdapt { get { return new CAdaptorWidth("Gewertet", 60, true); } }
		public static CAdaptorWidth PupilPresentAdapt { get { return new CAdaptorWidth("Anwesend", 60, true); } }
		public static CAdaptorWidth PupilUnPresentAdapt { get { return new CAdaptorWidth("Abwesend", 60, true); } }
		public static CAdaptorWidth TestTitelAdapt { get { return new CAdaptorWidth("Prüfung", 140); } }
		public static CAdaptorWidth TestTypeStringAdapt { get { return new CAdaptorWidth("Typ", 90); } }
		public static CAdaptorWidth TestDateAdapt { get { return new CAdaptorWidth("Datum", 75, true); } }
		/// <summary>
		/// This name lacks the Adapt suffix of its neighbours; callers use it as it stands.
		/// </summary>
		public static CAdaptorWidth TestFactor { get { return new CAdaptorWidth("Faktor", 50, true); } }
		public static CAdaptorWidth TestNoteAverageAdapt { get { return new CAdaptorWidth("Schnitt", 55, true); } }
		public static CAdaptorWidth PtsCompleteAdapt { get { return new CAdaptorWidth("Punkte", 55, true); } }
		public static CAdaptorWidth PtsSingleAdapt { get { return new CAdaptorWidth("Aufg.", 50, true); } }
		public static CAdaptorWidth GenericCatAdapt { get { return new CAdaptorWidth("Kategorie", 140); } }
		public static CAdaptorWidth GenericCountAdapt { get { return new CAdaptorWidth("Anzahl", 60, true); } }
	}
}
