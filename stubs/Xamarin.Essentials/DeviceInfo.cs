// Stand-in for Xamarin.Essentials' DeviceInfo, DeviceDisplay and VersionTracking: the values of
// the stand-in device (an Android phone, 1080 x 2340 pixels at density 2.75) and the app's
// version history, kept in Preferences.
using System.Linq;

namespace Xamarin.Essentials
{
    public enum DevicePlatform { Android }

    public enum DeviceIdiom { Phone }

    public enum DeviceType { Virtual }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;
        public static string VersionString => "11";
        public static string Model => "Stand-in phone";
        public static string Manufacturer => "Stand-in";
        public static DeviceType DeviceType => DeviceType.Virtual;
        public static DeviceIdiom Idiom => DeviceIdiom.Phone;
    }

    public struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        /// <summary>Width in pixels.</summary>
        public double Width { get; }
        /// <summary>Height in pixels.</summary>
        public double Height { get; }
        /// <summary>Pixels per device-independent unit.</summary>
        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 2340, 2.75);
    }

    public static class VersionTracking
    {
        const string HistoryKey = "VersionTracking.Versions";

        /// <summary>Adds this launch's version to the version history, once.</summary>
        public static void Track()
        {
            var history = Preferences.Get(HistoryKey, string.Empty);
            if (!history.Split('|').Contains(CurrentVersion))
                Preferences.Set(HistoryKey, history.Length == 0 ? CurrentVersion : history + "|" + CurrentVersion);
        }

        public static string CurrentVersion => StandInDevice.AppVersion;
    }
}
