using System;
using System.Windows.Forms;
using VellaZa.Lic;
using VellaZa.LicManager;

namespace TeachersFriend.LicProxy
{
	/// <summary>
	/// Prüft die Lizenz des Programms über den Lizenzpool (LicPool.lic im Programmordner), den
	/// der Lizenzmanager bearbeitet.
	/// </summary>
	public class TMLicProxy
	{
		private LicPool m_oPool = new LicPool();
		private DateTime m_dtLastCheck = DateTime.MinValue;
		// Vor der ersten Prüfung beim Start wird nicht abgelehnt.
		private bool m_bLastResult = true;
		private TimeSpan m_tsCheckInterval = TimeSpan.FromMinutes(15);

		public TMLicProxy()
		{
		}

		/// <summary>
		/// Installiert neue Lizenzen des Pools und sucht eine nutzbare; ohne sie wird der Hinweis
		/// gezeigt, der den Lizenzmanager anbietet, und danach erneut geprüft.
		/// </summary>
		public bool ValidateShowNagScreen()
		{
			if (CheckPool())
				return true;
			DialogResult res = MessageBox.Show(
				"Ihr System ist derzeit mit keiner nutzbaren Lizenz ausgestattet.\r\n\r\n" +
				"Möchten Sie den Lizenzmanager öffnen, um eine Lizenz zu installieren?",
				"Lizenz", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (res == DialogResult.Yes)
			{
				frmLicenseManager frm = new frmLicenseManager();
				frm.ShowDialog();
			}
			return CheckPool();
		}

		/// <summary>
		/// Wird bei jeder Aktualisierung der Oberfläche gerufen: bis die Zeitspanne seit der
		/// letzten Prüfung vorüber ist, gilt deren Ergebnis.
		/// </summary>
		public bool ValidateAndShowNagScreenAfterTime()
		{
			if (m_dtLastCheck == DateTime.MinValue || DateTime.Now - m_dtLastCheck < m_tsCheckInterval)
				return m_bLastResult;
			return ValidateShowNagScreen();
		}

		/// <summary>
		/// Übernimmt die Lizenzen einer .lic-Datei in den Pool.
		/// </summary>
		public void AddLicFile(string sFileName)
		{
			LicPool oFile = new LicPool();
			if (!oFile.Load(sFileName, true))
				return;
			m_oPool.Load();
			foreach (LicBase lic in oFile.Licenses)
				m_oPool.Licenses.Add(lic);
			m_oPool.Save();
		}

		private bool CheckPool()
		{
			m_oPool = new LicPool();
			m_oPool.Load();
			bool bInstalled = false;
			foreach (LicBase lic in m_oPool.Licenses)
			{
				if (!lic.IsInstalled())
				{
					lic.InstallLic(DateTime.Now);
					bInstalled = true;
				}
			}
			if (bInstalled)
				m_oPool.Save();
			m_bLastResult = m_oPool.GetBestValidLicense() != null;
			m_dtLastCheck = DateTime.Now;
			return m_bLastResult;
		}
	}

	public class DocTypeTMLicense : GenericsLib.Doc.DocumentTypeInfo
	{
		protected override string GetDisplayName() { return "Lizenzdatei"; }
		protected override string GetDefaultExtension() { return "lic"; }
	}
}
