/*
 * A base detail view: a top info panel holds an icon, a headline, a detail label and a rule line,
 * and a splitter separates it from a list view filled from CAdaptor objects. Derived views
 * override UpdateDataView, InitRightPane and HandlesObjectsOfThisType. Picking or clicking a list
 * item passes the item's wrapped object to the frmGradeMan form that holds this control, which
 * records it as the active selection and shows a command list for it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GenericsLib.UIAdaptor;
using TeachersFriend.Controls;


namespace TeachersFriend.GradeManager.UI
{
	/// <summary>
	/// Summary description for ctlDetailBase.
	/// </summary>
	public class ctlDetailBase : System.Windows.Forms.UserControl
	{
        protected System.Windows.Forms.Panel panTop;
        protected System.Windows.Forms.Panel panButton;
        protected System.Windows.Forms.Splitter splitTopBottom;
        /// <summary>
        /// Both the item change event and the item click event of this list are routed to the grade
        /// manager.
        /// </summary>
        protected GenericsLib.UIAdaptor.ctlAdaptorListView lvwDetails;
        private TeachersFriend.Controls.ctlLine ctlLine1;
        protected TeachersFriend.Controls.ctlHeaderDetailLabel lblDetaiInfoDetails;
        protected TeachersFriend.Controls.ctlHeaderLabel lblInfo;
        protected System.Windows.Forms.PictureBox picHiint;
        private System.Windows.Forms.TabPage tabPage2;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public ctlDetailBase()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

        public virtual void UpdateDataView()
        {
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
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panTop = new System.Windows.Forms.Panel();
            this.picHiint = new System.Windows.Forms.PictureBox();
            this.lblInfo = new TeachersFriend.Controls.ctlHeaderLabel();
            this.lblDetaiInfoDetails = new TeachersFriend.Controls.ctlHeaderDetailLabel();
            this.ctlLine1 = new TeachersFriend.Controls.ctlLine();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panButton = new System.Windows.Forms.Panel();
            this.lvwDetails = new GenericsLib.UIAdaptor.ctlAdaptorListView();
            this.splitTopBottom = new System.Windows.Forms.Splitter();
            this.panTop.SuspendLayout();
            this.panButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.BackColor = System.Drawing.SystemColors.Info;
            this.panTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panTop.Controls.Add(this.picHiint);
            this.panTop.Controls.Add(this.lblInfo);
            this.panTop.Controls.Add(this.lblDetaiInfoDetails);
            this.panTop.Controls.Add(this.ctlLine1);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(600, 160);
            this.panTop.TabIndex = 0;
            this.panTop.Paint += new System.Windows.Forms.PaintEventHandler(this.panTop_Paint);
            // 
            // picHiint
            // 
            this.picHiint.Location = new System.Drawing.Point(8, 8);
            this.picHiint.Name = "picHiint";
            this.picHiint.Size = new System.Drawing.Size(48, 40);
            this.picHiint.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picHiint.TabIndex = 19;
            this.picHiint.TabStop = false;
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblInfo.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblInfo.Location = new System.Drawing.Point(64, 8);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(400, 24);
            this.lblInfo.TabIndex = 18;
            this.lblInfo.Text = "ctlHeaderLabel1";
            // 
            // lblDetaiInfoDetails
            // 
            this.lblDetaiInfoDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDetaiInfoDetails.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDetaiInfoDetails.Location = new System.Drawing.Point(64, 32);
            this.lblDetaiInfoDetails.Name = "lblDetaiInfoDetails";
            this.lblDetaiInfoDetails.Size = new System.Drawing.Size(398, 16);
            this.lblDetaiInfoDetails.TabIndex = 17;
            this.lblDetaiInfoDetails.Text = "ctlHeaderLabel1";
            // 
            // ctlLine1
            // 
            this.ctlLine1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ctlLine1.LineWidth = 1;
            this.ctlLine1.Location = new System.Drawing.Point(8, 56);
            this.ctlLine1.Name = "ctlLine1";
            this.ctlLine1.Size = new System.Drawing.Size(376, 16);
            this.ctlLine1.TabIndex = 16;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(0, 0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.TabIndex = 0;
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.lvwDetails);
            this.panButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panButton.Location = new System.Drawing.Point(0, 160);
            this.panButton.Name = "panButton";
            this.panButton.Size = new System.Drawing.Size(600, 180);
            this.panButton.TabIndex = 2;
            // 
            // lvwDetails
            // 
            this.lvwDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwDetails.Location = new System.Drawing.Point(0, 0);
            this.lvwDetails.Name = "lvwDetails";
            this.lvwDetails.RootElement = null;
            this.lvwDetails.Size = new System.Drawing.Size(576, 160);
            this.lvwDetails.TabIndex = 0;
            this.lvwDetails.AdaptorItemClickEvent += new GenericsLib.UIAdaptor.AdaptorItemClickEventHandler(this.lvwDetails_AdaptorItemClickEvent);
            this.lvwDetails.AdaptorItemChangeEvent += new GenericsLib.UIAdaptor.AdaptorItemChangeEventHandler(this.lvwDetails_AdaptorItemChangeEvent);
            // 
            // splitTopBottom
            // 
            this.splitTopBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitTopBottom.Location = new System.Drawing.Point(0, 160);
            this.splitTopBottom.Name = "splitTopBottom";
            this.splitTopBottom.Size = new System.Drawing.Size(600, 8);
            this.splitTopBottom.TabIndex = 3;
            this.splitTopBottom.TabStop = false;
            // 
            // ctlDetailBase
            // 
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(600, 340);
            this.Controls.Add(this.splitTopBottom);
            this.Controls.Add(this.panButton);
            this.Controls.Add(this.panTop);
            this.Name = "ctlDetailBase";
            this.Size = new System.Drawing.Size(600, 340);
            this.Load += new System.EventHandler(this.ctlDetailBase_Load);
            this.panTop.ResumeLayout(false);
            this.panButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private void lvwDetails_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        private void panTop_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        protected void HeaderInit(CAdaptor adaptHeaders)
        {
             lvwDetails.HeaderInit(adaptHeaders);
        }

        protected void ListItemsFill(CAdaptor ada)
        {
            lvwDetails.ListViewFill(ada);
        }

        public void SelectWrappedObject(object o2select)
        {
            // A null request leaves the current list selection unchanged.
            if (o2select == null)
                return;

            lvwDetails.SelectWrappedObject(o2select);
        }


        public virtual void InitRightPane(object o)
        {
        }

        public virtual bool HandlesObjectsOfThisType(object o)
        {
            // The base returns false, so a derived view must override this to accept any object.
            return false;
        }

        protected frmGradeMan GetGradeMan()
        {
            // Takes the grandparent as the grade manager; the cast throws if a different control
            // sits there.
            return (frmGradeMan)Parent.Parent;
        }

        private void lvwDetails_AdaptorItemChangeEvent(CAdaptor selAdaptor)
        {
            // The active selection is set before the command list is shown, here and in the click
            // handler.
            this.GetGradeMan().SetActiveSelection(selAdaptor.WrappedObject);
            this.GetGradeMan().ShowCommandList(selAdaptor );
        }

        private void lvwDetails_AdaptorItemClickEvent(CAdaptor selAdaptor, object selWrappedObject, bool bRightClick)
        {
            this.GetGradeMan().SetActiveSelection(selAdaptor.WrappedObject);
            this.GetGradeMan().ShowCommandList(selAdaptor );
        }

        private void ctlDetailBase_Load(object sender, System.EventArgs e)
        {
            // Sets the list to this control's width once when it loads.
            lvwDetails.Width = this.Width;
        }
    }
}
