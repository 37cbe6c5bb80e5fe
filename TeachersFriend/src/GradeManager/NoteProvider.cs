/*
 * Abstract base for every node of a grading tree, both containers and single tests. It carries a
 * title, a description and a weight toward its parent, plus back-references to the Grade and the
 * parent container. Those references are XmlIgnore'd, so after loading from XML they stay null
 * until ReInitObjectTree restores them. ConsistanceEnsureValid then reports any reference that is
 * still missing to a RepairInfo.
 */
using GenericsLib.UIAdaptor;
using System.Xml.Serialization;


namespace TeachersFriend.GradeManager
{
	/// <summary>
	/// Zusammenfassung für NoteProvider.
	/// </summary>
	public abstract class NoteProvider : ConsistentBase
	{
		public NoteProvider()
		{
		}

		[XmlAttribute()]
		public string Titel
		{
			get
			{
				return m_sTitel;
			}
			set
			{
				m_sTitel = value;
			}

		}

		public string Description
		{
			get
			{
				return m_sDesc;
			}
			set
			{
				m_sDesc = value;
			}
		}

		/// <summary>
		/// Weight this node gets when its parent averages it; TestContainer copies it into
		/// AverageNote.FactorForParent.
		/// </summary>
		protected decimal m_dFactor = 1;
		/// <summary>
		/// Auf Container bezogen
		/// </summary>
		public decimal ParentFactor
		{
			get
			{
				return m_dFactor;
			}
			set
			{
				m_dFactor = value;

			}
		}

		private string m_sDesc;
		private string m_sTitel;

		public void ReInitObjectTree()
		{
			InternalReInitObjectTree();
		}
		protected abstract void InternalReInitObjectTree();
		
		private Grade m_oGrade = null;

		[XmlIgnore()]
		public virtual Grade Grade
		{
			get
			{
				return m_oGrade;
			}
			set
			{
				m_oGrade = value;
			}
		}

		public override void ConsistanceEnsureValid(RepairInfo ri)
		{
			ri.EnsureNotNull(m_oGrade, "m_oGrade");
			ri.EnsureNotNull(m_oParentContainer, "m_oParentContainer");
		}

		private TestContainer m_oParentContainer = null;
		[XmlIgnore()]
		public TestContainer ParentFolder
		{
			set
			{
				m_oParentContainer = value;
			}
			get
			{
				return m_oParentContainer;
			}
		}


		#region Public
		public abstract AverageNote AverageNoteGet();
		#endregion

		#region Hierarchy
		public abstract void PupilAdd(Pupil p);
		public abstract void PupilRemove(Pupil p);
		#endregion

		[XmlIgnore()]
		public abstract bool EnteredCompletely{get;}
	}
}
