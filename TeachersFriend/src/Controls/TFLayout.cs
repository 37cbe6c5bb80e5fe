/*
 * Builds light-gray list-view layout entries for grade notes, either from a string or from an
 * AverageNote's string form.
 */
using System.Drawing;
using TeachersFriend.GradeManager;
using GenericsLib.UIAdaptor;

namespace TeachersFriend.Controls
{
    public class TFLayout
    {
        public TFLayout() { }
        public static CAdaptorWidth lvwLayoutNote(string s)
        {
            return new CAdaptorWidth(s, 0, true, Color.LightGray);
        }
        public static CAdaptorWidth lvwLayoutNote(AverageNote avn)
        {
            return lvwLayoutNote(avn.GetAverageNoteString());
        }
    }
}
