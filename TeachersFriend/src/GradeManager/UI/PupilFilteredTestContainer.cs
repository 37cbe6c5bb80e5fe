/*
 * Views one container's results for a single pupil without copying them. It looks up each test's
 * TestResult for that pupil and wraps each sub-container in a new instance for the same pupil.
 * Completeness and average both recurse that way, so the whole subtree below the container is
 * covered.
 */
using GenericsLib;
using GenericsLib.UIAdaptor;
using TeachersFriend.GradeManager;

namespace TeachersFriend.GradeManager.UI
{
	/// <summary>
	/// Zusammenfassung für PupilFilteredTestContainer.
	/// </summary>
	public class PupilFilteredTestContainer
	{

		public PupilFilteredTestContainer(Pupil p,TestContainer tc)
		{
			m_oPupil = p;
			m_oTestContainer = tc;
		}

		public TestResult[] GetFilteredTestResults()
		{
			// One slot per test item, filled in list order, so entry i belongs to TestItems[i].
			TestResult[] ar = new TestResult[this.m_oTestContainer.TestItems.Count];
			int iCounter = 0;
			foreach (TestItem ti in this.m_oTestContainer.TestItems)
			{
				ar[iCounter++] = ti.TestResultGet(m_oPupil);
			}
			return ar;
		}

		public bool EnteredCompletely
		{
			get
			{
				TestResult[] trs = this.GetFilteredTestResults();

				foreach (TestResult tr in trs)
				{
					if(!tr.EnteredCompletely)
						return false;
				}

				foreach (TestContainer c in m_oTestContainer.SubContainers)
				{
					PupilFilteredTestContainer pf = new PupilFilteredTestContainer(m_oPupil, c);
					if(!pf.EnteredCompletely)
						return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Liefert die Notendurchschnitt der eigenen Prüfungen. oNoteProvved kommen dabei nicht zum Tragen, 
		/// die Untercontainer hingegen werden hierbei grundsägtlich mit einbezogen.
		/// </summary>
		/// <returns></returns>
		public AverageNote AverageNoteGet()
		{
			AverageNote ns = new AverageNote();
			ns.FactorForParent = m_oTestContainer.ParentFactor;
			foreach (TestItem ti in this.m_oTestContainer.TestItems)
			{
				TestResult tr = ti.TestResultGet(m_oPupil);
				// Only results that are both fully entered and marked present count, and AddResult
				// also drops a note of 0. Example: notes 2 (factor 1) and 4 (factor 0.5) give
				// (2+2)/1.5 = 2.67.
				if (tr.EnteredCompletely && tr.PresentForTest)
				{
					int iNote = tr.GetNote();
					ns.AddResult(iNote, ti.TestFactor);
				}
			}

			// A sub-container's average enters with the ParentFactor the recursive call copied
			// into it; a sub-container with no counted notes averages 0 and is skipped.
			foreach (TestContainer c in m_oTestContainer.SubContainers)
			{
				PupilFilteredTestContainer pf = new PupilFilteredTestContainer(Pupil, c);
				AverageNote ns2 = pf.AverageNoteGet();
				ns.AddResult(ns2);
			}
			return ns;
		}


		//[[ Member ------------------------------------------------------------------
		protected Pupil m_oPupil = null;
		protected TestContainer m_oTestContainer = null;


		//]] Member ------------------------------------------------------------------


		//[[ Properties ------------------------------------------------------------------
		public TestContainer TestContainer
		{
			get
			{
				return m_oTestContainer;
			}
		}

		public Pupil Pupil
		{
			get
			{
				return m_oPupil;
			}
		}
		//]] Properties ------------------------------------------------------------------

		public override int GetHashCode()
		{
			return m_oPupil.GetHashCode() ^ m_oTestContainer.GetHashCode();
		}

		/// <summary>
		/// Compares by pupil and container reference; GetHashCode is built from the same two.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The cast only happens after the runtime types match, so an object of a different
			// type returns false.
			if (this.GetType() == obj.GetType())
				if ((this.m_oPupil == ((PupilFilteredTestContainer)obj).m_oPupil) && (this.m_oTestContainer == ((PupilFilteredTestContainer)obj).m_oTestContainer))
					return true;
				
			return false;
		}
	}
}
