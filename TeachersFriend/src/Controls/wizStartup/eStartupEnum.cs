namespace TeachersFriend.Controls.wizStartup
{
	/// <summary>
	/// Die Auswahl im Startassistenten.
	/// </summary>
	public enum eStartupEnum
	{
		eNewGrade,
		eNewWCard,
		eLoadFile,
		eShowFileOpenDlg
	}
}
