namespace TeachersFriend
{
	/// <summary>
	/// Basis aller Fenster und Dialoge des Programms.
	/// </summary>
	public class frmDialogBase : System.Windows.Forms.Form
	{
		public frmDialogBase()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			// 
			// frmDialogBase
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "frmDialogBase";
			this.Text = "frmDialogBase";
		}
		#endregion
	}
}
