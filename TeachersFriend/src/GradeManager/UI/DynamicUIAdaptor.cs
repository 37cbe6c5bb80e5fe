/*
 * Derives from CCtxMenuAdaptor, adding only a parameterless constructor.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using GenericsLib.UIAdaptor;

namespace TeachersFriend.GradeManager.UI
{
	public class DynamicUIAdaptor : CCtxMenuAdaptor
	{
		public DynamicUIAdaptor()
		{
		}
	}
}
