/*
 * Shared static state and helpers for device info, location, console tracing and toasts.
 * SetDefaultValues fills CurrentDevice and starts a last-known-location read without waiting for
 * it. It then awaits the public IP lookup, which in turn calls GetLatLog. GetLatLog prefers a live
 * GPS fix for DefaultLatitude and DefaultLongitude and falls back to an IP geolocation service.
 * The Device and Default coordinates are separate pairs written by different paths. CustomToast
 * routes messages to the platform IMessage service and retries on the main thread when the direct
 * call throws.
 */
using FentaRia.Helpers;
using FentaRia.Interfaces;
using FentaRia.Models;
using Newtonsoft.Json;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using static FentaRia.UtilityClasses.Logger;

namespace FentaRia.UtilityClasses
{
    public class Logger
    {

        public static string CurrentDevice;
        public static string MyIp;
        public static double DeviceLatitude = 0;
        public static double DeviceLongitude = 0;
        public static double DefaultLatitude = 0;
        public static double DefaultLongitude = 0;
        /// <summary>
        /// Platform code, set to "A" or "I" by GetCurrentDevice; other platforms leave the earlier
        /// value.
        /// </summary>
        public static string OS = "A";
        public static string DeviceName = "";
        public static readonly string PlaceAPIkey = "YOUR_GOOGLE_PLACES_API_KEY";
        public static bool IsUserLogin = false;
        public static string radius = "500000";
        public static string types = "geocode";
        public static string fields = "geometry";
        /// <summary>
        /// Set before the Android location prompt in GetLatLog, so the prompt appears at most once
        /// while the process runs.
        /// </summary>
        public static bool isPermissionForLocationTaken = false;

        /// <summary>
        /// Formatted with the search text and the key; the query limits Places autocomplete to
        /// cities in Australia.
        /// </summary>
        public static string Locationsearch = "https://maps.googleapis.com/maps/api/place/autocomplete/json?input={0}&types=(cities)&components=country:au&key={1}";
        /// <summary>
        /// Formatted with a place ID, the field list (see fields) and the key.
        /// </summary>
        public static string PlacesQuery = "https://maps.googleapis.com/maps/api/place/details/json?placeid={0}&fields={1}&key={2}";
        public static string Postalcodesearch = "https://www.fentaria.example/Umbraco/api/LocationsApi/SuburbSearch?Country=AU&Query={0}&Latitude=0&Longitude=0";
        public static string IpAddressQuery = "https://api.ipify.org/?format=json";
        /// <summary>
        /// Returns lat and lon fields for the caller's public IP; GetLatLog uses it as the
        /// fallback.
        /// </summary>
        public static string IpLocationQuery = "http://ip-api.com/json/";
        public static readonly string Postalcodesearchtoken = "YOUR_POSTCODE_SEARCH_TOKEN";
        public static string IP;
        private static string LogFileName = "";
        /// <summary>
        /// Location and radius are fixed in the URL, which ends at key= so the key has to be
        /// appended.
        /// </summary>
        public static readonly string PathologyLabsNearMe = "https://maps.googleapis.com/maps/api/place/nearbysearch/json?location=-33.8670522,151.1957362&radius=1500&type=PathologyLab&keyword=pathology&key=";


        /// <summary>
        /// async void, so callers cannot await it and its exceptions are not returned to them.
        /// GetLocation is not awaited either, so DeviceLatitude may be set before or after the IP
        /// work finishes.
        /// </summary>
        public static async void SetDefaultValues()
        {
            
                CurrentDevice = GetCurrentDevice();
                GetLocation();
                await GetIpAddressAsync();
        }

        /// <summary>
        /// The loop breaks on its first pass, so MyIp holds only the first address with a text
        /// prefix. An empty address list leaves MyIp unchanged.
        /// </summary>
        public static void GetDeviceIP()
        {
            System.Net.IPAddress[] ips = Dns.GetHostAddresses(Dns.GetHostName());

            for (int i = 0; i < ips.Length; i++)
            {
                var a = ips[i];
                MyIp = "IP Adress: " + a.ToString();
                break;
            }
        }

