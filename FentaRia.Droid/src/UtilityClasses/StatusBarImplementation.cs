/*
 * Hides and shows the status bar of the activity held by Forms.Context by setting and clearing the
 * window's Fullscreen flag.
 */
using Android.App;
using Android.Views;
using FentaRia.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(FentaRia.Droid.UtilityClasses.StatusBarImplementation))]
namespace FentaRia.Droid.UtilityClasses
{
    public class StatusBarImplementation : IStatusBar
    {
        WindowManagerFlags _originalFlags;

        public void HideStatusBar()
        {
            var activity = (Activity)Forms.Context;
            activity.Window.AddFlags(WindowManagerFlags.Fullscreen);
        }

        public void ShowStatusBar()
        {
            var activity = (Activity)Forms.Context;
            // This clears Fullscreen, so a bar hidden by HideStatusBar
            // shows again.
            activity.Window.ClearFlags(WindowManagerFlags.Fullscreen);
            // Hiding never clears TranslucentStatus, so after the first ShowStatusBar the bar
            // stays translucent through later hide and show calls.
            activity.Window.AddFlags(WindowManagerFlags.TranslucentStatus);
        }
    }
}
