/*
 * Models a school class as the root test container. It owns the pupil list and the class
 * attributes that are written as XML attributes, and it links pupils and the object tree back to
 * itself. Pupils enter through PupilAdd, which rejects a duplicate name before it links the pupil
 * and hands it to the base container. After loading, InternalReInitObjectTree restores the back
 * links that XML does not store.
 */
namespace TeachersFriend.GradeManager
{
	using System.Xml.Serialization;
	using System.Collections;
	
	[System.Xml.Serialization.XmlRootAttribute("Grade", IsNullable=false)]
	public class Grade : TestContainer
	{
		public Grade() : base()
		{
		}

		protected ArrayList m_lstPupils = new ArrayList();
		protected string m_sGradeYear = "";
		protected string m_sGradeProf = "";

		public override void ConsistanceEnsureValid(RepairInfo ri)
		{
			// Tests and subfolders are both repaired here, while ConsistanceIsValid below checks
			// only the tests.
			ri.EnsureNotNull(Grade, "Grade");
			foreach(TestItem ti in m_lstTests)
			{
				ti.ConsistanceEnsureValid(ri);
			}
			foreach(TestContainer tcf in m_lstFolders)
			{
				tcf.ConsistanceEnsureValid(ri);
			}
		}

		public Pupil PupilGet(int iIndex)
		{
			return (Pupil)m_lstPupils[iIndex];
		}
		public int PupilCount
		{
			get {return m_lstPupils.Count; }
		}

		public override void PupilRemove(Pupil p)
		{
			base.PupilRemove (p);
			m_lstPupils.Remove(p);
		}
		/// <summary>
		/// A duplicate means the same first and last name; the birthday is not compared. A
		/// duplicate throws TFNotUniqueException before anything is changed.
		/// </summary>
		public override void PupilAdd(Pupil p)
		{
			foreach(Pupil pt in m_lstPupils)
			{
				if (pt.FirstName == p.FirstName && pt.LastName == p.LastName)
				{
					throw new TFNotUniqueException("Der Schüler existiert bereits", p, this);
				}
			}
			p.Grade = this;
			m_lstPupils.Add(p);
			base.PupilAdd (p);
		}

		[XmlAttributeAttribute]
		public string GradeName
		{
			// Name and description are stored in the base Titel and Description, so they appear
			// under these attribute names in the XML.
			get {return Titel;}
			set {Titel=value;}
		}
		[XmlAttributeAttribute()]
		public string GradeYear
		{
			get {return m_sGradeYear;}
			set {m_sGradeYear=value;}
		}

		[XmlAttributeAttribute]
		public string GradeDesc
		{
			get {return Description;}
			set {Description=value;}
		}

		[XmlAttributeAttribute()]
		public string GradeProf
		{
			get {return m_sGradeProf;}
			set {m_sGradeProf=value;}
		}
		[System.Xml.Serialization.XmlArrayItemAttribute(typeof(TeachersFriend.GradeManager.Pupil), ElementName="Pupils")]
		public ArrayList Pupils
		{
			get {return m_lstPupils;}
			set {m_lstPupils=value;}
		}

		public override string GetDisplayText()
			{
			string s;

			// With name "5a", an empty GradeProf and GradeYear "Y", the text is "5a - Y"; a
			// non-empty prof is inserted between them.
			s = GradeName;
			if (GradeProf.Length > 0)
				s = s + " - " + GradeProf;
			s = s + " - " + GradeYear;
			return s;
			}
			
		public override bool ConsistanceIsValid()
		{
			bool ok=true;

			foreach (TestItem ti in m_lstTests)
			{
				ok &= ti.ConsistanceIsValid();
			}
			return ok;
		}

		protected override void InternalReInitObjectTree()
		{
			// Grade is set first so the base re-initialisation sees this grade. Pupils are linked
			// afterwards because Pupil.Grade is not serialized.
			Grade = this;
			base.InternalReInitObjectTree();
			for (int i=0; i<PupilCount;i++)
			{
				Pupil p = PupilGet(i);
				p.Grade = this;
			}
		}
}
}
