/*
 * Wraps the app's booking REST calls, made through the Refit interface IFentaRiaApiInterface at
 * Settings.BaseUrl, behind one lazily created shared instance. Most methods have the same shape:
 * check connectivity, often push a LoadingPopup, refresh the token and read it from Preferences,
 * call the API, compare the status code, then pop the popup and return data or null/false. When
 * offline, most methods push a NoInternetConnectionPopup, GetAppointment returns the local store,
 * and DeleteAppointment does no connectivity check. State shared with other code includes
 * MainPage.isRefreshRequired, Settings.isAPITokenUnAuthorised, the BookAppointmentViewModel lock
 * statics and the popup stack, whose pushes and pops each method pairs on its own paths.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using FentaRia.Helpers;
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.Persistence;
using FentaRia.Views.Home;
using FentaRia.Views.PopupPages;
using Newtonsoft.Json;
using Refit;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FentaRia.APIServices
{
    /// <summary>
    /// Holds no per-call state; the only field is the instance that Instance creates on its first
    /// read and returns on every later read.
    /// </summary>
    public class BookingService
    {
        /// <summary>
        /// Null until Instance is first read.
        /// </summary>
        private static BookingService bookingService;
        public static BookingService Instance
        {
            get
            {
                if (bookingService == null)
                {
                    bookingService = new BookingService();
                }
                return bookingService;
            }
        }
        /// <summary>
        /// Forwards the past/future filters, paging and sort order to the API. isRefreshRequired
        /// only decides whether the token is refreshed first. On 200 it returns Data after saving
        /// each item locally. A non-200 response shows the server message and returns null. With no
        /// connection the filter and paging arguments are ignored and the whole stored list is
        /// returned.
        /// </summary>
        public async Task<List<AppointmentDetails>> GetAppointment(bool includePastAppointments, bool includeFutureAppointments, int pageNumber, int pageSize, bool isRefreshRequired, bool orderDesc = false)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    // Set as soon as the device is online, before the call, so it stays set even
                    // when the request fails.
                    MainPage.isRefreshRequired = true;

                    if (isRefreshRequired)
                    {
                        // Refreshing before the Preferences read means the request carries the
                        // renewed token; with isRefreshRequired false the stored value is sent as
                        // it is.
                        await Settings.Instance.RefreshToken();
                    }
                    // A missing "Token" preference yields null, which is passed to the API
                    // unchanged.
                    string token = Preferences.Get("Token", null);

                    APIResponseModel<List<AppointmentDetails>> apiResponse = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).GetAppointments(token, includePastAppointments, includeFutureAppointments, pageNumber, pageSize, orderDesc);
                    if (apiResponse != null)
                    {
                        if (apiResponse.StatusCode == 200)
                        {
                            // Kept for the offline branch below and for check-in on arrival.
                            apiResponse.Data?.ForEach(LocalDBManager<AppointmentDetails>.Instance.SaveData);
                            return apiResponse.Data;
                        }
                        else
                        {
                            // No loading popup is shown by this method, so this alert is the only
                            // UI on a non-200 status; a null response returns null without any
                            // message.
                            await Application.Current.MainPage.DisplayAlert("Error", apiResponse.Message, "Ok");
                        }
                    }
                    return null;
                }
                else
                {
                    // Whatever the earlier online calls saved, regardless of which page or filter
                    // they fetched.
                    return LocalDBManager<AppointmentDetails>.Instance.ReadListOfData();
                }
            }
            catch (Exception ex)
            {
                // An unauthorised Refit error only raises the shared flag for other code to react
                // to; it is not logged and no alert is shown.
                if (ex != null && ex is ApiException && (ex as ApiException).StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                    return null;
                }
                UtilityClasses.Logger.TraceLog("BookingService GetAppointment " + ex.Message);
                System.Console.WriteLine("Error-----------BookingService GetAppointment");
                System.Console.WriteLine(" Error {0}", ex.Message);
                return null;
            }

        }
        /// <summary>
        /// Sends no token. The loading popup pushed before the call is popped on both the 200 and
        /// non-200 paths, and any status other than 200 returns null without a message.
        /// </summary>
        public async Task<List<AppointmentTypeModel>> GetAppointmentTypeListForLocation(int locationId)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup(), true);

                    APIResponseModel<List<AppointmentTypeModel>> apiResponse = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).GetAppointmentTypeListForLocation(locationId);
                    if (apiResponse.StatusCode == 200)
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                        return apiResponse.Data;
                    }
                    else
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                        return null;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
                    return null;
                }
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("ResourceService GetAppointmentTypeListForLocation " + ex.Message);
                Console.WriteLine("Error-----------ResourceService GetAppointmentTypeListForLocation");
                Console.WriteLine(" Error {0}", ex.Message);
                // The stack check keeps this pop from running when nothing is open, for example
                // when the failure came before the loading popup was pushed.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                }
                return null;
            }
        }

        /// <summary>
        /// Same flow as GetAppointmentTypeListForLocation, narrowed by resource id; only a 200
        /// status returns data.
        /// </summary>
        public async Task<List<AppointmentTypeModel>> GetAppointmentTypeListForLocationAndResource(int locationId, int resourceId)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup(), true);

                    APIResponseModel<List<AppointmentTypeModel>> apiResponse = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).GetAppointmentTypeListForLocationAndResource(locationId, resourceId);
                    if (apiResponse.StatusCode == 200)
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                        return apiResponse.Data;
                    }
                    else
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                        return null;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
                    return null;
                }
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("ResourceService GetAppointmentTypeListForLocationAndLocation " + ex.Message);
                Console.WriteLine("Error-----------ResourceService GetAppointmentTypeListForLocationAndLocation");
                Console.WriteLine(" Error {0}", ex.Message);
                // Pops the loading popup pushed at the start of the online branch.
                await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                return null;
            }
        }

        /// <summary>
        /// Shows no loading popup and sends no token, so any progress indicator is up to the
        /// caller. The DateTime range is passed straight to the Refit interface, which decides how
        /// it is formatted. Every failure returns null, and an unauthorised error is logged like
        /// any other.
        /// </summary>
        public async Task<List<DateSlotModel>> GetAvailableTimeSlotsForLocationAndResource(int locationId, int resourceId, int appTypeId, DateTime fromDate, DateTime toDate)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    APIResponseModel<List<DateSlotModel>> apiResponse = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).GetAvailableTimeSlotsForLocationAndResource(locationId, resourceId, appTypeId, fromDate, toDate);
                    if (apiResponse.StatusCode == 200)
                    {
                        return apiResponse.Data;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
                    return null;
                }

            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("BookingService GetAvailableTimeSlotsForLocationAndResource " + ex.Message);
                Console.WriteLine("Error-----------BookingService GetAvailableTimeSlotsForLocationAndResource");
                Console.WriteLine(" Error {0}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same flow as GetAvailableTimeSlotsForLocationAndResource: no popup while the call runs,
        /// no token, and null on any non-200 status or exception.
        /// </summary>
        public async Task<ResourceModel> GetRandomResource(int locationId)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    APIResponseModel<ResourceModel> apiResponse = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).GetRandomResource(locationId);
                    if (apiResponse.StatusCode == 200)
                    {
                        return apiResponse.Data;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
                    return null;
                }

            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("BookingService GetRandomResource " + ex.Message);
                Console.WriteLine("Error-----------BookingService GetRandomResource");
                Console.WriteLine(" Error {0}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Requests a temporary hold on a slot. Success here is 201 Created rather than 200, so a
        /// 200 reply would be treated as failure and return null. No token is sent.
        /// </summary>
        public async Task<SlotLockResponseModel> BookSlotLock(SlotLockRequestModel slotLockRequestModel)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup(), true);
                    // Raised before the request so the home page reloads even if the lock attempt
                    // fails.
                    MainPage.isRefreshRequired = true;
                    APIResponseModel<SlotLockResponseModel> apiResponse = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).BookSlotLock(slotLockRequestModel);
                    if (apiResponse.StatusCode == 201)
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                        return apiResponse.Data;
                    }
                    else
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                        return null;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
                    return null;
                }
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("BookingService BookSlotLock " + ex.Message);
                Console.WriteLine("Error-----------BookingService BookSlotLock");
                Console.WriteLine(" Error {0}", ex.Message);
                await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                return null;
            }
        }

        /// <summary>
        /// Returns only success or failure; errors are shown to the user through ErrorAlertPopup.
        /// The token is always refreshed before the call, and 201 Created is the only success
        /// status.
        /// </summary>
        public async Task<bool> BookAppointment(BookingRequestModel bookingRequestModel)
        {
            // Declared outside the try so both catch blocks can read it. It is non-null there only
            // if the API call returned before the failure, or after the error body has been
            // parsed.
            APIResponseModel<BookingResponseModel> apiResponse = null;
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    MainPage.isRefreshRequired = true;
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup(), true);
                    await Settings.Instance.RefreshToken();
                    string token = Preferences.Get("Token", null);

                    apiResponse = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).BookAppointment(token, bookingRequestModel);
                    if (apiResponse.StatusCode == 201)
                    {
                        // Clears the view model's slot-lock state, using MinValue for the end time
                        // and null for the request and response details, so the booking flow stops
                        // treating the lock as held once it has been turned into a booking.
                        ViewModels.BookingAppointment.BookAppointmentViewModel.bookingSlotLockEndTime = DateTime.MinValue;
                        ViewModels.BookingAppointment.BookAppointmentViewModel.lockedTimeSlotRequestDetails = null;
                        ViewModels.BookingAppointment.BookAppointmentViewModel.lockedTimeSlotResponseDetails = null;
                        await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                        return true;
                    }
                    else
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                        return false;
                    }
                }

                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
                    return false;
                }
            }
            catch (ApiException ex)
            {
                if (ex.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                    await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                    return false;
                }
                await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                UtilityClasses.Logger.TraceLog("BookingService Booking " + ex.Message);
                Console.WriteLine("Error-----------BookingService Booking");
                Console.WriteLine(" Error {0}", ex.Message);
                if (!string.IsNullOrEmpty(ex.Content))
                {
                    // Reads the error body with the same envelope type as a success reply, so its
                    // Message can be shown in place of the generic exception text.
                    apiResponse = JsonConvert.DeserializeObject<APIResponseModel<BookingResponseModel>>(ex.Content);
                }
                await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(apiResponse != null && !string.IsNullOrEmpty(apiResponse.Message) ? apiResponse.Message : ex.Message), true);
                return false;
            }
            catch (Exception ex)
            {
                if (ex != null && ex is ApiException && (ex as ApiException).StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                    return false;
                }
                await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(apiResponse != null && !string.IsNullOrEmpty(apiResponse.Message) ? apiResponse.Message : ex.Message), true);
                UtilityClasses.Logger.TraceLog("BookingService Booking " + ex.Message);
                Console.WriteLine("Error-----------BookingService Booking");
                Console.WriteLine(" Error {0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same flow and status rules as BookAppointment, but success leaves the
        /// BookAppointmentViewModel lock fields untouched, and failures are written only to the
        /// console, not to the trace log.
        /// </summary>
        public async Task<bool> ReschudleAppointment(RescheduleBookingRequestModel rescheduleBookingRequestModel)
        {
            APIResponseModel<BookingResponseModel> apiResponse = null;
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    MainPage.isRefreshRequired = true;
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup(), true);
                    await Settings.Instance.RefreshToken();
                    string token = Preferences.Get("Token", null);
                    apiResponse = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).RescheduleAppointment(token, rescheduleBookingRequestModel);
                    if (apiResponse.StatusCode == 201)
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                        return true;
                    }
                    else
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                        return false;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
                    return false;
                }
            }
            catch (ApiException ex)
            {
                if (ex.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                    await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                    return false;
                }
                await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                // As in BookAppointment, an error body in the response envelope supplies the
                // message; an empty body or empty Message falls back to ex.Message.
                if (!string.IsNullOrEmpty(ex.Content))
                {
                    apiResponse = JsonConvert.DeserializeObject<APIResponseModel<BookingResponseModel>>(ex.Content);
                }
                await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(apiResponse != null && !string.IsNullOrEmpty(apiResponse.Message) ? apiResponse.Message : ex.Message), true);
                Console.WriteLine("Error-----------BookingService Booking");
                Console.WriteLine(" Error {0}", ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                // In this general handler, the loading popup is popped before the error popup is
                // pushed, so the error alert ends up on top of the popup stack.
                await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(ex.Message), true);
                if (ex != null && ex is ApiException && (ex as ApiException).StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                    return false;
                }
                Console.WriteLine("Error-----------BookingService Booking");
                Console.WriteLine(" Error {0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Uses a hand-built HttpClient request instead of Refit because the DELETE carries a JSON
        /// body, and HttpClient.DeleteAsync has no content parameter. It does no connectivity check
        /// and pushes no loading popup. On a non-success status it still pops the top popup, so
        /// whatever popup the caller left open is the one removed.
        /// </summary>
        public async Task<bool> DeleteAppointment(DeleteBookingRequestModel bookingRequestModel)
        {
            try
            {
                MainPage.isRefreshRequired = true;
                HttpClient client = new HttpClient();
                // The path is appended directly, so BaseUrl is expected to have no trailing slash.
                var uri = new Uri(Settings.BaseUrl + "/booking");
                var json = JsonConvert.SerializeObject(bookingRequestModel);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                await Settings.Instance.RefreshToken();
                string token = Preferences.Get("Token", null);
                // Unlike the Refit calls, which get the stored string as it is, this drops its
                // first six characters and sends the rest as the Bearer parameter. For example, a
                // 20-character stored value yields its last 14 characters. A null or shorter value
                // throws here and ends in the catch below.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token.Substring(6, token.Length - 6));

                var request = new HttpRequestMessage()
                {
                    Content = content,
                    Method = HttpMethod.Delete,
                    RequestUri = uri
                };

                // SendAsync does not throw for HTTP error statuses, which are handled through
                // IsSuccessStatusCode; transport failures throw and go to the catch.
                HttpResponseMessage response = await client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine("booking deleted.");
                    string responseContent = await response.Content.ReadAsStringAsync();
                    return true;
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                    string responseContent = await response.Content.ReadAsStringAsync();
                    // An alert appears only when the body parses with a non-empty Message; any
                    // other failure returns false with no message.
                    if (!string.IsNullOrEmpty(responseContent))
                    {
                        APIResponseModel<BookingResponseModel> apiResponse = JsonConvert.DeserializeObject<APIResponseModel<BookingResponseModel>>(responseContent);
                        if (apiResponse != null && !string.IsNullOrEmpty(apiResponse.Message))
                        {
                            await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(apiResponse.Message), true);
                        }
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (ex != null && ex is ApiException && (ex as ApiException).StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                    return false;
                }
                // No popup is popped on this path; the exception text is shown on top of whatever
                // is already open.
                await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(ex.Message), true);
                UtilityClasses.Logger.TraceLog("BookingService DeleteAppointment " + ex.Message);
                Console.WriteLine("Error-----------BookingService DeleteAppointment");
                Console.WriteLine(" Error {0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the whole envelope rather than Data, so the caller can read the message and
        /// status as well. The call is made only when RefreshToken reports success; otherwise the
        /// loading popup is closed and null is returned.
        /// </summary>
        public async Task<APIResponseModel<IsAllowCheckInResponseModel>> IsAllowCheckInAppointment(int AppointmentId, int LocationId)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup(), true);
                    if (await Settings.Instance.RefreshToken())
                    {
                        string token = Preferences.Get("Token", null);
                        APIResponseModel<IsAllowCheckInResponseModel> apiResponse = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).IsAllowCheckInAppointment(token, AppointmentId, LocationId);
                        if (apiResponse.StatusCode == 200)
                        {
                            await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                            return apiResponse;
                        }
                        else
                        {
                            await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                            return null;
                        }
                    }
                    else
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                        return null;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
                    return null;
                }
            }
            catch (Exception ex)
            {
                // On a 401 the flag is set and the loading popup is still popped, keeping the push
                // at the start of the online branch paired.
                if (ex != null && ex is ApiException && (ex as ApiException).StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                    await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                    return null;
                }
                UtilityClasses.Logger.TraceLog("CheckInAppointment  " + ex.Message);
                Console.WriteLine(" Error {0}", ex.Message);
                await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                return null;
            }
        }

        /// <summary>
        /// Same token gating as IsAllowCheckInAppointment, and it also returns the full envelope so
        /// the caller can check which success status came back.
        /// </summary>
        public async Task<APIResponseModel<CheckInAppointmentResponseModel>> CheckInAppointment(CheckInAppointmentRequestModel checkInAppointmentRequestModel)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup(), true);
                    if (await Settings.Instance.RefreshToken())
                    {
                        string token = Preferences.Get("Token", null);
                        APIResponseModel<CheckInAppointmentResponseModel> apiResponse = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).CheckInAppointment(token, checkInAppointmentRequestModel);
                        // 207 Multi-Status is accepted alongside 200 and returned unchanged, so
                        // the caller can tell a mixed result from a plain success by StatusCode.
                        if (apiResponse.StatusCode == 200 || apiResponse.StatusCode == 207)
                        {
                            await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                            return apiResponse;
                        }
                        else
                        {
                            await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                            return null;
                        }
                    }
                    else
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                        return null;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
                    return null;
                }
            }
            catch (Exception ex)
            {
                if (ex != null && ex is ApiException && (ex as ApiException).StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                    await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                    return null;
                }
                UtilityClasses.Logger.TraceLog("CheckInAppointment  " + ex.Message);
                Console.WriteLine(" Error {0}", ex.Message);
                await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                return null;
            }
        }

        /// <summary>
        /// Unlike the two check-in methods, it ignores RefreshToken's result and reads whatever
        /// token is stored before calling. Only Data is returned on 200.
        /// </summary>
        public async Task<WaitingInQueueResponseModel> GetWaitingInQueue(int AppointmentId)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup(), true);
                    await Settings.Instance.RefreshToken();
                    string token = Preferences.Get("Token", null);
                    APIResponseModel<WaitingInQueueResponseModel> apiResponse = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).GetWaitingInQueue(token, AppointmentId);
                    if (apiResponse.StatusCode == 200)
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                        return apiResponse.Data;
                    }
                    else
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                        return null;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
                    return null;
                }
            }
            catch (Exception ex)
            {
                // As in the check-in methods, a 401 sets the flag and closes the loading popup
                // before returning null, without logging.
                if (ex != null && ex is ApiException && (ex as ApiException).StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                    await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                    return null;
                }
                UtilityClasses.Logger.TraceLog("GetWaitingInQueue  " + ex.Message);
                Console.WriteLine(" Error {0}", ex.Message);
                await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                return null;
            }
        }
    }
}
