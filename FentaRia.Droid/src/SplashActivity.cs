using Android.App;
using Android.Content;
using Android.OS;

namespace FentaRia.Droid
{
    /// <summary>
    /// The launcher activity: keeps itself as the context later alarms are set from, then starts
    /// MainActivity with the launch extras (a notification's AppointmentId and MessageType).
    /// </summary>
    [Activity(Label = "FentaRia", Icon = "@drawable/icon", Theme = "@style/MainTheme", MainLauncher = true, NoHistory = true)]
    public class SplashActivity : Activity
    {
        public static Context splashActivity;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            splashActivity = this;

            var mainIntent = new Intent(this, typeof(MainActivity));
            if (Intent?.Extras != null)
            {
                mainIntent.PutExtras(Intent.Extras);
            }
            this.StartActivity(mainIntent);
            Finish();
        }
    }
}
