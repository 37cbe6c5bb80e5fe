using System;

namespace TeachersFriend.Controls.wizStartup
{
	/// <summary>
	/// Ein Assistent wurde abgebrochen.
	/// </summary>
	public class wizCanceledException : Exception
	{
		public wizCanceledException() : base("Der Assistent wurde abgebrochen.")
		{
		}
	}
}
