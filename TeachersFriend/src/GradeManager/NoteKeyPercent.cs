/*
 * Stores a mark scale as five lower percent bounds for marks 1 to 5, independent of any test's
 * points, and saves or loads it as a file through the base file-dialog class.
 * SetFromPointedNoteKey turns a point key into percents, and GetPointedNoteKey turns the percents
 * back into point steps on a given test's grid. In that direction mark 6 always starts at 0.
 */
namespace TeachersFriend.GradeManager
{
	using System.Xml.Serialization;
	using System.Collections;
	
	[System.Xml.Serialization.XmlRootAttribute("NoteKeyPercent", IsNullable=false)]
	public class NoteKeyPercent : GenericsLib.Bases.FileDialogSaveableClass
	{
		public NoteKeyPercent()
		{
		}
		protected ArrayList	m_iPercentFrom = new ArrayList();
		protected string	m_sDescription = "Benutzerdefinierter Notenschlüssel";
			
		/// <summary>
		/// Replaces any existing bounds with five fixed values, from 91% for mark 1 down to 25% for
		/// mark 5.
		/// </summary>
		public void GenerateKuMiKey()
		{
			Description="Notenschlüssel des bay. Schulamts";
			m_iPercentFrom.Clear();
			m_iPercentFrom.Add(91);
			m_iPercentFrom.Add(77);
			m_iPercentFrom.Add(57);
			m_iPercentFrom.Add(39);
			m_iPercentFrom.Add(25);
		}

		[XmlArrayItemAttribute(typeof(int),ElementName="From")]
		public ArrayList PercentFrom
		{
			get {return m_iPercentFrom; }
			set {m_iPercentFrom = value;}
		}
		public string Description
		{
			get {return m_sDescription;}
			set {m_sDescription = value;}
		}
		public void SetFromPointedNoteKey(NoteKey nk)
		{
			System.Diagnostics.Trace.WriteLine("--- SetFromPointedNoteKey");
			System.Diagnostics.Trace.Indent();

			this.Description = nk.Description;
			this.m_iPercentFrom.Clear();

			TestItemPointedPositive ti= nk.TestItemPointedPositive;
			decimal dPtsMax = ti.PointsMax;

			// Percent bounds are truncated: 27.5 of 30 points is 91.67%, stored as 91. A PointsMax
			// of 0 makes the division throw.
			for(int i=0; i<5; i++)
			{
				NoteStep nsCur = nk.NoteStepGet(i);
				decimal dPtP = 100 * nsCur.FromPoints / dPtsMax;
				this.m_iPercentFrom.Add((int)dPtP);

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.AppendFormat("Note {0}: {1} - {2} Pts -> {3}%", 
					i,
					nsCur.FromPoints,
					nsCur.ToPoints,
					dPtP);
				System.Diagnostics.Trace.WriteLine(sb.ToString());
			}	
			System.Diagnostics.Trace.Unindent();
		}

		public NoteKey GetPointedNoteKey(TestItemPointedPositive ti)
		{
			System.Diagnostics.Trace.WriteLine("--- GetPointedNoteKey");
			System.Diagnostics.Trace.Indent();

			// The test's own key is cleared and refilled rather than copied, so the test sees the
			// new steps at once. PercentFrom needs at least five entries.
			NoteKey nk = ti.NoteKey;
			nk.NoteSteps.Clear();
			nk.Description = Description;

			decimal dLastPoints = ti.PointsMax;

			for(int i=0; i<5; i++)
			{
				// With PointsMax 30, 91% gives 27.3, which is rounded up on a 0.5 grid to 27.5.
				// Mark 1 then spans 27.5 to 30, and mark 2 ends at 27.
				decimal dPts = ti.PointsMax / 100 * (int)this.PercentFrom[i];
				decimal dPtsAdj = NoteKey.AnyValue2ValidPointStep(ti, dPts);

				NoteStep nsNew = new NoteStep();
				nsNew.ToPoints = dLastPoints;
				nsNew.FromPoints = dPtsAdj;
				nk.NoteSteps.Add(nsNew);

				dLastPoints = dPtsAdj - ti.PointStep;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.AppendFormat("Note {0}: {1}% -> {2} - {3} Pts", 
					i,
					PercentFrom[i],
					nsNew.FromPoints,
					nsNew.ToPoints);
				System.Diagnostics.Trace.WriteLine(sb.ToString());
			}
			NoteStep ns6 = new NoteStep();
			ns6.ToPoints = dLastPoints;
			ns6.FromPoints = 0;
			nk.NoteSteps.Add(ns6);
			System.Diagnostics.Trace.Unindent();
			return nk;
	}

		protected override string InternalGetFileDescription()
		{return "TeachersMate Notenschlüssel-Datei";}

		protected override string InternalGetFileExtension()
		{return "*.tmn";}

		protected override string InternalGetDefaultFileName()
		{return ".tmn";}

		protected override object InternalGetObject2Save()
		{
			return this;
		}
		/// <summary>
		/// Only the bounds and the description are taken from the loaded instance; this object
		/// itself stays the one in use.
		/// </summary>
		protected override void InternalSetLoadedObject(object o)
		{
			NoteKeyPercent nkp = (NoteKeyPercent)o;
			this.m_iPercentFrom = nkp.m_iPercentFrom;
			this.Description = nkp.Description;
		}
}
}
