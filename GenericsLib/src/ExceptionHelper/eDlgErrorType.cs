/*
 * Lists three dialog outcome kinds, in order: fatal, warning, OK.
 */
using System.Windows.Forms;
namespace GenericsLib.ExceptionHelper
{
    public enum eDlgErrorType
    {
        eFatal,
        eWarning,
        eOK
    }
}
