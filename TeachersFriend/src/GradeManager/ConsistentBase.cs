namespace TeachersFriend.GradeManager
{
	/// <summary>
	/// Abstrakte Basisklasse für konsitente Klassen
	/// </summary>
	public abstract class ConsistentBase
	{
		public ConsistentBase()
		{
		}

		/// <summary>
		/// Checks consistency without changing anything; ConsistanceEnsureValid reports problems
		/// through the given RepairInfo.
		/// </summary>
		public abstract bool ConsistanceIsValid();
		public abstract void ConsistanceEnsureValid(RepairInfo ri);
	}

}
