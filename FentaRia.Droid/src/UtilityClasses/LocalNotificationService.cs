using Android.App;
using Android.Content;

namespace FentaRia.Droid.UtilityClasses
{
    /// <summary>
    /// What a local notification opens when tapped.
    /// </summary>
    public static class LocalNotificationService
    {
        /// <summary>An intent for the app's launcher activity.</summary>
        public static Intent GetLauncherActivity()
        {
            return new Intent(Application.Context, typeof(SplashActivity));
        }
    }
}
