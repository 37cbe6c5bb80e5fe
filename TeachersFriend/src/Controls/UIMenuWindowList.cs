/*
 * Rebuilds the Window menu every time UpdateUIState runs. It adds two tiling commands, a
 * separator, and then one check box per open MDI child, with the active child checked. Each check
 * box carries its form in Tag, and cmdWindow_Click uses that to bring the window forward.
 */
using System;
using System.Windows.Forms;
using GenericsLib.UIControls;
using GenericsLib.UIControls.CmdBar.UserInterface;
namespace TeachersFriend.Controls
{
	/// <summary>
	/// Summary description for UIMenuWindowList.
	/// </summary>
	public class UIMenuWindowList : UIMenuBase
	{		
		public UIMenuWindowList(UICmdManager man, CommandBarMenu mnuParent):base(man, mnuParent)
		{

		}
		

		#region UIMenuBase Members

		protected override void CreateMenu()
		{
			base.CreateMenu ();
		}

		public override void UpdateUIState()
		{
			// Clearing first keeps repeated updates from stacking duplicate entries.
			RemoveAllItems();
			CommandBarButton b;
			
			b = new CommandBarButton(Images.Tiles, "Horizontal anordnen", new EventHandler(this.cmdWindowTileH));
			MenuAddItem(b);
			b = new CommandBarButton(Images.Tiles, "Vertikal anordnen", new EventHandler(this.cmdWindowTileV));
			MenuAddItem(b);
			MenuAddSeperator();

			Form child = FrameForm.ActiveMdiChild;
			foreach (Form f in FrameForm.MdiChildren)
			{
				CommandBarCheckBox m = new CommandBarCheckBox(f.Text);
				m.Click +=new EventHandler(cmdWindow_Click);
				m.Tag = f;
				m.IsChecked = ( f == child );
				MenuAddItem(m);
			}
		}
		#endregion
		#region private methods
		private void cmdWindowTileV(object sender, EventArgs e)
		{
			FrameForm.LayoutMdi(MdiLayout.TileVertical);
		}

		private void cmdWindowTileH(object sender, EventArgs e)
		{
			FrameForm.LayoutMdi(MdiLayout.TileHorizontal);
		}

		private void cmdWindow_Click(object sender, System.EventArgs e)
		{
			foreach (Form child in FrameForm.MdiChildren)
			{
				// Tag is compared by reference against the current children, so a check box whose
				// form has since closed does nothing.
				if ( child == ((CommandBarItem)sender).Tag)
				{
					child.Activate();
					child.Show();
				}
			}
		}
		#endregion
	}
}
