/*
 * Holds one mark's inclusive point range, FromPoints up to ToPoints, as NoteKey uses it; both
 * values default to 0.
 */
namespace TeachersFriend.GradeManager
{
	using System.Xml.Serialization;
	
	[System.Xml.Serialization.XmlRootAttribute("NoteStep", IsNullable=false)]
	public class NoteStep
	{
		public NoteStep()
		{
		}

		protected decimal m_dFrom;
		protected decimal m_dTo;
		

		public decimal FromPoints
		{
			get {return m_dFrom;}
			set {m_dFrom = value;}
		}
		public decimal ToPoints
		{
			get {return m_dTo;}
			set {m_dTo = value;}
		}

	}
}
