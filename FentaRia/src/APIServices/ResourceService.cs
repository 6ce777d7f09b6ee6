/*
 * Wraps the doctor (resource) endpoints of the FentaRia API behind a lazily created shared
 * instance, in the same pattern as the location service. Reads use Refit clients built per call
 * from Settings.BaseUrl, favouriting uses a raw HttpClient post, and unfavouriting uses Refit. A
 * 401 is recorded in Settings.isAPITokenUnAuthorised. Per-location doctor lists and per-doctor
 * location lists fetched online are also written to a local store through LocalDBManager. Only the
 * per-location reads fall back to that store when offline; the other methods return null or false,
 * and the favourite toggles first show a no-internet popup.
 */
using Xamarin.Essentials;
using FentaRia.Helpers;
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.Persistence;
using FentaRia.UtilityClasses;
using FentaRia.Views.Home;
using FentaRia.Views.PopupPages;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Extensions;
using Refit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Net.Http;
using Xamarin.Forms;
using System.Text;
using System.Net.Http.Headers;
using System.Net;

namespace FentaRia.APIServices
{
    public class ResourceService
    {
        #region -- Singleton --

        /// <summary>
        /// Backing field for Instance; null until first access.
        /// </summary>
        private static ResourceService _serviceService;

        public static ResourceService Instance
        {
            get
            {
                if (_serviceService == null)
                {
                    _serviceService = new ResourceService();
                }
                return _serviceService;
            }
        }

        # endregion

        #region -- Functions --

