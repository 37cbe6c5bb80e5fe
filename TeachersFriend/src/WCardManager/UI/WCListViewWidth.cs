/*
 * Supplies the caption and width for each column of the word card list views. Each getter builds a
 * new CAdaptorWidth on every call, so callers never share one instance.
 */
using GenericsLib.UIAdaptor;
namespace TeachersFriend.WCardManager.UI
{
    /// <summary>
    /// Zentrale Stelle für ListViewWidth
    /// </summary>
    public class WCListViewWidth
    {
        /// <summary>
        /// The number column gets 52, while both text columns get 200.
        /// </summary>
        public static CAdaptorWidth IDAdapt { get 
            {
                return new CAdaptorWidth("Nummer",52); ;
            } }
        public static CAdaptorWidth FrontSideAdapt {
            get {
                return new CAdaptorWidth("Vorderseite", 200);
            }
        }
        public static CAdaptorWidth BackSideAdapt {
            get {
                return new CAdaptorWidth("Rückseite", 200);
            }
        }
    }
}
