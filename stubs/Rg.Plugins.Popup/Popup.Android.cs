// Stand-in for Rg.Plugins.Popup's Android part: Popup.Init, called by the activity that shows the
// popups. The popup stack needs nothing from the activity here: there is no screen to draw on.
using Android.Content;

namespace Rg.Plugins.Popup
{
    public static partial class Popup
    {
        public static void Init(Context context)
        {
        }
    }
}
