namespace TeachersFriend
{
	/// <summary>
	/// Leeres Fenster für cmdDoTest.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		public Form1()
		{
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "Form1";
			this.Text = "Form1";
		}
	}
}
