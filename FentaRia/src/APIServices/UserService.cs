/*
 * Wraps the app's user-account server calls: device registration, account registration and OTP,
 * profile and clinic-consent settings, family members, default practice, notification settings,
 * and token refresh, revoke and logout. Most network methods first check
 * Settings.Instance.IsInternetAvailable and show a NoInternetConnectionPopup when offline.
 * Otherwise they read the bearer token from the Preferences key "Token" and call either a Refit
 * client for IFentaRiaApiInterface built on Settings.BaseUrl or a plain HttpClient. Several
 * methods push a LoadingPopup before the call and pop it before returning, so any change to an
 * exit path must keep pushes and pops paired. Failures come back as null, false or 0 rather than
 * exceptions, and a 401 sets the shared Settings.isAPITokenUnAuthorised flag, which RefreshToken
 * clears on success.
 */
using FentaRia.Helpers;
using FentaRia.Interfaces;
using FentaRia.Models;
using static FentaRia.Models.UserDetails;
using FentaRia.Persistence;
using FentaRia.SQLiteDB;
using FentaRia.UtilityClasses;
using FentaRia.Views.Home;
using FentaRia.Views.PopupPages;
using Newtonsoft.Json;
using Refit;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FentaRia.APIServices
{
    /// <summary>
    /// Holds no per-call state besides its singleton field; all login state lives in
    /// Xamarin.Essentials Preferences, so any instance sees the same token and user data.
    /// </summary>
    public class UserService
    {
        /// <summary>
        /// Backing field for Instance; it stays null until the first access.
        /// </summary>
        private static UserService _userService;

        /// <summary>
        /// Creates the instance lazily on first read and returns that same object on every later
        /// read.
        /// </summary>
        public static UserService Instance
        {
            get
            {
                if (_userService == null)
                {
                    _userService = new UserService();
                }
                return _userService;
            }
        }

        /// <summary>
        /// Is the user logged in.
        /// </summary>
        /// <returns>True or False.</returns>
        public bool IsUserLoggedIn()
        {
            // Only the presence of a non-empty token is tested, not its expiry. Logout writes an
            // empty string to "Token", so this returns false after logout even though the key
            // still exists.
            var token = Preferences.Get("Token", string.Empty);

            return !string.IsNullOrEmpty(token);
        }

        /// <summary>
        /// Get user.
        /// </summary>
        /// <returns>User model.</returns>
        public UserModel GetUser()
        {
            // Logout stores an empty string under "UserString" instead of removing it. The key can
            // therefore exist with no user, which is why the empty check below is needed as well
            // as ContainsKey.
            var isuserdetailsexists = Preferences.ContainsKey("UserString");
            if (isuserdetailsexists)
            {
                var usermodel = Preferences.Get("UserString", string.Empty);
                if (string.IsNullOrEmpty(usermodel))
                    return null;

                // This call sits outside any try block, so malformed JSON stored under
                // "UserString" throws straight to the caller.
                return JsonConvert.DeserializeObject<UserModel>(usermodel);
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Post Users DeviceInfo And Get BeconId
        /// </summary>
        /// <returns>FirstConnectResponse model.</returns>
        public async Task<FirstConnectResponseModel> PostUsersDeviceInfoAndGetBeconId()
        {
            try
            {
                // This call sends no token, so it can run before the user has logged in.
                if (Settings.Instance.IsInternetAvailable())
                {
                    // Get Devce Info.
                    var appVersion = DependencyService.Get<IAppVersion>().GetVersionNumber();

                    // The request is filled from Xamarin.Essentials DeviceInfo. Enum values such
                    // as Platform, DeviceType and Idiom are sent as their ToString names, and the
                    // app version comes from the platform IAppVersion service.
                    var firstConnectRequest = new FirstConnectRequestModel();
                    firstConnectRequest.platform = DeviceInfo.Platform.ToString();
                    firstConnectRequest.operatingSystemVersion = DeviceInfo.VersionString;
                    firstConnectRequest.model = DeviceInfo.Model;
                    firstConnectRequest.manufacturer = DeviceInfo.Manufacturer;
                    firstConnectRequest.deviceType = DeviceInfo.DeviceType.ToString();
                    firstConnectRequest.idiom = DeviceInfo.Idiom.ToString();
                    firstConnectRequest.fentaRiaAppVersion = appVersion;

                    // A new Refit client is built on every call, with default serializer settings,
                    // unlike RegisterUser and UpdateUserProfileDetails.
                    var fentaRiaRestService = RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl);

                    APIResponseModel<FirstConnectResponseModel> result = await fentaRiaRestService.PostUsersDeviceInfoAndGetBeconId(firstConnectRequest);
                    // StatusCode is read from the deserialized response body. An HTTP error status
                    // makes Refit throw an ApiException, which ends in the catch below, so only a
                    // body carrying 200 yields data.
                    if (result.StatusCode == 200)
                    {
                        return result.Data;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return null;
                }
            }
            catch (Exception e)
            {
                // No popup was pushed on this path, so the catch only logs and returns null.
                Logger.TraceLog("Post Users DeviceInfo And Get BeconId " + e.Message);
                Console.WriteLine("Error-----------Post Users DeviceInfo And GetBeconId");
                Console.WriteLine(" Error {0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Fetches the settings-page location list with the stored token. Unlike the family-member
        /// and profile methods, it does not refresh the token first.
        /// </summary>
        public async Task<SettingsPageListLocation> GetUserSettingsLocationList()
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    // To show loading pop up page while calling the api.
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());
                    // The token is passed to the Refit method as an argument; a missing key gives
                    // null here.
                    var token = Preferences.Get("Token", null);

                    var fentaRiaRestService = RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl);

                    APIResponseModel<SettingsPageListLocation> result = await fentaRiaRestService.GetUserSettingsLocationList(token);

                    // A body status other than 200 still closes the loading popup and returns
                    // null, with no message shown.
                    if (result.StatusCode == 200)
                    {

                        // Dismiss Loading pop up.
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        var responseObject = JsonConvert.SerializeObject(result.Data);

                        return result.Data;
                    }
                    else
                    {
                        // Dismiss Loading pop up.
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        return null;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return null;
                }
            }
            catch (Exception e)
            {
                // On a 401, ValidateUser decides the outcome. It closes the loading popup itself,
                // so if it returns true, null is returned straight away.
                if (e != null && e is Refit.ApiException && (e as Refit.ApiException).StatusCode == HttpStatusCode.Unauthorized)
                {
                    var isValidUser = await Settings.Instance.ValidateUser();
                    if (isValidUser)
                    {
                        return null;
                    }
                }
                Logger.TraceLog("UserService GetUserFromToken " + e.Message);
                Console.WriteLine("Error-----------UserService GetUserFromToken");
                Console.WriteLine(" Error {0}", e.Message);
                // Reached for any non-401 failure, or when ValidateUser returns false. The loading
                // popup is popped here.
                await Application.Current.MainPage.Navigation.PopPopupAsync();
                return null;
            }
        }

        /// <summary>
        /// Same flow as GetUserSettingsLocationList, with locationId passed through to select one
        /// location's consent details.
        /// </summary>
        public async Task<ClinicConsentModel> GetUserSettingsLocationDetails(int locationId)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    // To show loading pop up page while calling the api.
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());
                    var token = Preferences.Get("Token", null);

                    var fentaRiaRestService = RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl);

                    APIResponseModel<ClinicConsentModel> result = await fentaRiaRestService.GetUserSettingsLocationDetails(token, locationId);

                    // Only a body StatusCode of 200 returns data; every other value closes the
                    // popup and yields null.
                    if (result.StatusCode == 200)
                    {

                        // Dismiss Loading pop up.
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        var responseObject = JsonConvert.SerializeObject(result.Data);

                        return result.Data;
                    }
                    else
                    {
                        // Dismiss Loading pop up.
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        return null;
                    }

                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return null;
                }
            }
            catch (Exception e)
            {
                // On a 401, ValidateUser closes the loading popup itself, and a true result from
                // it returns null.
                if (e != null && e is Refit.ApiException && (e as Refit.ApiException).StatusCode == HttpStatusCode.Unauthorized)
                {
                    var isValidUser = await Settings.Instance.ValidateUser();
                    if (isValidUser)
                    {
                        return null;
                    }
                }
                Logger.TraceLog("UserService GetUserFromToken " + e.Message);
                Console.WriteLine("Error-----------UserService GetUserFromToken");
                Console.WriteLine(" Error {0}", e.Message);
                // Reached for any non-401 failure, or a false result from ValidateUser; the
                // loading popup is dismissed here.
                await Application.Current.MainPage.Navigation.PopPopupAsync();
                return null;
            }
        }

        /// <summary>
        /// Sends the updated consent model with the stored token, with the same loading-popup and
        /// 401 handling as the two read methods above it.
        /// </summary>
        public async Task<ClanicData> SaveUserSettingsLocationDetails(UpdateClinicConsentModel clinicConsentModel)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    // To show loading pop up page while calling the api.
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());
                    var token = Preferences.Get("Token", null);

                    var fentaRiaRestService = RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl);

                    APIResponseModel<ClanicData> result = await fentaRiaRestService.SaveUserSettingsLocationDetails(token, clinicConsentModel);

                    // The saved record is returned only for a body status of 200; other values
                    // return null without a message.
                    if (result.StatusCode == 200)
                    {

                        // Dismiss Loading pop up.
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        var responseObject = JsonConvert.SerializeObject(result.Data);

                        return result.Data;
                    }
                    else
                    {
                        // Dismiss Loading pop up.
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        return null;
                    }

                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return null;
                }
            }
            catch (Exception e)
            {
                // On a 401, ValidateUser closes the loading popup itself, and a true result from
                // it returns null.
                if (e != null && e is Refit.ApiException && (e as Refit.ApiException).StatusCode == HttpStatusCode.Unauthorized)
                {
                    var isValidUser = await Settings.Instance.ValidateUser();
                    if (isValidUser)
                    {
                        return null;
                    }
                }
                Logger.TraceLog("UserService GetUserFromToken " + e.Message);
                Console.WriteLine("Error-----------UserService GetUserFromToken");
                Console.WriteLine(" Error {0}", e.Message);
                // Reached for any non-401 failure, or a false result from ValidateUser; the
                // loading popup is dismissed here.
                await Application.Current.MainPage.Navigation.PopPopupAsync();
                return null;
            }
        }

        /// <summary>
        /// Reads the profile with a plain HttpClient GET to BaseUrl + "/User" and returns the Data
        /// part of the parsed Root. No loading popup is shown.
        /// </summary>
        public async Task<Models.UserDetails.Data> GetUserProfileDetails()
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    var client = new HttpClient();
                    var uri = new Uri(Settings.BaseUrl + "/User");

                    HttpResponseMessage response = null;

                    // The refresh result is not checked. The request then goes out with whatever
                    // token is stored after the refresh attempt.
                    await Settings.Instance.RefreshToken();
                    var token = Preferences.Get("Token", null);
                    // The header value is the stored token minus its first six characters. A null
                    // token, or one shorter than six characters, throws here and the catch returns
                    // null.
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token.Substring(6, token.Length - 6));

                    response = await client.GetAsync(uri);
                    Root user = null;
                    // HttpClient does not throw on an error status, so a failed response just
                    // leaves user as null and the method returns null.
                    if (response.IsSuccessStatusCode)
                    {
                        Console.WriteLine("Get User Profile Details.");
                        var content = await response.Content.ReadAsStringAsync();
                        user = JsonConvert.DeserializeObject<Root>(content);

                    }
                    if (user == null)
                    {
                        return null;
                    }
                    return user.Data;
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return null;
                }
            }
            catch (Exception e)
            {
                if (e != null && e is Refit.ApiException && (e as Refit.ApiException).StatusCode == HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                    return null;
                }
                Logger.TraceLog("User GetUserProfileDetails  " + e.Message);
                Console.WriteLine("Error----------- GetUserProfileDetails");
                Console.WriteLine(" Error {0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Registers a new account. It returns true only when the body reports 201; 409 shows an
        /// "Email already registered" alert, and any other result shows a generic error popup.
        /// </summary>
        public async Task<bool> RegisterUser(RegisterUserRequestModel registerUserModel)
        {
            // Declared outside the try so it stays in scope for the whole method.
            APIResponseModel<Models.Data> responseModel = null;
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());

                    var requestObject = JsonConvert.SerializeObject(registerUserModel);


                    // This static page flag is set before the request is sent, so it stays set
                    // even when registration fails.
                    MainPage.isRefreshRequired = true;

                    // NullValueHandling.Ignore leaves null properties of the request out of the
                    // JSON body instead of sending them as null.
                    var refitsettings = new RefitSettings
                    {
                        ContentSerializer = new NewtonsoftJsonContentSerializer(new JsonSerializerSettings
                        {
                            NullValueHandling = NullValueHandling.Ignore,
                        })
                    };
                    var fentaRiaRestService = RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl, refitsettings);

                    // The literal string "token" is passed as the token argument, not a stored
                    // token, because no login has taken place at this point.
                    responseModel = await fentaRiaRestService.RegisterUser("token", registerUserModel);
                    if (responseModel == null)
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        return false;
                    }
                    else if (responseModel.StatusCode == 201)
                    {
                        Console.WriteLine("User Registered.");
                        await Application.Current.MainPage.Navigation.PopPopupAsync();


                        return true;

                    }

                    else if (responseModel.StatusCode == 409)
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        await Application.Current.MainPage.DisplayAlert("Email already registered", "", "ok");
                        return false;
                    }
                    else
                    {
                        // Any other body status closes the loading popup and shows an
                        // ErrorAlertPopup with an empty message.
                        await Application.Current.MainPage.Navigation.PopPopupAsync();

                        await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));
                        return false;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return false;
                }
            }
            catch (Refit.ApiException e)
            {
                APIResponseModel<string> resultError = null;
                // On a 401, the shared flag is set and the loading popup is dismissed, but no
                // message is shown.
                if (e.StatusCode == HttpStatusCode.Unauthorized)
                {
                    // The popup stack is checked before popping, so a failure that happens with no
                    // popup open does not pop an unrelated page.
                    if (PopupNavigation.Instance.PopupStack.Count > 0)
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                    }
                    Settings.isAPITokenUnAuthorised = true;
                    return false;
                }
                // e.Content holds the raw error response body. When it is present, it is parsed to
                // pick up the server's Message for the alert.
                if (!string.IsNullOrEmpty(e.Content))
                {
                    resultError = JsonConvert.DeserializeObject<APIResponseModel<string>>(e.Content);
                }

                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await Application.Current.MainPage.Navigation.PopPopupAsync();
                }
                // Shows the server's message when one was parsed and non-empty, otherwise the
                // exception's own message.
                await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup((resultError != null && !string.IsNullOrEmpty(resultError.Message)) ? resultError.Message : e.Message));

                Logger.TraceLog("UserService RegisterUser " + e.Message);
                Console.WriteLine("Error-----------");
                Console.WriteLine(" Error {0}", e.Message);
                return false;
            }
            catch (Exception e)
            {
                // Non-Refit failures, such as network errors, close any open popup and return
                // false without showing an alert.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await Application.Current.MainPage.Navigation.PopPopupAsync();
                }
                Logger.TraceLog("UserService RegisterUser " + e.Message);
                Console.WriteLine("Error-----------");
                Console.WriteLine(" Error {0}", e.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends a GET to a fixed authorization endpoint whose query carries Constants.ClientId and
        /// OtpGuid as the login hint. It returns true as soon as any response arrives, whatever its
        /// HTTP status.
        /// </summary>
        public async Task<bool> RegisterUserLogin(string OtpGuid)
        {
            try
            {

                if (Settings.Instance.IsInternetAvailable())
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());
                    var authorizeUrl = "https://identity.uat.example/oxauth/.well-known/openid-configuration?response_type=code&state=&client_id=" + Constants.ClientId + "&scope=profile%20offline_access%20email&redirect_uri=https%3A%2F%2Flocalhost%3A4200%2Flogin&login_hint=" + OtpGuid;
                    var client = new HttpClient();
                    // HttpClient does not throw on an error status, so only transport failures
                    // reach the catch and give false.
                    var response = await client.GetAsync(authorizeUrl);

                    var content = await response.Content.ReadAsStringAsync();
                    await Application.Current.MainPage.Navigation.PopPopupAsync();
                    return true;
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    // In the offline branch, the no-internet popup is pushed and then popped again
                    // before false is returned.
                    await Application.Current.MainPage.Navigation.PopPopupAsync();
                    return false;
                }
            }
            catch (Exception e)
            {
                // The catch pops one popup, which closes the LoadingPopup pushed above when the
                // failure happened after it.
                await Application.Current.MainPage.Navigation.PopPopupAsync();
                Logger.TraceLog("UserService RegisterUserLogin " + e.Message);
                Console.WriteLine("Error-----------");
                Console.WriteLine(" Error {0}", e.Message);
                return false;
            }
        }

        /// <summary>
        /// Updates the profile once a token refresh succeeds. It returns the server's Data on any
        /// non-null response, and null with an error popup on the other paths.
        /// </summary>
        public async Task<UpdateUserResponseModel> UpdateUserProfileDetails(UpdateUserRequestModel userDetails)
        {
            // Declared outside the try so the ApiException catch can reuse it to hold the parsed
            // error body.
            APIResponseModel<UpdateUserResponseModel> result = null;
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    // The update only goes ahead when Settings.Instance.RefreshToken reports
                    // success. Otherwise an empty-message error popup is shown and null is
                    // returned.
                    var isTokenrefreshed = await Settings.Instance.RefreshToken();
                    if (isTokenrefreshed)
                    {

                        var token = Preferences.Get("Token", null);

                        // Null fields in userDetails are left out of the JSON, so properties not
                        // set on the request are not sent.
                        var refitsettings = new RefitSettings
                        {
                            ContentSerializer = new NewtonsoftJsonContentSerializer(new JsonSerializerSettings
                            {
                                NullValueHandling = NullValueHandling.Ignore,
                            })
                        };

                        var fentaRiaRestService = RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl, refitsettings);
                        result = await fentaRiaRestService.UpdateUser(token, userDetails);
                        // Data is returned without checking the body's StatusCode; only a null
                        // response counts as failure here.
                        if (result != null)
                        {
                            return result.Data;
                        }
                        else
                        {
                            await Application.Current.MainPage.Navigation.PopPopupAsync();
                            await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));
                            return null;
                        }
                    }
                    else
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));
                        return null;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PopPopupAsync();
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return null;
                }
            }
            catch (Refit.ApiException e)
            {
                // A 401 sets the shared flag and returns null at once, before any popup is popped
                // or shown.
                if (e.StatusCode == HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                    return null;
                }
                await Application.Current.MainPage.Navigation.PopPopupAsync();
                Logger.TraceLog("User GetUserProfileDetails  " + e.Message);
                Console.WriteLine("Error----------- GetUserProfileDetails");
                Console.WriteLine(" Error {0}", e.Message);
                // Parses the server's error body so that its Message, when present and non-empty,
                // is shown in place of the exception text.
                if (!string.IsNullOrEmpty(e.Content))
                {
                    result = JsonConvert.DeserializeObject<APIResponseModel<UpdateUserResponseModel>>(e.Content);
                }
                await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup((result != null && !string.IsNullOrEmpty(result.Message)) ? result.Message : e.Message));
                return null;
            }
            catch (Exception e)
            {
                if (e != null && e is Refit.ApiException)
                {
                    if ((e as Refit.ApiException).StatusCode == HttpStatusCode.Conflict)
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup("Email already registered"));
                        return null;
                    }
                    else if ((e as Refit.ApiException).StatusCode == HttpStatusCode.BadRequest)
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup("Sorry, something went wrong, please enter different details and try again"));
                        return null;
                    }
                    else if ((e as Refit.ApiException).StatusCode == HttpStatusCode.Unauthorized)
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        Settings.isAPITokenUnAuthorised = true;
                        return null;
                    }
                }
                // Failures that are not Refit exceptions pop once and show an empty-message error
                // popup before returning null.
                await Application.Current.MainPage.Navigation.PopPopupAsync();
                await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(""));
                Logger.TraceLog("User GetUserProfileDetails  " + e.Message);
                Console.WriteLine("Error----------- GetUserProfileDetails");
                Console.WriteLine(" Error {0}", e.Message);
                return null;
            }

        }

        /// <summary>
        /// Asks the server to send an OTP to phoneNumber. No token is sent, and the OTP data comes
        /// back only when the body status is 200.
        /// </summary>
        public async Task<OTPDataResponse> GenerateOTP(string phoneNumber)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());

                    // The phone number is sent as given in the mobile field; no formatting or
                    // validation is done here.
                    var dataString = new GenerateOTPRequestModel { mobile = phoneNumber };
                    var fentaRiaRestService = RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl);

                    APIResponseModel<OTPDataResponse> result = await fentaRiaRestService.GenerateOTP(dataString);

                    // Any other body status closes the loading popup and returns null, with no
                    // message shown.
                    if (result.StatusCode == 200)
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync();

                        return result.Data;
                    }

                    else
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        return null;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return null;
                }
            }
            catch (Exception e)
            {
                Logger.TraceLog("UserService OTP send " + e.Message);
                Console.WriteLine("Error-----------UserService OTP send");
                Console.WriteLine(" Error {0}", e.Message);
                // Every failure path pops once to close the LoadingPopup pushed above.
                await Application.Current.MainPage.Navigation.PopPopupAsync();
                return null;
            }
        }

        /// <summary>
        /// Posts the OTP confirmation with a plain HttpClient and no Authorization header. It
        /// returns true for any 2xx response and false otherwise.
        /// </summary>
        public async Task<bool> ConfirmOTP(ConfirmOTPRequest confirmOTPRequest)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());

                    var client = new HttpClient();
                    var uri = new Uri(Settings.BaseUrl + "/Otp/ConfirmOTP");
                    // The request model is serialized with Newtonsoft defaults and sent as UTF-8
                    // application/json.
                    var content = new StringContent(JsonConvert.SerializeObject(confirmOTPRequest), System.Text.Encoding.UTF8, "application/json");
                    var response = await client.PostAsync(uri, content);
                    // HttpClient does not throw on an error status, so a rejected OTP arrives here
                    // as a non-success code and returns false.
                    if (response.IsSuccessStatusCode)
                    {
                        Console.WriteLine("OTP Confirmed.");
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        return true;
                    }
                    else
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        return false;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return false;
                }
            }
            catch (Exception e)
            {
                Logger.TraceLog("UserService Confirmed " + e.Message);
                Console.WriteLine("Error-----------UserService Confirmed");
                Console.WriteLine(" Error {0}", e.Message);
                await Application.Current.MainPage.Navigation.PopPopupAsync();
                return false;
            }
        }

        /// <summary>
        /// Loads the family members without a loading popup. It returns null when offline, when the
        /// token refresh fails, or on any error.
        /// </summary>
        public async Task<List<FamilyMemberModel>> GetFamilyMembersList()
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    // A failed refresh returns null silently; the caller cannot tell it apart from
                    // an empty or failed fetch.
                    var isrefreshtoken = await Settings.Instance.RefreshToken();

                    if (isrefreshtoken)
                    {
                        var token = Preferences.Get("Token", null);

                        var fentaRiaRestService = RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl);

                        APIResponseModel<List<FamilyMemberModel>> result = await fentaRiaRestService.GetFamilyMembers(token);

                        // Data is returned without checking the body's StatusCode; only a null
                        // response counts as failure.
                        if (result != null)
                        {
                            Console.WriteLine("Get Family members.");
                            return result.Data;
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
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return null;
                }
            }
            catch (Exception e)
            {
                if (e != null && e is Refit.ApiException && (e as Refit.ApiException).StatusCode == HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                    return null;
                }
                Logger.TraceLog("UserService GetFamilyMembersList " + e.Message);
                Console.WriteLine("Error-----------UserService GetFamilyMembersList");
                Console.WriteLine(" Error {0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the new member's id, and 0 on every failure path, so callers must treat 0 as
        /// "not added".
        /// </summary>
        public async Task<int> AddFamilyMember(FamilyMemberRequestModel familyMemberRequestModel)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());
                    var isrefreshtoken = await Settings.Instance.RefreshToken();

                    if (isrefreshtoken)
                    {
                        var token = Preferences.Get("Token", null);

                        var fentaRiaRestService = RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl);

                        APIResponseModel<FamilyMemberAddResponseModel> result = await fentaRiaRestService.AddFamilyMember(token, familyMemberRequestModel);

                        // If result.Data is null, the property read below throws. The catch then
                        // pops the loading popup and returns 0.
                        if (result != null)
                        {
                            await Application.Current.MainPage.Navigation.PopPopupAsync();
                            return result.Data.familyMemberId;
                        }

                    }

                    // Reached when the token refresh fails or the response is null; it closes the
                    // loading popup and returns 0.
                    await Application.Current.MainPage.Navigation.PopPopupAsync();
                    return 0;

                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return 0;
                }
            }
            catch (Exception e)
            {
                if (e != null && e is Refit.ApiException && (e as Refit.ApiException).StatusCode == HttpStatusCode.Unauthorized)
                {
                    // On a 401, the loading popup pushed above is dismissed.
                    await Application.Current.MainPage.Navigation.PopPopupAsync();
                    Settings.isAPITokenUnAuthorised = true;
                    return 0;
                }
                Logger.TraceLog("UserService Add Family member " + e.Message);
                Console.WriteLine("Error-----------UserService Add Family member");
                Console.WriteLine(" Error {0}", e.Message);
                await Application.Current.MainPage.Navigation.PopPopupAsync();
                return 0;
            }
        }

        /// <summary>
        /// Sends a DELETE to BaseUrl + "/user/related/" + familyMemberId with a plain HttpClient.
        /// It returns true only for a 2xx response.
        /// </summary>
        public async Task<bool> DeleteFamilyMember(int familyMemberId)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());

                    var client = new HttpClient();
                    var uri = new Uri(Settings.BaseUrl + "/user/related/" + familyMemberId);

                    HttpResponseMessage response = null;
                    var isrefreshtoken = await Settings.Instance.RefreshToken();

                    // The token is read after the refresh completes.
                    var token = Preferences.Get("Token", null);
                    // Uses the stored token minus its first six characters. A null or too-short
                    // token throws, and the catch pops the popup and returns false.
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token.Substring(6, token.Length - 6));

                    response = await client.DeleteAsync(uri);

                    // HttpClient does not throw on a 401, so the status is checked here, before
                    // the general success test. The loading popup is dismissed before returning.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        Settings.isAPITokenUnAuthorised = true;
                        return false;
                    }
                    if (response.IsSuccessStatusCode)
                    {
                        Console.WriteLine("Family member Deleted .");

                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        return true;
                    }
                    else
                    {
                        // Any other non-success status closes the loading popup and returns false
                        // without a message.
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        return false;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return false;
                }
            }
            catch (Exception e)
            {
                if (e != null && e is Refit.ApiException && (e as Refit.ApiException).StatusCode == HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                    return false;
                }
                Logger.TraceLog("UserService DeleteFamilyMember " + e.Message);
                Console.WriteLine("Error-----------UserService DeleteFamilyMember");
                Console.WriteLine(" Error {0}", e.Message);
                await Application.Current.MainPage.Navigation.PopPopupAsync();
                return false;

            }
        }

        /// <summary>
        /// Fetches the user's default practice behind a loading popup. UpdateUserDefaultPractice
        /// also calls it, so a successful update shows this popup too.
        /// </summary>
        public async Task<LocationData> GetUserDefaultPractice()
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());

                    // The refresh result is ignored, and the request goes out with the token
                    // stored afterwards.
                    await Settings.Instance.RefreshToken();
                    var token = Preferences.Get("Token", null);

                    var fentaRiaRestService = RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl);

                    APIResponseModel<LocationData> result = await fentaRiaRestService.GetUserDefaultPractice(token);

                    // Requires both a non-null response and a body status of 200. Anything else
                    // closes the loading popup and shows an empty-message error popup.
                    if (result != null && result.StatusCode == 200)
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        return result.Data;
                    }
                    else
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));
                        return null;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return null;
                }
            }
            catch (Exception e)
            {
                if (e != null && e is Refit.ApiException && (e as Refit.ApiException).StatusCode == HttpStatusCode.Unauthorized)
                {
                    await Application.Current.MainPage.Navigation.PopPopupAsync();
                    Settings.isAPITokenUnAuthorised = true;
                    return null;
                }
                Logger.TraceLog("UserService GetUserDefaultPractice " + e.Message);
                Console.WriteLine("Error-----------UserService GetUserDefaultPractice");
                Console.WriteLine(" Error {0}", e.Message);
                await Application.Current.MainPage.Navigation.PopPopupAsync();
                return null;
            }
        }

        /// <summary>
        /// Saves a new default practice, then reads it back to cache its name and id. It returns
        /// true whenever the save itself reports 200.
        /// </summary>
        public async Task<bool> UpdateUserDefaultPractice(UpdateDefaultPracticeRequestModel updateDefaultPractice)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    // Set before the request is sent, so this static page flag stays set even if
                    // the update fails.
                    MainPage.isRefreshRequired = true;

                    // The refresh result is ignored; the update uses the token stored afterwards.
                    await Settings.Instance.RefreshToken();
                    var token = Preferences.Get("Token", null);

                    var fentaRiaRestService = RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl);

                    APIResponseModel<string> result = await fentaRiaRestService.UpdateUserDefaultPractice(token, updateDefaultPractice);

                    if (result != null && result.StatusCode == 200)
                    {
                        // The read-back shows its own loading and error popups. If it returns
                        // null, the cached name and id keep their old values, but true is still
                        // returned.
                        var defaultPracticeData = await GetUserDefaultPractice();
                        if (defaultPracticeData != null)
                        {
                            Preferences.Set("DefaultPracticeName", defaultPracticeData?.name);
                            // The id is stored as a string, so a locationID of 42 is saved as
                            // "42". Logout clears both keys to empty strings.
                            Preferences.Set("DefaultPracticeId", defaultPracticeData?.locationID.ToString());
                        }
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
            catch (Exception e)
            {
                if (e != null && e is Refit.ApiException && (e as Refit.ApiException).StatusCode == HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                    return false;
                }
                Logger.TraceLog("UserService Update User Default practice " + e.Message);
                Console.WriteLine(" Error {0}", e.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads the email and notification settings behind a loading popup once a token refresh
        /// succeeds.
        /// </summary>
        public async Task<EmailAndNotificationSettingsModel> GetEmailAndNotificationSetting()
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());
                    if (await Settings.Instance.RefreshToken())
                    {

                        var token = Preferences.Get("Token", null);

                        var fentaRiaRestService = RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl);

                        APIResponseModel<EmailAndNotificationSettingsModel> result = await fentaRiaRestService.GetEmailAndNotificationSetting(token);

                        // Needs a non-null response with a body status of 200. Otherwise the popup
                        // is closed and an empty-message error popup is shown.
                        if (result != null && result.StatusCode == 200)
                        {
                            await Application.Current.MainPage.Navigation.PopPopupAsync();
                            return result.Data;
                        }
                        else
                        {
                            await Application.Current.MainPage.Navigation.PopPopupAsync();
                            await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));
                            return null;
                        }
                    }

                    else
                    {
                        // A failed refresh closes the loading popup and returns null without a
                        // message.
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        return null;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return null;
                }

            }
            catch (Exception e)
            {
                // Unlike most methods, a 401 does not return early: after the flag is set, the
                // error is still logged and the popup is popped.
                if (e != null && e is Refit.ApiException && (e as Refit.ApiException).StatusCode == HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                }
                Logger.TraceLog("UserService GetEmailAndNotificationSetting " + e.Message);
                Console.WriteLine(" Error {0}", e.Message);
                await Application.Current.MainPage.Navigation.PopPopupAsync();
                return null;
            }
        }

        /// <summary>
        /// Saves the email and notification settings without a loading popup. It returns the
        /// server's copy on a body status of 200, and null otherwise.
        /// </summary>
        public async Task<EmailAndNotificationSettingsModel> UpdateEmailAndNotificationSettings(EmailAndNotificationSettingsModel emailAndNotificationSettingsModel)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    if (await Settings.Instance.RefreshToken())
                    {
                        var token = Preferences.Get("Token", null);

                        var fentaRiaRestService = RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl);
                        APIResponseModel<EmailAndNotificationSettingsModel> result = await fentaRiaRestService.UpdateEmailAndNotificationSettings(token, emailAndNotificationSettingsModel);
                        if (result != null && result.StatusCode == 200)
                        {
                            return result.Data;
                        }
                        else
                        {
                            // No loading popup is open here, so only an error popup is pushed,
                            // without a pop first.
                            await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));
                            return null;
                        }
                    }

                    // Reached when the token refresh fails; it returns null without any message.
                    return null;

                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return null;
                }

            }
            catch (Exception e)
            {
                // A 401 sets the shared flag, and the error is still logged and null returned.
                if (e != null && e is Refit.ApiException && (e as Refit.ApiException).StatusCode == HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                }
                Logger.TraceLog("UserService GetEmailAndNotificationSetting " + e.Message);
                Console.WriteLine(" Error {0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs an OAuth refresh_token grant as a form-encoded POST to Settings.RefreshTokenUrl and
        /// returns the parsed response. It does not write the new tokens to Preferences; the caller
        /// must store them.
        /// </summary>
        public async Task<RefreshTockenResponseModel> RefreshToken()
        {
            try
            {
                // Reads the refresh token saved at login. After Logout this is an empty string.
                var refreshtoken = Preferences.Get("refresh_token", null);
                var clientId = Constants.ClientId;

                Uri uri = new Uri(Settings.RefreshTokenUrl);

                var dict = new Dictionary<string, string>();
                dict.Add("grant_type", "refresh_token");
                dict.Add("refresh_token", refreshtoken);
                dict.Add("client_id", clientId);

                var client = new HttpClient();

                var req = new HttpRequestMessage(HttpMethod.Post, uri) { Content = new FormUrlEncodedContent(dict) };
                var response = await client.SendAsync(req);

                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine("Token Refreshed.");
                    // A successful refresh clears the shared 401 flag that the other methods set.
                    Settings.isAPITokenUnAuthorised = false;
                    return JsonConvert.DeserializeObject<RefreshTockenResponseModel>(await response.Content.ReadAsStringAsync());
                }
                else
                {
                    // Any error status returns null without setting the 401 flag, because
                    // HttpClient does not throw here.
                    return null;
                }
            }
            catch (Exception e)
            {
                if (e != null && e is Refit.ApiException && (e as Refit.ApiException).StatusCode == HttpStatusCode.Unauthorized)
                {
                    Settings.isAPITokenUnAuthorised = true;
                }
                Logger.TraceLog("UserService Refresh token " + e.Message);
                Console.WriteLine("Error-----------");
                Console.WriteLine(" Error {0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Revokes the stored refresh token with a form-encoded POST to Settings.RevokeTokenUrl,
        /// using the current bearer token as authorization. It returns the parsed body on success
        /// and null otherwise.
        /// </summary>
        public async Task<RefreshTockenResponseModel> RevokeToken()
        {
            try
            {
                // Logout clears "refresh_token", so revocation has to run before Logout for a real
                // token to be sent.
                var refreshtoken = Preferences.Get("refresh_token", null);

                Uri uri = new Uri(Settings.RevokeTokenUrl);

                var dict = new Dictionary<string, string>();
                dict.Add("token", refreshtoken);
                dict.Add("token_type_hint", "refresh_token");

                var client = new HttpClient();

                // The refresh result is ignored, and the header below uses whatever token is
                // stored afterwards.
                await Settings.Instance.RefreshToken();
                var token = Preferences.Get("Token", null);
                // The header value is the stored token minus its first six characters. A null or
                // too-short token throws, and the catch returns null.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token.Substring(6, token.Length - 6));

                var req = new HttpRequestMessage(HttpMethod.Post, uri) { Content = new FormUrlEncodedContent(dict) };
                var response = await client.SendAsync(req);

                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine("Token Revoke.");
                    // The revoke response body is parsed into the same model as a refresh
                    // response.
                    return JsonConvert.DeserializeObject<RefreshTockenResponseModel>(await response.Content.ReadAsStringAsync());

                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                Logger.TraceLog("UserService Revoke token " + e.Message);
                Console.WriteLine("Error-----------");
                Console.WriteLine(" Error {0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Perform Logout and Clear all the Preferences.
        /// </summary>
        /// <returns>bool</returns>
        public async Task<bool> Logout()
        {
            // Clears local login state only. It sends no server request, so tokens are revoked
            // only if RevokeToken is called first.
            try
            {
                // Each key is set to an empty string (or false) rather than removed.
                // IsUserLoggedIn and GetUser treat an empty value as logged out.
                Preferences.Set("UserString", string.Empty);
                Preferences.Set("Token", string.Empty);
                Preferences.Set("refresh_token", string.Empty);
                Preferences.Set("IdToken", string.Empty);
                Preferences.Set("expiryDateTime", string.Empty);
                Preferences.Set("IsFCMTokenPost", false);
                Preferences.Set("LoginTime", string.Empty);
                Preferences.Set("DefaultPracticeName", string.Empty);
                Preferences.Set("DefaultPracticeId", string.Empty);
                // Also clears the static mobile number held on SettingsImplementation, so
                // in-memory state matches the cleared Preferences.
                SettingsImplementation.LoggedInUserMobileNumber = string.Empty;

                // Deletes the locally stored UserNotification records, so the next user does not
                // see this user's notifications.
                LocalDBManager<UserNotification>.Instance.DeleteCollection();
                return true;
            }
            catch (Exception e)
            {
                Logger.TraceLog("UserService Revoke token " + e.Message);
                Console.WriteLine("Error-----------");
                Console.WriteLine(" Error {0}", e.Message);
                // On failure, pops one popup before returning false.
                await Application.Current.MainPage.Navigation.PopPopupAsync();
                return false;
            }
        }
    }
}
