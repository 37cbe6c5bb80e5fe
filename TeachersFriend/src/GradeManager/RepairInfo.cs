/*
 * Consistency checks pass one RepairInfo along and add a line for each problem they find.
 * GetInfoText joins these lines under a fixed header, and ShowIfError shows them in a warning
 * dialog without details.
 */
using System.Collections;
using System.Text;
using GenericsLib.ExceptionHelper;

namespace TeachersFriend.GradeManager
{
	/// <summary>
	/// Sammelt, was eine Konsistenzprüfung findet, und zeigt es nur an, wenn etwas gefunden wurde.
	/// </summary>
	public class RepairInfo
	{
		protected ArrayList m_lstInfos = new ArrayList();

		public RepairInfo()
		{
		}

		public void EnsureNotNull(object o, string sName)
		{
			if (o == null)
				AddInfo(sName + " ist nicht gesetzt", "FATAL");
		}

		public void AddInfo(string sInfo, string sAction)
		{
			// An empty action adds nothing; otherwise the action is appended in brackets, for
			// example "Pupil ist nicht gesetzt (FATAL)".
			if (sAction != "")
				sInfo += " (" + sAction + ")";
			m_lstInfos.Add(sInfo);
		}

		public string GetInfoText()
		{
			StringBuilder sb = new StringBuilder();
			// The header is written even when there are no entries, which is why ShowIfError
			// checks the count first.
			sb.Append("Bei der Prüfung der Daten wurden Fehler gefunden:\r\n");
			foreach (string s in m_lstInfos)
				sb.AppendFormat("{0}\r\n", s);
			return sb.ToString();
		}

		public void ShowIfError()
		{
			if (m_lstInfos.Count == 0)
				return;
			frmException dlg = new frmException();
			dlg.ShowDialog_NoDetails(eDlgErrorType.eWarning, GetInfoText());
		}
	}
}
