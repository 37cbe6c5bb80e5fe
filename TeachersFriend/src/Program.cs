/*
 * Entry point: runs the frmFrame main window in a single-threaded apartment.
 */
using System;
using System.Windows.Forms;

[assembly: System.Reflection.AssemblyVersion("1.0.0.0")]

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
