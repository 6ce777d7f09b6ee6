// Stand-in for Acr.UserDialogs' Android part: UserDialogs.Init, given the activity dialogs show
// over. Toasts go to the stand-in device, which needs no activity.
using Android.App;

namespace Acr.UserDialogs
{
    public partial class UserDialogs
    {
        public static void Init(Activity activity)
        {
        }
    }
}
