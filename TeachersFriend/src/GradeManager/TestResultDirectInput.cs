namespace TeachersFriend.GradeManager
{
	using System.Xml.Serialization;

	/// <summary>
	/// Ergebnis einer Prüfung, deren Note direkt eingegeben wird.
	/// </summary>
	[XmlRoot("TestResultDirectInput", IsNullable=false)]
	public class TestResultDirectInput : TestResult
	{
		private int m_iNote = 0;

		public TestResultDirectInput()
		{
		}
		public TestResultDirectInput(Pupil p, TestItem ti) : base(p, ti)
		{
		}

		/// <summary>
		/// Eine eingegebene Note 1 bis 6 zählt den Schüler als anwesend.
		/// </summary>
		[XmlAttribute]
		public int DirectNote
		{
			get {return m_iNote;}
			set
			{
				m_iNote = value;
				if (EnteredCompletely)
					PresentForTest = true;
			}
		}

		[XmlIgnore]
		public override bool EnteredCompletely
		{
			get {return m_iNote >= 1 && m_iNote <= 6;}
		}

		public override int GetNote()
		{
			return EnteredCompletely ? m_iNote : 0;
		}
	}
}
