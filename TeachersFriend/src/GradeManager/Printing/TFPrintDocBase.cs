/*
 * Print document whose page step only calls the base, so PrintPage handlers still receive each
 * page.
 */
using System.Drawing.Printing;
namespace TeachersFriend.GradeManager.Printing
{
	/// <summary>
	/// Summary description for TFPrintDocBase.
	/// </summary>
	public class TFPrintDocBase : PrintDocument
	{
			public TFPrintDocBase()
		{

		}

		protected override void OnPrintPage ( PrintPageEventArgs e )
		{
			base.OnPrintPage (e);		
		}	

	}
}
