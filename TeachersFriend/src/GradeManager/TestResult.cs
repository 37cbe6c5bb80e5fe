namespace TeachersFriend.GradeManager
{
	using System.Xml.Serialization;

	/// <summary>
	/// Das Ergebnis eines Schülers in einer Prüfung. Pupil und Test werden nicht gespeichert;
	/// TestItem.InternalReInitObjectTree setzt sie nach dem Laden über die Position neu.
	/// </summary>
	[XmlInclude(typeof(TestResultDirectInput))]
	[XmlInclude(typeof(TestResultPointedPositive))]
	public abstract class TestResult : ConsistentBase
	{
		private Pupil m_oPupil;
		private TestItem m_oTest;
		private bool m_bPresent = true;

		public TestResult()
		{
		}
		public TestResult(Pupil p, TestItem ti)
		{
			m_oPupil = p;
			m_oTest = ti;
		}

		[XmlIgnore]
		public Pupil Pupil
		{
			get {return m_oPupil;}
			set {m_oPupil = value;}
		}
		[XmlIgnore]
		public TestItem Test
		{
			get {return m_oTest;}
			set {m_oTest = value;}
		}
		[XmlAttribute]
		public bool PresentForTest
		{
			get {return m_bPresent;}
			set {m_bPresent = value;}
		}

		[XmlIgnore]
		public abstract bool EnteredCompletely {get;}

		/// <summary>
		/// Note 1 bis 6; 0 heißt: keine Note.
		/// </summary>
		public abstract int GetNote();

		public string GetNoteAsString()
		{
			if (!PresentForTest)
				return "-";
			int iNote = GetNote();
			if (iNote == 0)
				return "?";
			return iNote.ToString();
		}

		public override bool ConsistanceIsValid()
		{
			return m_oPupil != null && m_oTest != null;
		}
		public override void ConsistanceEnsureValid(RepairInfo ri)
		{
			ri.EnsureNotNull(m_oPupil, "Pupil");
			ri.EnsureNotNull(m_oTest, "Test");
		}
	}
}
