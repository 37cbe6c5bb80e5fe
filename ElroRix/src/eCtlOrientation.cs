/*
 * Two orientations; ctlSingleGrafBar picks its bar and line geometry by them.
 */
using System.Windows.Forms;

namespace ElroRix
{
    public enum eCtlOrientation
    {
        eHoricontal,
        eVertical
    }
}
