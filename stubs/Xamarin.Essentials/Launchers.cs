// Stand-in for Xamarin.Essentials' Launcher, Browser, Share, Map and PhoneDialer: each request is
// handed to the stand-in device, which records and prints it (there is no other app to open).
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            StandInDevice.Record("Launcher", uri.ToString());
            return Task.CompletedTask;
        }
    }

    public enum BrowserLaunchMode { SystemPreferred, External }

    public static class Browser
    {
        public static Task OpenAsync(string uri) => OpenAsync(uri, BrowserLaunchMode.SystemPreferred);

        public static Task OpenAsync(Uri uri) => OpenAsync(uri.AbsoluteUri, BrowserLaunchMode.SystemPreferred);

        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            StandInDevice.Record("Browser", $"{new Uri(uri)} ({launchMode})");
            return Task.CompletedTask;
        }
    }

    public class ShareTextRequest
    {
        public string Title { get; set; }
        public string Text { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            StandInDevice.Record("Share", $"{request.Title}: {request.Text}");
            return Task.CompletedTask;
        }
    }

    public enum NavigationMode { None, Default }

    public class MapLaunchOptions
    {
        public string Name { get; set; }
        public NavigationMode NavigationMode { get; set; }
    }

    public static class Map
    {
        /// <summary>Hands the maps app a geo: URI for the place, with its name as the label.</summary>
        public static Task OpenAsync(Location location, MapLaunchOptions options)
        {
            var point = string.Format(CultureInfo.InvariantCulture, "{0},{1}", location.Latitude, location.Longitude);
            var uri = $"geo:{point}?q={point}({Uri.EscapeDataString(options.Name ?? string.Empty)})";
            StandInDevice.Record("Map", options.NavigationMode == NavigationMode.None ? uri : $"{uri} navigate:{options.NavigationMode}");
            return Task.CompletedTask;
        }
    }

    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                throw new ArgumentNullException(nameof(number));
            // Xamarin.Essentials throws FeatureNotSupportedException on a device that cannot dial;
            // this stub never checks for support and only records the tel: request.
            StandInDevice.Record("PhoneDialer", "tel:" + number);
        }
    }
}
