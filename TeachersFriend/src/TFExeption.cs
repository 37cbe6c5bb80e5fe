using System;

namespace TeachersFriend
{
	/// <summary>
	/// Fehler des Programms selbst, z.B. ein Notenschlüssel ohne passende Stufe.
	/// </summary>
	public class TFExeption : Exception
	{
		public TFExeption(string sMessage) : base(sMessage)
		{
		}
		public TFExeption(string sMessage, Exception inner) : base(sMessage, inner)
		{
		}
	}

	/// <summary>
	/// Ein Element wurde in seinem Container nicht gefunden.
	/// </summary>
	public class TFMemberNotFoundException : TFExeption
	{
		public readonly object Container;
		public readonly object Member;

		public TFMemberNotFoundException(string sMessage, object oContainer, object oMember) : base(sMessage)
		{
			Container = oContainer;
			Member = oMember;
		}
	}

	/// <summary>
	/// Ein Element gibt es im Container bereits.
	/// </summary>
	public class TFNotUniqueException : TFExeption
	{
		public readonly object Member;
		public readonly object Container;

		public TFNotUniqueException(string sMessage, object oMember, object oContainer) : base(sMessage)
		{
			Member = oMember;
			Container = oContainer;
		}
	}
}
