/*
 * Shows a word-card archive as a list and lets the user edit it. The WCardFolder is the document
 * root, and FillList rebuilds the whole list from its cards each time. Every command that changes
 * cards calls DocumentChanged, which refills the list and marks the document dirty. Adding and
 * editing go through property collections and change the document only when the dialog was not
 * canceled. Printing builds a WCardPrintDocument with fixed card settings and the loaded printer
 * calibration.
 */
using System;
using System.Windows.Forms;
using GenericsLib.UIAdaptor;
using TeachersFriend.WCardManager.UI.wizAddWCard;
using TeachersFriend.WCardManager.UI.wizAddWCardFolder;

namespace TeachersFriend.WCardManager.UI
{
	/// <summary>
	/// Das Fenster eines Wortkartenarchivs: die Karten mit Nummer, Vorder- und Rückseite.
	/// </summary>
	public class frmWCardManager : TeachersFriend.frmDocBase
	{
		private GenericsLib.UIAdaptor.ctlAdaptorListView lvwCards;
		private WCardFolder m_oFolder = new WCardFolder();

		public frmWCardManager(frmFrame oParent) : base(oParent)
		{
			InitializeComponent();
			InternalInit();
		}

		/// <summary>
		/// Ein neues, noch nicht gespeichertes Archiv.
		/// </summary>
		public frmWCardManager(frmFrame oParent, WCardFolder oFolder) : base(oParent)
		{
			InitializeComponent();
			m_oFolder = oFolder;
			// Marked dirty because this folder has not been saved yet.
			DocumentDirty = true;
			InternalInit();
		}

		private void InternalInit()
		{
			CAdaptorWidth oHeader = new CAdaptorWidth();
			oHeader.SubItemAdd(WCListViewWidth.IDAdapt);
			oHeader.SubItemAdd(WCListViewWidth.FrontSideAdapt);
			oHeader.SubItemAdd(WCListViewWidth.BackSideAdapt);
			// Column order must match the subitems FillList adds: number, front side, back side.
			lvwCards.HeaderInit(oHeader);
			FillList();
		}

		protected override DocumentTypeInfoDocBase InitDocTypeInfo()
		{
			return new DocTypeWCard();
		}

		protected override object DocumentGetRoot()
		{
			return m_oFolder;
		}

		protected override void DocumentSetRoot(object o)
		{
			// A root of any other type fails at this cast; the list is then refilled for the new
			// folder.
			m_oFolder = (WCardFolder)o;
			FillList();
		}

		private void FillList()
		{
			CAdaptor oRoot = new CAdaptor();
			for (int i = 0; i < m_oFolder.m_lstWordCards.Count; i++)
			{
				WCardItem oItem = (WCardItem)m_oFolder.m_lstWordCards[i];
				// Row numbers are positions, not stored IDs: with three cards, deleting the second
				// renumbers the third from 3 to 2. Each row wraps its WCardItem, so a selection
				// returns the card itself.
				CAdaptor oRow = oRoot.SubItemAdd((i + 1).ToString(), oItem);
				oRow.SubItemAdd(oItem.FrontSideText);
				oRow.SubItemAdd(oItem.BackSideText);
			}
			lvwCards.ListViewFill(oRoot);
		}

		private void DocumentChanged()
		{
			FillList();
			DocumentDirty = true;
		}

		public void cmdGenericNewWCard(object sender, EventArgs e)
		{
			WCardItem oItem = new WCardItem();
			PropPageCollectionAddWCard oColl = new PropPageCollectionAddWCard(oItem);
			oColl.ShowWizzard();
			// The page writes into oItem, but the card joins the folder only when the wizard ended
			// accepted.
			if (oColl.WizzardCanceled)
				return;
			m_oFolder.AddItem(oItem);
			DocumentChanged();
			// Selected only after DocumentChanged, because FillList replaces all rows.
			lvwCards.SelectWrappedObject(oItem);
		}