        /// <summary>
        /// Writes to the console only. Before SetDefaultValues runs, CurrentDevice is null and the
        /// line begins with " - ".
        /// </summary>
        public static void TraceLog(string msg)
        {
            Console.WriteLine(CurrentDevice + " - " + msg);
        }

        /// <summary>
        /// Returns an empty string on platforms other than Android and iOS and leaves OS untouched
        /// there.
        /// </summary>
        public static string GetCurrentDevice()
        {
            var DeviceUsed = "";
            if (Device.RuntimePlatform == Device.Android)
            {
                DeviceUsed = "ANDROID";
                OS = "A";
            }
            else if (Device.RuntimePlatform == Device.iOS)
            {
                DeviceUsed = "iOS";
                OS = "I";
            }

            return DeviceUsed;
        }

        /// <summary>
        /// Uses only the cached last-known position, never a fresh fix. When none is cached or any
        /// exception occurs, DeviceLatitude and DeviceLongitude keep their prior values, which are
        /// zero at start.
        /// </summary>
        public static async void GetLocation()
        {
            try
            {
                Location location = await Geolocation.GetLastKnownLocationAsync();
                var request = new GeolocationRequest(GeolocationAccuracy.Medium, TimeSpan.FromSeconds(50));
                if (location != null)
                {
                    DeviceLongitude = location.Longitude;
                    DeviceLatitude = location.Latitude;
                    Console.WriteLine($"Latitude: {location.Latitude}, Longitude: {location.Longitude}, Altitude: {location.Altitude}");
                }
            }
            catch (FeatureNotSupportedException fnsEx)
            {
            }
            catch (FeatureNotEnabledException fneEx)
            {
            }
            catch (PermissionException pEx)
            {
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Creates a new HttpClient per call and reads the ip field of the JSON reply. GetLatLog
        /// runs only if the request and parsing succeed, because any exception jumps past it to the
        /// log.
        /// </summary>
        public static async Task GetIpAddressAsync()
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                var IPAddress = await httpClient.GetAsync(IpAddressQuery);
                var contents = await IPAddress.Content.ReadAsStringAsync();
                var Ip = JsonConvert.DeserializeObject<IpAddress>(contents);
                IP = Ip.ip;

                await GetLatLog();
            }
            catch (Exception ex)
            {
                TraceLog("Error Modcomman-GetIpAddressAsync " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// The inner try keeps GPS failures from skipping the IP fallback. A usable GPS fix sets
        /// the Default coordinates, sends the GetLatLongs message and returns. GPS off, no fix, or
        /// a fix with either coordinate at zero falls through to the IP service, which overwrites
        /// the Default coordinates.
        /// </summary>
        public static async Task GetLatLog()
        {
            try
            {
                try
                {
                    if (DependencyService.Get<IGps>().GetGps())
                    {
                        var currentLocation = await GetCurrentLocation();
                        if (currentLocation != null)
                        {
                            // A zero coordinate counts as no fix, so a real reading on the equator
                            // or the prime meridian also falls through.
                            if (currentLocation.Longitude != 0 && currentLocation.Latitude != 0)
                            {
                                DefaultLatitude = currentLocation.Latitude;
                                DefaultLongitude = currentLocation.Longitude;
                                // The sender is the string "LatLong", so subscribers must use
                                // Subscribe<string> with the message "GetLatLongs".
                                MessagingCenter.Send<string>("LatLong", "GetLatLongs");
                                return;
                            }
                        }
                    }
                    else if (Device.RuntimePlatform == Device.Android && isPermissionForLocationTaken == false && Application.Current.MainPage != null)
                    {
                        isPermissionForLocationTaken = true;
                        var isConfimed = await Application.Current.MainPage.DisplayAlert("Allow \"FentaRia\" to access your location? ", "This allows us to use your location to find medical centers near you " +
                                    "If the user searched for specific location ", "Allow", "Don't Allow");
                        if (isConfimed)
                        {
                            // Turning GPS on does not retry the fix in this call; execution
                            // continues to the IP lookup.
                            DependencyService.Get<IGps>().EnableGps();
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceLog("Error Modcomman-GetLatLog-1 " + ex.Message.ToString());
                }
                HttpClient httpClient = new HttpClient();
                var IPAddress = await httpClient.GetAsync(IpLocationQuery);
                var contents = await IPAddress.Content.ReadAsStringAsync();
                var latLong = JsonConvert.DeserializeObject<LatLog>(contents);
                // A failed request or parse is caught by the outer catch, leaving the Default
                // coordinates as they were.
                DefaultLatitude = Convert.ToDouble(latLong.lat);
                DefaultLongitude = Convert.ToDouble(latLong.lon);

            }
            catch (Exception ex)
            {
                TraceLog("Error Modcomman-GetLatLog-2 " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Asks for a low-accuracy fix with a 10-second timeout. Returns null when no location
        /// comes back or any exception is thrown.
        /// </summary>
        private static async Task<Location> GetCurrentLocation()
        {
            try
            {
   
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.LocationWhenInUse);

                var request = new GeolocationRequest(GeolocationAccuracy.Low, TimeSpan.FromSeconds(10));

                var cts = new System.Threading.CancellationTokenSource();
                Location location = await Geolocation.GetLocationAsync(request, cts.Token);

                if (location != null)
                {
                    Console.WriteLine($"Latitude: {location.Latitude}, Longitude: {location.Longitude}, Altitude: {location.Altitude}");
                    return location;
                }
            }
            catch (FeatureNotSupportedException fnsEx)
            {
            }
            catch (FeatureNotEnabledException fneEx)
            {
            }
            catch (PermissionException pEx)
            {
            }
            catch (Exception ex)
            {
            }

            return null;

        }

        /// <summary>
        /// Each method calls the matching IMessage alert; if that throws, DisplayMsg retries on the
        /// main thread with a code naming the alert kind.
        /// </summary>
        public static class CustomToast
        {
            public static void ShortMessage(string message)
            {
                try
                {
                    DependencyService.Get<IMessage>().ShortAlert(message);
                }
                catch (Exception ex)
                {
                    DisplayMsg(message, "1");
                }
            }

            public static void LongMessage(string message)
            {
                try
                {
                    DependencyService.Get<IMessage>().LongAlert(message);
                }
                catch (Exception ex)
                {
                    DisplayMsg(message, "2");
                }
            }

            public static void LongMessageTop(string message)
            {
                try
                {
                    DependencyService.Get<IMessage>().LongTopAlert(message);
                }
                catch (Exception ex)
                {
                    DisplayMsg(message, "3");
                }
            }

            public static void LongMessageBottom(string message)
            {
                try
                {
                    DependencyService.Get<IMessage>().LongBottomAlert(message);
                }
                catch (Exception ex)
                {
                   DisplayMsg(message, "4");
                }
            }

            /// <summary>
            /// Codes "1" to "4" select the alert, and any other code shows nothing. Errors inside
            /// the main-thread callback are logged, not thrown.
            /// </summary>
            public static void DisplayMsg(string Message, string MsgType)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        switch (MsgType)
                        {
                            case "1":
                                {
                                    DependencyService.Get<IMessage>().ShortAlert(Message);
                                    break;
                                }
                            case "2":
                                {
                                    DependencyService.Get<IMessage>().LongAlert(Message);
                                    break;
                                }
                            case "3":
                                {
                                    DependencyService.Get<IMessage>().LongTopAlert(Message);
                                    break;
                                }
                            case "4":
                                {
                                    DependencyService.Get<IMessage>().LongTopAlert(Message);
                                    break;
                                }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Error CustomToast-LongMessageBottom " + ex.Message.ToString());
                    }
                });
            }
        }

        /// <summary>
        /// Removes the App object's own subscriptions to three messages sent by App; the cast
        /// throws if Application.Current is not an App.
        /// </summary>
        public static void UnsubscribeMessage()
        {
            MessagingCenter.Unsubscribe<App>((App)Application.Current, "setIcon");
            MessagingCenter.Unsubscribe<App>((App)Application.Current, "setHealthSummery");
            MessagingCenter.Unsubscribe<App>((App)Application.Current, "CloseActionMenu");
        }
    }

}
