/*
 * Holds one exercise's name, id, points and description as XML fields, plus a link to the owning
 * TestItemPointedPositive that stays out of the XML.
 */
using System.Xml.Serialization;

namespace TeachersFriend.GradeManager
{
	/// <summary>
	/// Zusammenfassung für Exercise.
	/// </summary>
	[XmlRoot("Exercise", IsNullable=false)] 
	public class Exercise
	{

		private TestItemPointedPositive m_oTestItem;

		/// <summary>
		/// Not serialized, so after reading from XML this is null until something sets it again.
		/// </summary>
		[XmlIgnore]
		public TestItemPointedPositive TestItemPointedPositive
		{
			get
			{
				return m_oTestItem;
			}
			set
			{
				m_oTestItem = value;
			}
		}

		[XmlAttribute	] public string ExerciseName = null;
		public int ExerciseUID;
		public decimal ExercisePts;
		public string ExerciseDesc;


		
		public Exercise()
		{
		}

		public Exercise(TestItemPointedPositive ti)
		{
			this.TestItemPointedPositive = ti;
		}
	}
}
