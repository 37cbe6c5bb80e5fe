using System;
using System.Windows.Forms;

namespace TeachersFriend
{
	public class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new frmFrame());
		}
	}
}
