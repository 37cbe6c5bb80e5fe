using System;
using System.Collections;

namespace TeachersFriend
{
	public enum eWizMode
	{
		eWizardMode,
		ePropPageMode
	}

	/// <summary>
	/// Die Seiten eines Assistenten oder Eigenschaftsdialogs und was am Ende mit ihren Daten
	/// geschieht. Beide Darstellungen sind modal.
	/// </summary>
	public class PropertyCollection
	{
		public class FinalValidateEventArgs : EventArgs
		{
			public bool FinalValid = false;
			public bool InformUser = true;
			public string InformUserInfoText = "";
			/// <summary>
			/// Die Seite, die bei ungültiger Eingabe gezeigt wird.
			/// </summary>
			public Type typeNextPage = null;
		}

		private ArrayList m_lstPages = new ArrayList();
		private string m_sWelcomeTitle = null;
		private string m_sWelcomeText = null;
		private eWizMode m_eMode = eWizMode.eWizardMode;
		private bool m_bCanceled = true;

		public PropertyCollection()
		{
		}

		/// <summary>
		/// Die Reihenfolge der Aufrufe ist die Reihenfolge der Seiten.
		/// </summary>
		public void PropPageAdd(ctl_wizBasePage page)
		{
			m_lstPages.Add(page);
		}
		public ArrayList PropertyPages
		{
			get { return m_lstPages; }
		}
		/// <summary>
		/// Im Assistenten steht dann eine Begrüßungsseite vor den Seiten.
		/// </summary>
		public void SetWelcomeInfo(string sTitle, string sText)
		{
			m_sWelcomeTitle = sTitle;
			m_sWelcomeText = sText;
		}
		internal ctl_wizBasePage CreateWelcomePage()
		{
			if (m_sWelcomeTitle == null)
				return null;
			return new ctl_wizWelcomePage(m_sWelcomeTitle, m_sWelcomeText);
		}
		protected virtual string GetWizzardHeaderString()
		{
			return "";
		}
		internal string WizzardHeader
		{
			get { return GetWizzardHeaderString(); }
		}
		/// <summary>
		/// Entscheidet, ob der Dialog mit den eingegebenen Daten geschlossen werden darf.
		/// </summary>
		public virtual void FinalValidate(FinalValidateEventArgs fvea)
		{
			fvea.FinalValid = true;
		}
		protected virtual void InternalBeforeShowDialog()
		{
		}
		public eWizMode DisplayMode
		{
			get { return m_eMode; }
		}
		/// <summary>
		/// true, bis FinalValidate die Eingaben angenommen hat.
		/// </summary>
		public bool WizzardCanceled
		{
			get { return m_bCanceled; }
		}
		internal void SetFinished()
		{
			m_bCanceled = false;
		}
		/// <summary>
		/// Der Rahmen meldet, in welcher Darstellung er die Seiten zeigt.
		/// </summary>
		internal void BeginShow(eWizMode eMode)
		{
			m_eMode = eMode;
			m_bCanceled = true;
			InternalBeforeShowDialog();
		}
		public void ShowWizzard()
		{
			ShowWizzard(true);
		}
		/// <summary>
		/// bShowWelcomePage false: ohne Begrüßungsseite, für einen Assistenten, der aus einem
		/// anderen heraus gestartet wird.
		/// </summary>
		public void ShowWizzard(bool bShowWelcomePage)
		{
			frmWizzardBase frm = new frmWizzardBase();
			frm.InitPageCollection(this, bShowWelcomePage);
			frm.ShowDialog();
		}
		public void ShowPropertyPage()
		{
			ShowGeneric(false);
		}
		public void ShowGeneric(bool bWizard)
		{
			if (bWizard)
			{
				ShowWizzard();
				return;
			}
			frmPropertyPageBase frm = new frmPropertyPageBase();
			frm.InitPageCollection(this);
			frm.Text = GetWizzardHeaderString();
			frm.ShowDialog();
		}
	}
}
