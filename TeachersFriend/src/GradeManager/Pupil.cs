/*
 * Represents a pupil with names and birthday for XML, plus a back link to the grade that is not
 * serialized and is restored by Grade.
 */
namespace TeachersFriend.GradeManager
{
	using System;
	using System.Xml.Serialization;
	
	[XmlRootAttribute("Pupil", IsNullable=false)]
	public class Pupil : GenericsLib.GenericContainer
	{
		public Pupil(string sFirstName, string sLastName, DateTime dtBirthday)
		{
			m_sFirstName = sFirstName;
			m_sLastName = sLastName;
			m_dtBirthday = dtBirthday;
		}
		/// <summary>
		/// XmlSerializer needs this parameterless constructor. It sets the birthday to the current
		/// time until loaded data replaces it.
		/// </summary>
		public Pupil() : base()
		{
			m_dtBirthday = DateTime.Now;
		}

		protected string	m_sFirstName;
		protected string	m_sLastName;
		protected Grade		m_oGrade;
		protected DateTime		m_dtBirthday;

		public DateTime Birthday
		{
			get {return m_dtBirthday;}
			set {m_dtBirthday = value;}
		}


		[XmlIgnore]
		public Grade Grade
		{
			get {return m_oGrade;}
			set {m_oGrade = value;}
		}

		[XmlAttribute(AttributeName="FirstName", DataType="string")]
		public string FirstName
		{
			get {return m_sFirstName;}
			set {m_sFirstName = value;}
		}
		[XmlAttribute()]
		public string LastName
		{
			get {return m_sLastName;}
			set {m_sLastName = value;}
		}

		/// <summary>
		/// Puts the first name before the last name, unlike GetDisplayText.
		/// </summary>
		public string GetIID()
		{
			return m_sFirstName + ", " + m_sLastName;
		}


		public override string GetDisplayText()
		{return m_sLastName + ", " + m_sFirstName;}

		public override string ToString()
			{
				return this.GetDisplayText();
			}

		/// <summary>
		/// Copies only the names and the birthday; the copy has no grade.
		/// </summary>
		public Pupil Clone()
		{
			Pupil pupNew = new Pupil(this.FirstName, this.LastName, this.Birthday);
			return pupNew;
		}
	}
}
