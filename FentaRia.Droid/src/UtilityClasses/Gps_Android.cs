using FentaRia.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Dependency(typeof(FentaRia.Droid.UtilityClasses.Gps_Android))]
namespace FentaRia.Droid.UtilityClasses
{
    /// <summary>
    /// The device's location service: on while the device has a location fix. Enabling it is the
    /// user's part, in the device's location settings, which are asked for here.
    /// </summary>
    public class Gps_Android : IGps
    {
        public bool GetGps()
        {
            return StandInDevice.Location != null;
        }

        public void EnableGps()
        {
            StandInDevice.Record("Settings", "android.settings.LOCATION_SOURCE_SETTINGS");
        }
    }
}