		/// <summary>
		/// Die gewählte Karte bearbeiten, ohne Auswahl die Angaben des Archivs.
		/// </summary>
		public void cmdGenericProperiesEdit(object sender, EventArgs e)
		{
			object oSel = lvwCards.GetSelectedInnerObject();
			PropertyCollection oColl;
			// Anything other than a card, including no selection at all, opens the archive's own
			// properties.
			if (oSel is WCardItem)
				oColl = new PropPageCollectionAddWCard((WCardItem)oSel);
			else
				oColl = new PropPageCollectionAddWCardFolder(m_oFolder);
			oColl.ShowPropertyPage();
			if (!oColl.WizzardCanceled)
				DocumentChanged();
		}

		public override void cmdDeleteCurrentSelection()
		{
			WCardItem oItem = lvwCards.GetSelectedInnerObject() as WCardItem;
			if (oItem == null)
				return;
			DialogResult res = MessageBox.Show("Wortkarte '" + oItem.FrontSideText + "' löschen?", "Löschen",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (res != DialogResult.Yes)
				return;
			m_oFolder.m_lstWordCards.Remove(oItem);
			// Clears the active selection so it no longer refers to the removed card.
			SetActiveSelection(null);
			DocumentChanged();
		}

		/// <summary>
		/// Druckt alle Karten, erst die Vorderseiten, dann die Rückseiten, mit der
		/// Druckerkalibrierung aus PrintBias.xml.
		/// </summary>
		public void cmdPrint()
		{
			WCardPrintDocument oDoc = CreatePrintDocument();
			PrintDialog dlg = new PrintDialog();
			dlg.Document = oDoc;
			// Prints only when the dialog is confirmed.
			if (dlg.ShowDialog() == DialogResult.OK)
				oDoc.Print();
		}

		public WCardPrintDocument CreatePrintDocument()
		{
			WCardPrintDocument oDoc = new WCardPrintDocument();
			oDoc.DocumentName = this.Text;
			oDoc.Items2Print = m_oFolder;
			oDoc.CardSize(60, 30);
			oDoc.FontSize = 16;
			oDoc.FrontsidePrint = true;
			oDoc.BacksidePrint = true;
			oDoc.FrontsideBorder = true;
			oDoc.BacksideBorder = true;
			oDoc.BorderWidth = 0.3f;
			// Loaded anew on every call, so the current calibration is always used.
			PrintBias oBias = new PrintBias();
			oBias.Load();
			oDoc.PrintBias = oBias;
			return oDoc;
		}

		private void lvwCards_AdaptorItemChangeEvent(CAdaptor selAdaptor)
		{
			SetActiveSelection(selAdaptor.WrappedObject);
		}

		private void lvwCards_AdaptorItemClickEvent(CAdaptor selAdaptor, object selWrappedObject, bool bRightClick)
		{
			SetActiveSelection(selWrappedObject);
		}

		private void lvwCards_AdaptorItemDoubleClickEvent(CAdaptor selAdaptor)
		{
			// A double-click acts like the properties command.
			cmdGenericProperiesEdit(this, EventArgs.Empty);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lvwCards = new GenericsLib.UIAdaptor.ctlAdaptorListView();
			this.SuspendLayout();
			// 
			// lvwCards
			// 
			this.lvwCards.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvwCards.Name = "lvwCards";
			this.lvwCards.TabIndex = 0;
			this.lvwCards.AdaptorItemChangeEvent += new GenericsLib.UIAdaptor.AdaptorItemChangeEventHandler(this.lvwCards_AdaptorItemChangeEvent);
			this.lvwCards.AdaptorItemClickEvent += new GenericsLib.UIAdaptor.AdaptorItemClickEventHandler(this.lvwCards_AdaptorItemClickEvent);
			this.lvwCards.AdaptorItemDoubleClickEvent += new GenericsLib.UIAdaptor.AdaptorItemDoubleClickEventHandler(this.lvwCards_AdaptorItemDoubleClickEvent);
			// 
			// frmWCardManager
			// 
			this.Controls.Add(this.lvwCards);
			this.Name = "frmWCardManager";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
