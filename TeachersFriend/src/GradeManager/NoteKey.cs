/*
 * Maps test points to marks 1 to 6 through six NoteStep ranges tied to a TestItemPointedPositive,
 * whose PointsMax and PointStep define the point grid. GenerateLinearNoteKey fills the existing
 * steps with equal widths, Points2Note looks a score up, and AnyValue2ValidPointStep rounds values
 * onto the grid. ConsistanceIsValid requires the steps to cover 0 to PointsMax without gaps, each
 * range starting one PointStep above the end of the next lower one.
 */
namespace TeachersFriend.GradeManager
{
	using System.Xml.Serialization;
	using System.Collections;
	
	[System.Xml.Serialization.XmlRootAttribute("NoteKey", IsNullable=false)]
	public class NoteKey : ConsistentBase
	{
		public NoteKey()
		{
		}
		protected ArrayList	m_lstNoteSteps = new ArrayList(6);
		protected string	m_sDescription = "Benutzerdefinierter Notenschlüssel";

		/// <summary>
		/// Back link to the owning test; it is not serialized and must be set again after loading.
		/// </summary>
		protected TestItemPointedPositive m_ti_pp;

		[XmlIgnore]
		public TestItemPointedPositive TestItemPointedPositive
			{
			get {return m_ti_pp;}
			set {m_ti_pp = value;}
			}

		public NoteKey(TestItemPointedPositive ti)
		{
			m_ti_pp = ti;
		}

		public override void ConsistanceEnsureValid(RepairInfo ri)
		{
			ri.EnsureNotNull(m_ti_pp,"m_ti_pp");
			// Any count other than six stops the check early, since the later indexes assume
			// exactly six steps.
			if (m_lstNoteSteps.Count != 6)
			{
				ri.AddInfo("6 Notesteps required", "");
				return;
			}
			NoteStep ns6 = (NoteStep)m_lstNoteSteps[5];
			if (ns6.FromPoints != 0)
				ri.AddInfo("Note 6 do not reach 0 points", "");
			int iZeroCntr=0;
			for(int i=0; i<5; i++)
			{
				NoteStep ns = NoteStepGet(i);
				if (ns.FromPoints == 0)
				{
					iZeroCntr++;
					ri.AddInfo("Null-Step within notekey found: " + i.ToString(),
						"Realigning Steps");
				}
			}
		}

		[XmlArrayItemAttribute(typeof(TeachersFriend.GradeManager.NoteStep),ElementName="Steps")]
		public ArrayList NoteSteps
		{
			get {return m_lstNoteSteps;}
			set {m_lstNoteSteps = value;}
		}
		public string Description
		{
			get {return m_sDescription;}
			set {m_sDescription = value;}
		}
		
		public bool IsInitialized()
		{
			if (m_lstNoteSteps.Count != 6)
				return false;

			// Only marks 1 to 5 are checked, because the last step legitimately starts at 0
			// points.
			for (int i=0; i<5;i++)
			{
				NoteStep ns = (NoteStep)m_lstNoteSteps[i];
				if (ns.FromPoints == 0)
					return false;
				if (ns.ToPoints == 0)
					return false;
			}
			return true;
		}
		
		public NoteStep NoteStepGet(int iNote)
		{
			return (NoteStep) m_lstNoteSteps[iNote];
		}
		/// <summary>
		/// Returns a fraction, not a percent: FromPoints 25 of PointsMax 30 gives about 0.8333.
		/// </summary>
		public decimal xNoteStepPointsFromPercentGet(int i)
		{
			NoteStep ns = (NoteStep)m_lstNoteSteps[i];
			decimal d = ns.FromPoints;

			d /= this.m_ti_pp.PointsMax;

			return d;
		}

		/// <summary>
		/// The six steps must already exist, because NoteStepGet reads them. With PointsMax 30 and
		/// PointStep 0.5 the width is 5: mark 1 gets 25 to 30, mark 2 gets 20 to 24.5, and so on
		/// down to mark 6 with 0 to 4.5.
		/// </summary>
		public void GenerateLinearNoteKey(TestItemPointedPositive ti)
		{
			decimal dPtsPerNote = ti.PointsMax / 6;
			this.Description = "Linearer Notenschlüssel";
			decimal dLastPoints = ti.PointsMax;
			for(int i=0; i<6; i++)
			{
				NoteStep ns = this.NoteStepGet(i);
				decimal dFrom = AnyValue2ValidPointStep(ti, ti.PointsMax - dPtsPerNote * (i + 1));
				ns.ToPoints = dLastPoints;

				if (dFrom < 0)
					dFrom = 0;

				ns.FromPoints = dFrom;
				dLastPoints = dFrom - ti.PointStep;
				if (dLastPoints < 0)
					dLastPoints = 0;
			}

		}

		/// <summary>
		/// Steps are searched from mark 1 downwards with inclusive ranges. A score between two
		/// ranges, such as 24.7 with the key above, matches none and throws TFExeption.
		/// </summary>
		public int Points2Note(decimal dPoints)
		{
			for (int i=0; i<6; i++)
			{
				NoteStep ns = this.NoteStepGet(i);
				if (
					(dPoints >= ns.FromPoints)
					&&
					(dPoints <= ns.ToPoints)
					)
						return i+1;
			}
			throw new TFExeption("NoteConversion impossible");
		}

		/// <summary>
		/// Any remainder rounds up to the next multiple of PointStep, capped at PointsMax. With
		/// step 0.5, 12.3 gives 24.6 steps, floor 24, so the result is 12.5, while exactly 12 stays
		/// 12. A PointStep of 0 makes the division throw.
		/// </summary>
		public static decimal AnyValue2ValidPointStep(TestItemPointedPositive ti, decimal dValue2Adjust)
		{
			decimal dSteps = dValue2Adjust / ti.PointStep;
			decimal dRem = dValue2Adjust % ti.PointStep;

			decimal dReturn;
			int iSteps;

			iSteps = (int) decimal.Floor(dSteps);

			dReturn = 0;

			if (dRem == 0)
				return ti.PointStep * iSteps;

			dReturn = ti.PointStep * iSteps;			 
			dReturn = ti.PointStep * (iSteps + 1);

			if (dReturn > ti.PointsMax)
				dReturn = ti.PointsMax;

			return dReturn;
		}

		public override bool ConsistanceIsValid()
		{
			bool bOK = true;
			if (m_ti_pp == null)
				return false;

			if (m_lstNoteSteps.Count != 6)
				return false;

			if (m_ti_pp.PointStep == 0)
				return false;

			// Pupils has to be able to reach 100% and 0%
			if(!(this.NoteStepGet(0).ToPoints == this.m_ti_pp.PointsMax))
				return false;
			if(!(this.NoteStepGet(5).FromPoints == 0))
				return false;
			
			// Test uniform scaling
			for (int i=0; i<6; i++)
			{
				NoteStep ns = this.NoteStepGet(i);
				if (ns.FromPoints > ns.ToPoints)
					return false;
				if (i<5)
				{
					// Consecutive ranges must touch on the grid: with step 0.5, if mark 1 starts
					// at 25, mark 2 must end at 24.5.
					if ((ns.FromPoints) != (NoteStepGet(i+1).ToPoints + m_ti_pp.PointStep))
						return false; // wrong grid
				}
			}
			return bOK;
		}

	}
}
