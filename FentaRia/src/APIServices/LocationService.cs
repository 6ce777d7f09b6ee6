/*
 * Wraps the clinic-location endpoints of the FentaRia REST API behind one lazily created shared
 * instance. Reads go through a Refit client built per call from Settings.BaseUrl. Favouriting
 * posts JSON with a raw HttpClient, while unfavouriting goes through Refit. Authenticated calls
 * read the "Token" preference, after awaiting Settings.Instance.RefreshToken when required. A 401
 * sets the shared Settings.isAPITokenUnAuthorised flag instead of surfacing an error.
 * LoadLocationsNearMeData ties the pieces together: it resolves the device position, fetches the
 * first 50 nearby locations and replaces the local near-me cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using FentaRia.Helpers;
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.SQLiteDB;
using FentaRia.UtilityClasses;
using FentaRia.Views.Home;
using FentaRia.Views.PopupPages;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Extensions;
using Refit;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FentaRia.APIServices
{
    public class LocationService
    {
        #region -- Singleton --

        /// <summary>
        /// Backing field for Instance; stays null until Instance is first read.
        /// </summary>
        private static LocationService _locationService;

        /// <summary>
        /// Created on first access, and the same object is returned on every later read.
        /// </summary>
        public static LocationService Instance
        {
            get
            {
                if (_locationService == null)
                {
                    _locationService = new LocationService();
                }
                return _locationService;
            }
        }

        # endregion

        #region -- Functions --

        /// <summary>
        /// Fetches one page of locations near the given point, passing the search phrase, the
        /// distance and a test-clinic switch read from preferences. It returns three distinct
        /// shapes. A (0,0) position, a non-200 status or any exception gives an empty list; a 200
        /// gives the server list; only the offline case gives null. This lets callers tell "no
        /// connection" apart from "no results".
        /// </summary>
        public async Task<List<LocationData>> GetLocations(double latitude, double longitude, int _pageNumber, int _pageSize)
        {
            try
            {
                // Both coordinates must be zero to skip the request; a point with only one zero
                // coordinate, such as one on the equator, is still searched.
                if (latitude == 0 && longitude == 0)
                {
                    return new List<LocationData>();
                }

                if (Settings.Instance.IsInternetAvailable())
                {
                    // The preference is stored as text, and only the exact string "true" enables
                    // test clinics, so "True" or a missing key both send false.
                    string isTestClinicEnabled = Preferences.Get("IsTestClinicEnabled", "false");
                    var response = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).GetLocations(latitude, longitude, Constants.GetLocationPhrase, Constants.GetLocationDistance, _pageNumber, _pageSize, isTestClinicEnabled.Equals("true"));
                    // StatusCode here is the integer carried inside the response model, compared
                    // against 200.
                    if (response.StatusCode == 200)
                    {
                        return response.Data;
                    }
                    else
                    {
                        return new List<LocationData>();
                    }
                }
                else
                {
                    // Null rather than an empty list tells the caller there was no connectivity.
                    return null;
                }

            }
            catch (Exception excep)
            {
                Logger.TraceLog("LocationService GetLocations " + excep.Message);
                Console.WriteLine("Error-----------LocationService GetLocations");
                Console.WriteLine(" Error {0}", excep.Message);
                return new List<LocationData>();
            }
        }

        /// <summary>
        /// Fetches the full location list with no position or paging. When offline, it shows the
        /// no-internet popup over the main page and then returns null.
        /// </summary>
        public async Task<List<SearchAllLocation>> GetAllLocations()
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    var response = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).GetAllLocations();
                    if (response.StatusCode == 200)
                    {
                        return response.Data;
                    }
                    else
                    {
                        return new List<SearchAllLocation>();
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return null;
                }

            }
            catch (Exception excep)
            {
                Logger.TraceLog("LocationService GetLocations " + excep.Message);
                Console.WriteLine("Error-----------LocationService GetLocations");
                Console.WriteLine(" Error {0}", excep.Message);
                return new List<SearchAllLocation>();
            }
        }

        /// <summary>
        /// Looks up one location without a connectivity check, so an offline request fails inside
        /// the try and the catch turns it into null, just as a non-200 status does.
        /// </summary>
        public async Task<LocationData> GetLocationById(int locationId)
        {
            try
            {
                var response = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).GetLocationById(locationId);
                if (response.StatusCode == 200)
                {
                    return response.Data;
                }
                return null;

            }
            catch (Exception e)
            {
                Logger.TraceLog("LocationService GetLocationsById " + e.Message);
                Console.WriteLine("Error-----------LocationService GetLocationsById");
                Console.WriteLine(" Error {0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Loads the signed-in user's regular locations; isRefreshRequired decides whether the
        /// token is renewed first, and false reuses whatever token is stored.
        /// </summary>
        public async Task<List<LocationData>> GetRegularLocation(bool isRefreshRequired)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    if (isRefreshRequired)
                    {
                        // The token refresh is awaited before reading "Token", so the
                        // request goes out with the refreshed value.
                        await Settings.Instance.RefreshToken();
                    }
                    string token = Preferences.Get("Token", null);
                    var response = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).GetRegularLocations(token);

                    // A null response or a non-200 model status yields null; when a response
                    // exists, its Message is shown in an alert that is awaited until the user taps
                    // OK.
                    if (response != null && response.StatusCode == 200)
                    {
                        return response.Data;
                    }
                    else
                    {
                        if (response != null)
                        {
                            await Application.Current.MainPage.DisplayAlert("Error", response.Message, "OK");
                        }

                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception excep)
            {
                // Refit reports a non-success HTTP status as ApiException; a 401 only sets the
                // shared unauthorised flag and returns null, without logging.
                if (excep != null && (excep is ApiException) && (excep as ApiException).StatusCode == HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                    return null;
                }
                Logger.TraceLog("LocationService GetRegularLocation " + excep.Message);
                Console.WriteLine("Error-----------LocationService GetRegularLocation");
                Console.WriteLine(" Error {0}", excep.Message);
                return null;
            }
        }

        /// <summary>
        /// Adds a location to the user's regular locations by posting {locationID} as JSON. It
        /// returns true for any 2xx status. It returns false for a 401 (after setting the
        /// unauthorised flag), for other statuses and for exceptions. Offline, it shows the
        /// no-internet popup and returns false; that check sits outside the try.
        /// </summary>
        public async Task<bool> MarkLocationAsFavourite(int locationId)
        {
            if (Settings.Instance.IsInternetAvailable())
            {
                try
                {
                    // Set before the request is sent, so the main page is flagged for refresh even
                    // if the post then fails.
                    MainPage.isRefreshRequired = true;
                    HttpClient httpClient = new HttpClient();
                    Uri requestUri = new Uri(Settings.BaseUrl + "/user/RegularLocations");
                    HttpContent body = new StringContent(JsonConvert.SerializeObject(new FavouriteLocationRequestModel { locationID = locationId }), Encoding.UTF8, "application/json");
                    HttpResponseMessage response = null;
                    // This refresh is awaited, so the token read on the next line is the
                    // refreshed one.
                    await Settings.Instance.RefreshToken();
                    string tokenPreference = Xamarin.Essentials.Preferences.Get("Token", null);
                    // The first six characters of the stored value are dropped before it is used
                    // as the Bearer credential, so a 46-character stored value yields a
                    // 40-character header value. A missing token makes Substring throw on null,
                    // and a value shorter than six characters throws a range error. Both cases end
                    // in the catch and return false.
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tokenPreference.Substring(6, tokenPreference.Length - 6));
                    response = await httpClient.PostAsync(requestUri, body);
                    // HttpClient does not throw for error statuses, so a 401 is detected on the
                    // status code here rather than in the catch.
                    if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        Settings.isAPITokenUnAuthorised = true;
                        return false;
                    }
                    if (response.IsSuccessStatusCode)
                    {
                        Console.WriteLine("Make Location favourite.");
                        var jsonString = await response.Content.ReadAsStringAsync();
                        // The parsed body does not change the result, but a body that cannot be
                        // parsed throws and turns a successful post into false.
                        var searchResult = JsonConvert.DeserializeObject<APIResponseModel<List<LocationData>>>(jsonString);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception excep)
                {
                    if (excep != null && (excep is ApiException) && (excep as ApiException).StatusCode == HttpStatusCode.Unauthorized)
                    {
                        Settings.isAPITokenUnAuthorised = true;
                        return false;
                    }
                    Logger.TraceLog("LocationService MarkLocationAsFavourite " + excep.Message);
                    Console.WriteLine("Error-----------LocationService MarkLocationAsFavourite");
                    Console.WriteLine(" Error {0}", excep.Message);
                    return false;
                }
            }
            else
            {
                await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                return false;
            }
        }

        /// <summary>
        /// Removes a location from the regular list through Refit. It renews the token on every
        /// online call and passes the stored token unchanged, without the six-character strip used
        /// when favouriting. It returns true only for a non-null response whose model status is
        /// 200.
        /// </summary>
        public async Task<bool> MarkLocationAsUnFavourite(int locationId)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    MainPage.isRefreshRequired = true;
                    await Settings.Instance.RefreshToken();
                    string token = Preferences.Get("Token", null);
                    FavouriteLocationRequestModel model = new FavouriteLocationRequestModel();
                    model.locationID = locationId;
                    var response = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).UnFavouriteLocation(token, model);
                    if (response != null && response.StatusCode == 200)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return false;
                }

            }
            catch (Exception excep)
            {
                if (excep != null && (excep is ApiException) && (excep as ApiException).StatusCode == HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                    return false;
                }
                Logger.TraceLog("LocationService MarkLocationAsFavourite " + excep.Message);
                Console.WriteLine("Error-----------LocationService MarkLocationAsFavourite");
                Console.WriteLine(" Error {0}", excep.Message);
                return false;
            }
        }

        /// <summary>
        /// Fills the local near-me table. It resolves the device position if unknown, fetches page
        /// 1 with up to 50 locations, and replaces the stored rows.
        /// CommonServices.isLocationsNearMeDataLoaded is set only when at least one location is
        /// saved, so an empty or failed fetch lets the next call try again.
        /// </summary>
        public static async Task LoadLocationsNearMeData(bool showLoading)
        {
            try
            {
                if (!CommonServices.isLocationsNearMeDataLoaded)
                {
                    // A zero in either coordinate triggers a fresh position lookup, a stricter
                    // test than GetLocations uses, since GetLocations skips only when both are
                    // zero.
                    if (Logger.DefaultLatitude == 0 || Logger.DefaultLongitude == 0)
                    {
                        await Logger.GetLatLog().ConfigureAwait(false);
                    }

                    // If the position is still unknown after the lookup, return without touching
                    // the cache or showing the loading popup.
                    if (Logger.DefaultLatitude == 0 || Logger.DefaultLongitude == 0)
                    {
                        return;
                    }

                    if (showLoading)
                    {
                        await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());
                    }
                    List<LocationData> locationData = await Instance.GetLocations(Logger.DefaultLatitude, Logger.DefaultLongitude, 1, 50).ConfigureAwait(false);
                    var db = new SearchLocationDataNearMe();
                    // Existing rows are cleared before the result is checked, so an offline call
                    // (null) or an empty result leaves the near-me table empty.
                    db.DeleteAllLocations();
                    if (locationData != null && locationData.Count > 0)
                    {
                        List<SearchLocationDataNearMe> searchLocations = locationData.Select(l => new SearchLocationDataNearMe(l)).ToList();
                        if (searchLocations != null && searchLocations.Count > 0)
                        {
                            CommonServices.isLocationsNearMeDataLoaded = true;
                            db.SaveAllLocations(searchLocations);
                        }
                    }
                    // On the normal path, closes the loading popup pushed above.
                    if (showLoading)
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                    }
                }
            }
            catch (Exception excep)
            {
                // Errors here go only to the console, not to the trace log used by the other
                // methods.
                Console.WriteLine(excep.Message + " " + excep.StackTrace);
            }
        }

        #endregion
    }
}
