// Stand-in for Xamarin.Essentials' Android Platform class: Init, called by the activity at its
// creation. The stand-in device's APIs need nothing from the activity.
using Android.App;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Activity activity, Bundle bundle)
        {
        }
    }
}
