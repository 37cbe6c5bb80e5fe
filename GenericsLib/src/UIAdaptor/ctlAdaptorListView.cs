/*
 * List-view host for adaptors. HeaderInit builds columns from a header adaptor's children, and
 * ListViewFill turns each child of a root adaptor into a row, with the row's cells taken from that
 * child's own children and the adaptor stored in the item's Tag. Selection, check state and
 * lookups all go back through that Tag, so rows not filled by ListViewFill are treated as having
 * no adaptor. Clicking a column sorts the rows by that column's text with ListViewItemComparer.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace GenericsLib.UIAdaptor
{
	/// <summary>
	/// Summary description for ctlAdaptorListView.
	/// </summary>
	public class ctlAdaptorListView : ctlAdaptorBase
	{
		/// <summary>
		/// Chooses whether bulk operations act on check boxes or on selection.
		/// </summary>
		public enum eWorkOnThisAdaptorItems
		{
			eCheckedListItems,
			eSelectedListItems
		};

		private System.Windows.Forms.ListView lvwDetails;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public ctlAdaptorListView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lvwDetails = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// lvwDetails
			// 
			this.lvwDetails.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lvwDetails.FullRowSelect = true;
			this.lvwDetails.GridLines = true;
			this.lvwDetails.HideSelection = false;
			this.lvwDetails.Location = new System.Drawing.Point(0, 8);
			this.lvwDetails.MultiSelect = false;
			this.lvwDetails.Name = "lvwDetails";
			this.lvwDetails.Size = new System.Drawing.Size(536, 349);
			this.lvwDetails.TabIndex = 1;
			this.lvwDetails.View = System.Windows.Forms.View.Details;
			this.lvwDetails.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwDetails_KeyDown);
			this.lvwDetails.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvwDetails_MouseDown);
			this.lvwDetails.DoubleClick += new System.EventHandler(this.lvwDetails_DoubleClick);
			this.lvwDetails.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwDetails_ColumnClick);
			this.lvwDetails.SelectedIndexChanged += new System.EventHandler(this.lvwDetails_SelectedIndexChanged);
			// 
			// ctlAdaptorListView
			// 
			this.Controls.Add(this.lvwDetails);
			this.Name = "ctlAdaptorListView";
			this.Size = new System.Drawing.Size(552, 360);
			this.Load += new System.EventHandler(this.ctlAdaptorListView_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void lvwDetails_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		public bool MultiSelect
		{
			set { lvwDetails.MultiSelect = value; }
		}
		public bool CheckBoxStyle
		{
			set { lvwDetails.CheckBoxes = value; }
		}
		/// <summary>
		/// Rows are reused rather than rebuilt; the selection is restored by matching each wrapped
		/// object by reference against the one selected before the refill.
		/// </summary>
		public void ListViewFill(CAdaptor adaRoot)
		{
			// Clearing the sorter keeps row i matched to child i while texts change; a sorted view
			// would reorder rows in the middle of the loop.
			lvwDetails.ListViewItemSorter = null;
			this.SuspendLayout();
			object oSelectedObj = GetSelectedInnerObject();

			// Example: 5 rows and 3 children give iSub = 2, so the first two rows are dropped. 1
			// row and 3 children give -2, so two placeholder rows are appended and then
			// overwritten below.
			int iSub = lvwDetails.Items.Count - adaRoot.SubItemCount; 
			// Remove too many elements
			if(iSub > 0)
			{
				for(int i=0; i<iSub; i++)
				{
					lvwDetails.Items.RemoveAt(0);
				}
			}
			if(iSub < 0)
			{
				for(int i=0; i < -iSub; i++)
				{
					lvwDetails.Items.Add(i.ToString());
				}
			}
			for(int i=0; i<adaRoot.SubItemCount; i++)
			{
				ListViewItem item = lvwDetails.Items[i];
				CAdaptor ada = adaRoot.SubItemGet(i);
				item.Text = ada.DisplayText;
				item.Tag = ada;
				item.UseItemStyleForSubItems = false;

				if(ada.WrappedObject == oSelectedObj)
				{
					item.Selected = true;
				}
				else
				{
					item.Selected = false;
				}
				if(lvwDetails.SmallImageList != null)
				{
					item.ImageIndex = ada.ImageIdx;
				}
				if(ada is CAdaptorWidth)
				{
					CAdaptorWidth ra = (CAdaptorWidth)ada;
					if(! ra.UseDefaultColor)
						item.BackColor = ra.Color;
				}
				// A reused row drops its old cells, so it shows the current values only.
				while(item.SubItems.Count > 1)
					item.SubItems.RemoveAt(1);
				ListViewAddSubItems(item, ada);
			}
			this.ResumeLayout();
		}
		/// <summary>
		/// Adds one cell per child in order, so child n lands in column n+1, after the item text in
		/// column 0.
		/// </summary>
		protected void ListViewAddSubItems(System.Windows.Forms.ListViewItem lvi, CAdaptor adaParent)
		{
			for(int i=0; i<adaParent.SubItemCount; i++)
			{
				CAdaptor ada = adaParent.SubItemGet(i);
				System.Windows.Forms.ListViewItem.ListViewSubItem lvSubItem = 
					lvi.SubItems.Add(ada.DisplayText);
				if(ada is CAdaptorWidth)
				{
					lvSubItem.BackColor = ((CAdaptorWidth)ada).Color;
				}
			}
		}
		public override System.Windows.Forms.ImageList ImageList 
		{
			get { return lvwDetails.SmallImageList; }
			set { lvwDetails.SmallImageList = value; }
		}
		/// <summary>
		/// Only the first selected row counts when MultiSelect is on.
		/// </summary>
		public override CAdaptor GetSelectedAdaptor()
		{
			if(lvwDetails.SelectedItems.Count == 0)
				return null;
			return (CAdaptor)lvwDetails.SelectedItems[0].Tag;
		}

		public ArrayList GetAdaptors(eWorkOnThisAdaptorItems eWhich2Get)
		{
			ArrayList lstResult = new ArrayList();
			if(eWhich2Get == eWorkOnThisAdaptorItems.eCheckedListItems)
			{
				foreach (ListViewItem lvi in lvwDetails.CheckedItems)
				{
					lstResult.Add((CAdaptor)lvi.Tag);
				}
			}
			else
			{
				foreach (ListViewItem lvi in lvwDetails.SelectedItems)
				{
					lstResult.Add((CAdaptor)lvi.Tag);
				}
			}
			return lstResult;
		}
		public ArrayList GetInnerObjects(eWorkOnThisAdaptorItems eWhich2Get)
		{
			ArrayList lstResult = new ArrayList();
			if(eWhich2Get == eWorkOnThisAdaptorItems.eCheckedListItems)
			{
				foreach (ListViewItem lvi in lvwDetails.CheckedItems)
				{
					lstResult.Add(((CAdaptor)lvi.Tag).WrappedObject);
				}
			}
			else
			{
				foreach (ListViewItem lvi in lvwDetails.SelectedItems)
				{
					lstResult.Add(((CAdaptor)lvi.Tag).WrappedObject);
				}
			}
			return lstResult;
		}

		/// <summary>
		/// Sets Selected for eSelectedListItems and Checked otherwise, on every row.
		/// </summary>
		public void SelectAll(
			eWorkOnThisAdaptorItems eWorkOn,
			bool bSelectItems)
		{
			foreach (ListViewItem lvi in lvwDetails.Items)
			{
				if(eWorkOn == eWorkOnThisAdaptorItems.eSelectedListItems)
				{
					lvi.Selected = bSelectItems;
				}
				else
					lvi.Checked = bSelectItems;
			}
		}
		/// <summary>
		/// Also clears all rows, so call it before ListViewFill. Widths and alignment apply only to
		/// CAdaptorWidth children; others keep the default width and centred text.
		/// </summary>
		public void HeaderInit(CAdaptor adaptHeaders)
		{
			lvwDetails.Columns.Clear();
			lvwDetails.Items.Clear();
			for(int i=0; i<adaptHeaders.SubItemCount; i++)
			{
				CAdaptor ada = adaptHeaders.SubItemGet(i);
				System.Windows.Forms.ColumnHeader ch = HeaderItemAdd(ada);
				if(ada is CAdaptorWidth)
				{
					ch.Width = ((CAdaptorWidth)ada).Width;
					ch.TextAlign = ((CAdaptorWidth)ada).Alignment;
				}
			}
		}
		private System.Windows.Forms.ColumnHeader HeaderItemAdd(CAdaptor adaptHeaderItem)
		{
			System.Windows.Forms.ColumnHeader ch = new ColumnHeader();
			ch.Text = adaptHeaderItem.DisplayText;
			ch.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			lvwDetails.Columns.Add(ch);
			return ch;
		}

		/// <summary>
		/// Clicks on empty space return early and keep the current selection; a right click selects
		/// the row before its menu is looked up.
		/// </summary>
		private void lvwDetails_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ListViewItem lvi = lvwDetails.GetItemAt(e.X, e.Y);
			if(lvi == null)
				return;
			lvi.Selected = true;
			RaiseAdaptorItemClickEvent(e);
			if(e.Button == MouseButtons.Right)
			{
				CtxMenuShowAssigned(e.X, e.Y);
			}
		}
		/// <summary>
		/// The default menu action runs before double-click subscribers are notified.
		/// </summary>
		private void lvwDetails_DoubleClick(object sender, System.EventArgs e)
		{
			ExecuteDefaultMenuItem();
			RaiseAdaptorItemDoubleClickEvent(e);
		}
		/// <summary>
		/// Compares by reference and selects the first matching row only.
		/// </summary>
		public bool SelectWrappedObject(object o2Find)
		{
			foreach (ListViewItem lvi in lvwDetails.Items)
			{
				CAdaptor ada = (CAdaptor)lvi.Tag;
				if(ada != null)
				{
					if(ada.WrappedObject == o2Find)
					{
						lvi.Selected = true;
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Matches by reference and marks each row at most once, checking or selecting it depending
		/// on eDoWhat.
		/// </summary>
		public bool CheckOrSelectWrappedObjects(
			System.Collections.ArrayList Objects2Select,
			eWorkOnThisAdaptorItems eDoWhat)
		{
			foreach (ListViewItem lvi in lvwDetails.Items)
			{
				CAdaptor ada = (CAdaptor)lvi.Tag;
				if(ada != null)
				{
					foreach (object o2Find in Objects2Select)
					{
						if(o2Find == ada.WrappedObject)
						{
							if(eDoWhat == eWorkOnThisAdaptorItems.eCheckedListItems)
								lvi.Checked = true;
							else
								lvi.Selected = true;
							break;
						}
					}
				}
			}
			return false;
		}
		private void lvwDetails_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Set the ListViewItemSorter property to a new ListViewItemComparer
			// object.
			lvwDetails.ListViewItemSorter = new ListViewItemComparer(e.Column);
			// Call the sort method to manually sort.
			lvwDetails.Sort();
		}

		/// <summary>
		/// Enter runs the default menu item like a double click, but raises no event.
		/// </summary>
		private void lvwDetails_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				ExecuteDefaultMenuItem();
			}
		}

		private void ctlAdaptorListView_Load(object sender, System.EventArgs e)
		{
		
		}
	}
	/// <summary>
	/// Orders rows by the text in one column with String.Compare; any failure, such as a row with
	/// fewer cells than the column index, makes the pair compare equal.
	/// </summary>
	class ListViewItemComparer : IComparer 
	{
		private int col;
		public ListViewItemComparer() 
		{
			col = 0;
		}
		public ListViewItemComparer(int column) 
		{
			col = column;
		}
		public int Compare(object x, object y) 
		{
			try
			{
				return String.Compare(((System.Windows.Forms.ListViewItem)x).SubItems[col].Text, ((System.Windows.Forms.ListViewItem)y).SubItems[col].Text);
			}
			catch
			{return 0;}
		}
	}
}