        /// <summary>
        /// Fetches one page of the user's regular doctors, renewing the token first only when
        /// isRefreshRequired is true. Unlike the regular-locations call, a non-200 model status
        /// returns null without an alert, and offline also returns null without a popup.
        /// </summary>
        public async Task<List<ResourceModel>> GetRegularResources(int pageNumber, int pageSize, bool isRefreshRequired)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    if (isRefreshRequired)
                    {
                        await Settings.Instance.RefreshToken();
                    }
                    string token = Preferences.Get("Token", null);
                    var response = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).GetRegularResources(token, pageNumber, pageSize);
                    if (response != null && response.StatusCode == 200)
                    {
                        return response.Data;
                    }
                    else
                    {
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
                // Refit's ApiException carries the HTTP status; a 401 sets the shared flag and
                // returns null without logging.
                if (excep != null && (excep is ApiException) && (excep as ApiException).StatusCode == HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                    return null;
                }
                Logger.TraceLog("ResourceService GetRegularResources " + excep.Message);
                Console.WriteLine("Error-----------ResourceService GetRegularResources");
                Console.WriteLine(" Error {0}", excep.Message);
                return null;
            }
        }

        /// <summary>
        /// Same flow as marking a clinic as favourite, against "/user/RegularResources". The
        /// refresh is awaited, the first six characters of the token are stripped for the
        /// Bearer header, and a 401 is detected from the status code rather than an exception.
        /// </summary>
        public async Task<bool> MarkResourceAsFavourite(int resourceID)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    // Flagged before the post, so the main page refreshes even when the request
                    // fails.
                    MainPage.isRefreshRequired = true;
                    HttpClient httpClient = new HttpClient();
                    Uri requestUri = new Uri(Settings.BaseUrl + "/user/RegularResources");
                    HttpContent body = new StringContent(JsonConvert.SerializeObject(new FavouriteDoctorRequestModel { resourceID = resourceID }), Encoding.UTF8, "application/json");
                    HttpResponseMessage response = null;
                    await Settings.Instance.RefreshToken();
                    string tokenPreference = Xamarin.Essentials.Preferences.Get("Token", null);
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tokenPreference.Substring(6, tokenPreference.Length - 6));
                    response = await httpClient.PostAsync(requestUri, body);
                    if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        Settings.isAPITokenUnAuthorised = true;
                        return false;
                    }
                    if (response.IsSuccessStatusCode)
                    {
                        Console.WriteLine("Make Resource favourite.");
                        var jsonString = await response.Content.ReadAsStringAsync();
                        // The parsed body is not used for the result, but a body that cannot be
                        // parsed throws and turns a successful post into false.
                        var searchResult = JsonConvert.DeserializeObject<APIResponseModel<List<ResourceModel>>>(jsonString);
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
                Logger.TraceLog("ResourceService MarkResourceAsFavourite " + excep.Message);
                Console.WriteLine("Error-----------ResourceService MarkResourceAsFavourite");
                Console.WriteLine(" Error {0}", excep.Message);
                return false;
            }
        }

        /// <summary>
        /// Removes a doctor from the regular list through Refit, renewing the token on every online
        /// call and passing the stored token as is. It returns true only when the response is
        /// non-null with a model status of 200.
        /// </summary>
        public async Task<bool> MarkResourceAsUnFavourite(int resourceID)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    MainPage.isRefreshRequired = true;
                    await Settings.Instance.RefreshToken();
                    string token = Preferences.Get("Token", null);
                    FavouriteDoctorRequestModel model = new FavouriteDoctorRequestModel();
                    model.resourceID = resourceID;
                    var response = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).UnFavouriteResource(token, model);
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
                Logger.TraceLog("ResourceService MarkResourceAsFavourite " + excep.Message);
                Console.WriteLine("Error-----------ResourceService MarkResourceAsFavourite");
                Console.WriteLine(" Error {0}", excep.Message);
                // For non-401 failures, this pops whatever popup is on top of the navigation
                // stack, although this method pushed none.
                await Application.Current.MainPage.Navigation.PopPopupAsync();
                return false;
            }
        }

        /// <summary>
        /// Returns the doctors at a location. Online, a 200 result is also saved as a
        /// LocationDoctorsModel keyed by locationId. Offline, the first saved entry with that
        /// locationId is returned, or null if none was saved. An online non-200 status returns null
        /// rather than falling back to the saved list.
        /// </summary>
        public async Task<List<ResourceModel>> GetRegularResourcesForLocation(int locationId)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    var response = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).GetResourcesForLocation(locationId);
                    if (response.StatusCode == 200)
                    {
                        LocalDBManager<LocationDoctorsModel>.Instance.SaveData(new LocationDoctorsModel { locationId = locationId, doctorList = response.Data });
                        return response.Data;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // Reads every cached entry and then filters in memory; FirstOrDefault picks
                    // the earliest matching row if more than one was stored for the same location.
                    var doctorsData = LocalDBManager<LocationDoctorsModel>.Instance.ReadListOfData().Where(s => s.locationId == locationId).FirstOrDefault();
                    if(doctorsData != null)
                    {
                        return doctorsData.doctorList;
                    }
                    return null;
                }

            }
            catch (Exception excep)
            {
                Logger.TraceLog("ResourceService GetRegularResourcesForLocation " + excep.Message);
                Console.WriteLine("Error-----------ResourceService GetRegularResourcesForLocation");
                Console.WriteLine(" Error {0}", excep.Message);
                return null;
            }
        }

        /// <summary>
        /// Works like GetRegularResourcesForLocation, but the server filters by appointment type.
        /// The cache entry is keyed by locationId alone, so a filtered list is stored under the
        /// same key as an unfiltered one. The offline path therefore returns a saved list for the
        /// location regardless of appointmentTypeID.
        /// </summary>
        public async Task<List<ResourceModel>> GetRegularResourcesForLocationWithAppointmentType(int locationId, int appointmentTypeID)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    var response = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).GetResourcesForLocationWithAppointmentType(locationId, appointmentTypeID);
                    if (response.StatusCode == 200)
                    {
                        LocalDBManager<LocationDoctorsModel>.Instance.SaveData(new LocationDoctorsModel { locationId = locationId, doctorList = response.Data });
                        return response.Data;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    var doctorsData = LocalDBManager<LocationDoctorsModel>.Instance.ReadListOfData().Where(s => s.locationId == locationId).FirstOrDefault();
                    if (doctorsData != null)
                    {
                        return doctorsData.doctorList;
                    }
                    return null;
                }

            }
            catch (Exception excep)
            {
                Logger.TraceLog("ResourceService GetRegularResourcesForLocation " + excep.Message);
                Console.WriteLine("Error-----------ResourceService GetRegularResourcesForLocation");
                Console.WriteLine(" Error {0}", excep.Message);
                return null;
            }
        }


        /// <summary>
        /// Fetches one doctor's details and, on a 200, stores that doctor's locations as a
        /// DoctorLocationsModel keyed by resourceId. Nothing here reads that store back, so offline
        /// the method returns null. If a 200 response carries no Data, reading locations throws and
        /// the catch returns null.
        /// </summary>
        public async Task<ResourceModel> GetResourceDetails(int resourceId)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    var response = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).GetResourceDetails(resourceId);
                    if (response.StatusCode == 200)
                    {
                        LocalDBManager<DoctorLocationsModel>.Instance.SaveData(new DoctorLocationsModel { doctorId = resourceId, locationList = response.Data.locations });
                        return response.Data;
                    }
                    return null;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                Logger.TraceLog("ResourceService GetResourceDetails " + e.Message);
                Console.WriteLine("Error-----------ResourceService GetResourceDetails");
                Console.WriteLine(" Error {0}", e.Message);
                return null;
            }
        }

        #endregion
    }
}
