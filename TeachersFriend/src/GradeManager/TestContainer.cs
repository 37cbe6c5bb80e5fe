/*
 * Inner node of the grading tree that holds single tests in TestItems and nested containers in
 * SubContainers, both serialized as XML arrays. Adding a child hands it this container's Grade and
 * makes this container its parent. After loading, InternalReInitObjectTree redoes that linking
 * down the whole tree. Pupil changes, completeness checks, counts and averages all recurse, first
 * over the tests and then over the sub-containers.
 */
using System;
using GenericsLib;
using GenericsLib.UIAdaptor;
using System.Xml.Serialization;

namespace TeachersFriend.GradeManager
{
	/// <summary>
	/// Zusammenfassung für TestContainer.
	/// </summary>
	public abstract class TestContainer: NoteProvider
	{
	
		#region private Members
		protected RollableArrayList m_lstTests = new RollableArrayList();
		protected RollableArrayList m_lstFolders = new RollableArrayList();
		#endregion
		
		
		public TestContainer()
		{
		}
		
		#region Datenkomponente
		public abstract string GetDisplayText();
		#endregion

		#region Collection
		/// <summary>
		/// Each XmlArrayItem maps an element name to a concrete TestItem subtype, which is how the
		/// untyped list is read back with the right classes.
		/// </summary>
		[XmlArrayItem(Type=typeof(TestItemDirectInput), ElementName="TestItemDirectInput"), XmlArrayItem(Type=typeof(TestItemPointedPositive), ElementName="TestItemPointedPositive")]
		public RollableArrayList TestItems
		{
			get
			{
				return m_lstTests;
			}
			set
			{
				m_lstTests = value;
			}

		}

		[XmlArrayItem(Type=typeof(TestFolder), ElementName="TestFolder")]
		public RollableArrayList SubContainers
		{
			get
			{
				return m_lstFolders;
			}
			set
			{
				m_lstFolders = value;
			}
		}

		public TestItem TestItemGet(int iIndex)
		{
			return (TestItem)m_lstTests[iIndex];
		}


		/// <summary>
		/// Fügt einen Untercontainer zum bisherigen hinzu
		/// </summary>
		/// <param name="tc"></param>
		public void TestContainerAdd(TestContainer tc)
		{
			// Grade is copied at add time, so a container added before its own Grade is set gets
			// null until ReInitObjectTree runs.
			tc.Grade = this.Grade;
			tc.ParentFolder = this;
			m_lstFolders.Add(tc);
		}

		/// <summary>
		/// Entfernt einen enthaltenen Untercontainer
		/// </summary>
		/// <param name="tc"></param>
		public void TestContainerRemove(TestContainer tc)
		{
			// IndexOf finds the first matching entry; a container not in the list raises
			// TFMemberNotFoundException instead of being ignored.
			int iIndex = m_lstFolders.IndexOf(tc);
			if (iIndex == -1)
				throw new TFMemberNotFoundException("Not Testitem found to Remove", this, tc);
			
			m_lstFolders.RemoveAt(iIndex);
		}


		public int TestItemCount
		{
			get
			{
				return m_lstTests.Count;
			}
		}
		#endregion

		#region Hierarchy

		/// <summary>
		/// Fügt dem Container eine einzelne Prüfung hinzu.
		/// </summary>
		/// <param name="p"></param>
		public void TestItemAdd(TestItem p)
		{
			p.Grade = this.Grade;
			p.ParentFolder = this;
			m_lstTests.Add(p);
		}
		/// <summary>
		/// Entfernt eine einzelne Prüfung
		/// </summary>
		/// <param name="ti"></param>
		public void TestItemRemove(TestItem ti)
		{
			int iIndex = m_lstTests.IndexOf(ti);
			if (iIndex == -1)
				throw new TFMemberNotFoundException("Not Testitem found to Remove", this, ti);
			
			m_lstTests.RemoveAt(iIndex);
		}




		protected override void InternalReInitObjectTree()
		{
			// Links must be set before a child's own ReInitObjectTree so that it passes the right
			// Grade further down, and each child gets a fresh RepairInfo so problems are shown per
			// child.
			RepairInfo ri;
			foreach(TestContainer tc in this.SubContainers)
			{
				tc.Grade = this.Grade;
				tc.ParentFolder = this;

				tc.ReInitObjectTree();
				ri = new RepairInfo();
				tc.ConsistanceEnsureValid(ri);
				ri.ShowIfError();
			}
			foreach(NoteProvider tc in this.TestItems)
			{
				tc.Grade = this.Grade;
				tc.ParentFolder = this;
				
				tc.ReInitObjectTree();

				ri = new RepairInfo();
				tc.ConsistanceEnsureValid(ri);
				ri.ShowIfError();
			}
		}

		/// <summary>
		/// Counts tests at every depth: two own tests plus a sub-container with three gives 5.
		/// </summary>
		public int TestItemDeepCount
		{
			get
			{
				int i = m_lstTests.Count;
				foreach (TestContainer c in this.SubContainers)
				{
					i += c.TestItemDeepCount;
				}
				return i;

			}
		}
		#endregion
		
		#region Valid-Check
		public override void ConsistanceEnsureValid(RepairInfo ri)
		{
			base.ConsistanceEnsureValid(ri);
			
			foreach (TestItem ti in m_lstTests)
			{
				ti.ConsistanceEnsureValid(ri);
			}
			foreach (TestContainer tc in m_lstFolders)
			{
				tc.ConsistanceEnsureValid(ri);
			}
		}

		#endregion


		#region Hierarchy
		public override void PupilAdd(Pupil p)
		{
			foreach (TestItem ti in this.TestItems)
			{
				ti.PupilAdd(p);
			}
			foreach (TestContainer c in this.SubContainers)
			{
				c.PupilAdd(p);
			}
		}

		public override void PupilRemove(Pupil p)
		{
			foreach (TestItem ti in this.TestItems)
			{
				ti.PupilRemove(p);
			}
			foreach (TestContainer c in this.SubContainers)
			{
				c.PupilRemove(p);
			}
		}
		#endregion
		
		/// <summary>
		/// Stops at the first incomplete test or sub-container; an empty container counts as
		/// complete.
		/// </summary>
		[XmlIgnore()]
		public override bool EnteredCompletely
		{
			get
			{
				foreach (TestItem ti in m_lstTests)
				{
					if (!ti.EnteredCompletely)
						return false;
				}
				foreach (TestContainer tc in m_lstFolders)
				{
					if (!tc.EnteredCompletely)
						return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Each child's average is added with the FactorForParent it carries, and children whose
		/// average is 0 are skipped. Example: children at 2.00 (factor 1) and 3.00 (factor 2) give
		/// (2+6)/3 = 2.67.
		/// </summary>
		public override AverageNote AverageNoteGet()
		{
			AverageNote ns = new AverageNote();
			ns.FactorForParent = this.ParentFactor;

			foreach (TestItem ti in this.TestItems)
			{
				AverageNote ns2 = ti.AverageNoteGet();
				ns.AddResult(ns2);
			}

			foreach (TestContainer c in this.SubContainers)
			{
				AverageNote ns2 = c.AverageNoteGet();
				ns.AddResult(ns2);
			}
			return ns;
		}
	}
}
