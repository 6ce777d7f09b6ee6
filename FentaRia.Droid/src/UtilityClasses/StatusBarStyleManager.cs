using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Plugin.CurrentActivity;

using Xamarin.Forms;

using Color = Android.Graphics.Color;
using IStatusBarStyleManager = FentaRia.Interfaces.IStatusBarStyleManager;


[assembly: Dependency(typeof(FentaRia.Droid.UtilityClasses.StatusBarStyleManager))]
namespace FentaRia.Droid.UtilityClasses
{
    /// <summary>
    /// Each method only acts on API 23 and above; on older versions the calls do nothing.
    /// </summary>
    public class StatusBarStyleManager : IStatusBarStyleManager
    {
        /// <summary>
        /// This function sets the status bar text and indicator color to dark. Default mode of android
        /// </summary>
        public void SetDarkTheme()
        {
            // status bar icons light color does not work on earlier than version M
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    var window = GetCurrentWindow();
                    // LightStatusBar draws the icons dark on the white bar set below.
                    window.DecorView.SystemUiVisibility = StatusBarVisibility.Visible | StatusBarVisibility.LightStatusBar;
                    window.SetStatusBarColor(Color.White);
                });
            }
        }

        /// <summary>
        /// This function sets the status bar text and indicator color to light, colored background icons should be applied for this work well
        /// </summary>
        public void SetLightTheme()
        {
            // status bar icons light color does not work on earlier than version M
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                // Unlike the other methods, this one touches the window directly and so must
                // already be called on the UI thread.
                var window = GetCurrentWindow();
                window.DecorView.SystemUiVisibility = StatusBarVisibility.Visible | StatusBarVisibility.LightStatusBar;
                window.SetStatusBarColor(Color.White);
            }
        }

        /// <summary>
        /// Set status bar icons and test colors to light with colored background
        /// </summary>
        /// <param name="hexColor"></param>
        public void SetColoredStatusBar(string hexColor)
        {
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    var window = GetCurrentWindow();
                    window.DecorView.SystemUiVisibility =  StatusBarVisibility.Visible;
                    // ParseColor throws on a string it cannot parse, such as a null or "#GGG"; it
                    // runs inside the posted action, not in the caller.
                    window.SetStatusBarColor(Color.ParseColor(hexColor));
                });
            }
        }

        public void SetWhiteStatusBar()
        {
            // status bar icons light color does not work on earlier than version M
            if ((int)Build.VERSION.SdkInt >= 23)
            {
            Device.BeginInvokeOnMainThread(() =>
            {
                var window = GetCurrentWindow();
                window.DecorView.SystemUiVisibility = StatusBarVisibility.Visible | StatusBarVisibility.LightStatusBar;
                window.SetStatusBarColor(Color.White);
            });
            }
        }


        /// <summary>
        /// Clearing TranslucentStatus and adding DrawsSystemBarBackgrounds is required before
        /// SetStatusBarColor has any effect.
        /// </summary>
        private Android.Views.Window GetCurrentWindow()
        {
            var window = CrossCurrentActivity.Current.Activity.Window;
            window.ClearFlags(WindowManagerFlags.TranslucentStatus);
            window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
            return window;
        }
        
    }
}
