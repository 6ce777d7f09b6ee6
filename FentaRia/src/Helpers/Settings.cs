/*
 * Manages the app's login session, keeping the access token, refresh token, id token, expiry and
 * login time in Xamarin.Essentials Preferences and choosing the UAT or production identity and API
 * hosts from a stored flag. UserLogin runs the platform login provider, stores the returned tokens
 * and then loads the user profile and default practice into Preferences. RefreshToken and
 * TryRefreshToken read the stored login time and expiry, call the user service's refresh when the
 * token is due, and write the new tokens back. ValidateUser and ValidateUserWhenUnAuthorised log
 * out and then call UserLogin again. The static isAPITokenUnAuthorised flag records whether the
 * last refresh or login left the app without a valid token.
 */
using Acr.UserDialogs;
using FentaRia.APIServices;
using FentaRia.Interfaces;
using FentaRia.Models;
using static FentaRia.Models.UserDetails;
using FentaRia.Persistence;
using FentaRia.SQLiteDB;
using FentaRia.UtilityClasses;
using FentaRia.Views.PopupPages;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FentaRia.Helpers
{
    /// <summary>
    /// Static members hold the endpoints and the session flag, while instance members carry the
    /// login and refresh logic and are reached through the lazily created Instance.
    /// </summary>
    public class Settings
    {
        private static Settings _setting;
        /// <summary>
        /// Set to true when RefreshToken fails or throws, and back to false after a successful
        /// refresh in RefreshToken or a completed UserLogin.
        /// </summary>
        public static bool isAPITokenUnAuthorised = false;

        public static string UATBaseURI = "https://identity.uat.example";

        public static string UATBaseUrl = "https://api.uat.example/api/v1";

        public static string ProdBaseURI = "https://identity.example";

        public static string ProdBaseUrl = "https://api.example/api/v1";

        /// <summary>
        /// Stored as the string form of a bool, so the setter writes "True" or "False" and the
        /// getter compares against true.ToString(). A missing or empty value reads as false, which
        /// selects the UAT hosts.
        /// </summary>
        public static bool ProdEnabled
        {
            get
            {
                var prodenabled = Preferences.Get("ProdEnabled", string.Empty);
                if (!string.IsNullOrEmpty(prodenabled))
                    return prodenabled.Equals(true.ToString());
                else
                    return false;
            }
            set => Preferences.Set("ProdEnabled", value.ToString());
        }

        /// <summary>
        /// Identity host: UAT unless ProdEnabled is true.
        /// </summary>
        public static string BaseURI
        {
            get
            {
                if (ProdEnabled == false)
                    return UATBaseURI;
                else
                    return ProdBaseURI;
            }
        }

        /// <summary>
        /// API host, picked by the same ProdEnabled check as BaseURI.
        /// </summary>
        public static string BaseUrl
        {
            get
            {
                if (ProdEnabled == false)
                    return UATBaseUrl;
                else
                    return ProdBaseUrl;
            }
        }

        public static string RefreshTokenUrl = $"{BaseURI}/oxauth/restv1/token";
        public static string RevokeTokenUrl = $"{BaseURI}/oxauth/restv1/revoke";

        public static string LogoutURI = $"com.melvator.fentaria://logout";

        public static string LogoutUrl = $"{BaseURI}/oxauth/restv1/end_session?post_logout_redirect_uri={LogoutURI}";

        /// <summary>
        /// The first access creates the single instance and later calls return it, so the iOS guard
        /// field IsLoginScreenClosed is shared by every caller that goes through Instance.
        /// </summary>
        public static Settings Instance
        {
            get
            {
                if (_setting == null)
                {
                    _setting = new Settings();
                }
                return _setting;
            }
        }

        /// <summary>
        /// Only NetworkAccess.Internet counts as online; any other state, or an exception from the
        /// connectivity query, returns false, and the exception is logged.
        /// </summary>
        public bool IsInternetAvailable()
        {
            try
            {
                if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                Logger.TraceLog($"Settings IsInternetAvailable {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// This function to check token expiry date
        /// </summary>
        public async Task<bool> RefreshToken()
        {
            try
            {
                // expiryDateTime holds the token lifetime in seconds counted from LoginTime, as
                // written by UserLogin and by both refresh methods.
                var expires = Preferences.Get("expiryDateTime", null);
                var LastLoggedInTime = Preferences.Get("LoginTime", null);
                if (string.IsNullOrEmpty(LastLoggedInTime))
                {
                    // With no recorded login there is nothing to refresh, so the method returns
                    // false without touching isAPITokenUnAuthorised.
                    return false;
                }

                DateTime loggedInTime;
                if (!string.IsNullOrWhiteSpace(expires) && Convert.ToDouble(expires) > 0)
                {
                    var expiryTime = Convert.ToDouble(expires) - 10; //Deducting 10 seconds
                    loggedInTime = Convert.ToDateTime(LastLoggedInTime).AddSeconds(expiryTime);
                }
                else
                    loggedInTime = Convert.ToDateTime(LastLoggedInTime);

                // Unlike TryRefreshToken, a null refresh result returns false and sets the
                // unauthorised flag, without clearing the stored session.
                if (loggedInTime < DateTime.Now)
                {
                    var result = await UserService.Instance.RefreshToken();
                    if (result != null)
                    {
                        var tokenString = "Bearer " + result.access_token;
                        Preferences.Set("Token", tokenString);
                        Preferences.Set("refresh_token", result.refresh_token);
                        // The new expires_in is stored with LoginTime set to now, keeping the pair
                        // consistent for the next deadline calculation.
                        Preferences.Set("expiryDateTime", result.expires_in.ToString());
                        Preferences.Set("LoginTime", DateTime.Now.ToString());
                        isAPITokenUnAuthorised = false;
                        return true;
                    }
                    isAPITokenUnAuthorised = true;
                    return false;
                }
                else
                    return true;
            }
            catch (Exception ex)
            {
                // Any failure, including an unparseable stored date or number, marks the token as
                // unauthorised and reports false.
                isAPITokenUnAuthorised = true;
                Logger.TraceLog($"Settings IsTokenExpire {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Returns true when the token is still valid or was refreshed. Every other outcome
        /// (unparseable stored values, a null refresh result or an exception) clears the stored
        /// session through CleanUserData and returns false.
        /// </summary>
        public async Task<bool> TryRefreshToken()
        {
            try
            {
                var expiryDateTime = Preferences.Get("expiryDateTime", null);
                var loginTime = Preferences.Get("LoginTime", null);
                double tokenExpiryTime;
                if (double.TryParse(expiryDateTime, out tokenExpiryTime) && DateTime.TryParse(loginTime, out DateTime LastLoggedInTime))
                {
                    // Refreshes 30 seconds early. Example: login 10:00:00 with expiry 3600 gives
                    // 11:00:00; at 10:59:40 the right side is 11:00:10, so the refresh runs, while
                    // at 10:59:20 it is 10:59:50 and the method returns true.
                    if (LastLoggedInTime.AddSeconds(tokenExpiryTime) < DateTime.Now.AddSeconds(30))
                    {
                        Console.WriteLine("RefreshTokenOrLogout - Last login time: " + LastLoggedInTime.ToString() + " - Seconds to expiry: " + tokenExpiryTime.ToString());
                        var result = await UserService.Instance.RefreshToken();
                        if (result != null)
                        {
                            string tokenString = $"Bearer {result.access_token}";
                            Preferences.Set("Token", tokenString);
                            Preferences.Set("refresh_token", result.refresh_token);
                            Preferences.Set("expiryDateTime", result.expires_in.ToString());
                            Preferences.Set("LoginTime", DateTime.Now.ToString());
                            Console.WriteLine("RefreshTokenOrLogout - Token Refreshed");

                            return true;
                        }
                        else
                        {
                            CleanUserData();
                        }
                    }
                    else
                        return true;
                }
                else
                {
                    CleanUserData();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " " + ex.StackTrace);
                CleanUserData();
            }
            return false;
        }

        /// <summary>
        /// Blanks every session key that UserLogin and LoadUserDetails write, resets the FCM
        /// posting flag, clears the cached mobile number and deletes the stored UserNotification
        /// collection.
        /// </summary>
        private void CleanUserData()
        {
            Preferences.Set("UserString", string.Empty);
            Preferences.Set("Token", string.Empty);
            Preferences.Set("refresh_token", string.Empty);
            Preferences.Set("IdToken", string.Empty);
            Preferences.Set("expiryDateTime", string.Empty);
            Preferences.Set("IsFCMTokenPost", false);
            Preferences.Set("LoginTime", string.Empty);
            Preferences.Set("DefaultPracticeName", string.Empty);
            Preferences.Set("DefaultPracticeId", string.Empty);
            SettingsImplementation.LoggedInUserMobileNumber = string.Empty;
            LocalDBManager<UserNotification>.Instance.DeleteCollection();
            Console.WriteLine("Logout");
        }

        /// <summary>
        /// Pops all popups only when a LoadingPopup is on the stack, then logs out and logs in
        /// again. The home page is refreshed and shown whatever the login result was, and that
        /// result is returned.
        /// </summary>
        public async Task<bool> ValidateUser()
        {
            try
            {
                var isPopups = Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Where(p => p is LoadingPopup)?.ToList();
                if (isPopups != null && isPopups.Count > 0)
                {
                    await PopupNavigation.Instance.PopAllAsync(true);
                }
                await UserService.Instance.Logout();
                var result = await Instance.UserLogin();
                App.RefreshHomePage();
                App.NavigateToHomePage();
                return result;
            }
            catch (Exception ex)
            {
                Logger.TraceLog($"Setting LogoutUser {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Unlike ValidateUser, this only attempts a new login when Logout reports success, and it
        /// does no navigation. It returns true only when both steps succeed.
        /// </summary>
        public async Task<bool> ValidateUserWhenUnAuthorised()
        {
            try
            {
                var isPopups = Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Where(p => p is LoadingPopup)?.ToList();
                if (isPopups != null && isPopups.Count > 0)
                {
                    await PopupNavigation.Instance.PopAllAsync(true);
                }
                var isLoggedOut = await UserService.Instance.Logout();
                
                if (isLoggedOut)
                {
                    var result = await Instance.UserLogin();
                    
                    if (result)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Logger.TraceLog($"Setting LogoutUser {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Guard for iOS: false while a login is in progress, so repeated taps return false instead
        /// of opening a second login screen. Android calls skip the check.
        /// </summary>
        bool IsLoginScreenClosed = true;
        public async Task<bool> UserLogin()
        {
            try
            {
                //Second condition to block multiple clicks making app crash
                if (Device.RuntimePlatform == Device.Android || (Device.RuntimePlatform == Device.iOS && IsLoginScreenClosed))
                {
                    // The finally block puts this back to true on every exit path, including
                    // exceptions.
                    IsLoginScreenClosed = false;

                    AuthInfo authInfo;

                    //If internet is connected
                    if (Settings.Instance.IsInternetAvailable())
                    {
                        var loginProvider = DependencyService.Get<ILoginProvider>();

                        //casring for new user or token expired and logged in user
                        await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());

                        authInfo = await loginProvider.LoginAsync();

                        var isPopups = Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Where(p => p is LoadingPopup)?.ToList();
                        if (isPopups != null && isPopups.Count > 0)
                        {
                            await PopupNavigation.Instance.PopAsync();
                        }

                        // A null result (for example, the user closed the login screen) returns
                        // false with no alert.
                        if (authInfo == null)
                        {
                            IsLoginScreenClosed = true;
                            return false;
                        }
                        if (string.IsNullOrWhiteSpace(authInfo.AccessToken) || !authInfo.IsAuthorized)
                        {
                            // The alert is posted to the main thread because LoginAsync may resume
                            // on another thread.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                await Application.Current.MainPage.DisplayAlert("Error", "The app can't authenticate you, Please try again", "OK");
                            });

                            IsLoginScreenClosed = true;
                            return false;
                        }

                        var handler = new JwtSecurityTokenHandler();
                        // ReadJwtToken throws on a null or malformed id token. That happens before
                        // any preference is written, so the catch returns false and the previous
                        // stored session is left as it was.
                        var tokenData = handler.ReadJwtToken(authInfo.IdToken);
                        var claims = tokenData?.Payload?.Claims;

                        var sub = claims?.FirstOrDefault(x => x.Type == "sub")?.Value;
                        var email = claims?.FirstOrDefault(x => x.Type == "email")?.Value;
                        var name = claims?.FirstOrDefault(x => x.Type == "user_name")?.Value;

                        var tokenString = "Bearer " + authInfo.AccessToken;
                        var refresh_token = authInfo.RefreshToken;
                        var expires = authInfo.accessTokenExpirationDate.ToLocalTime();
                        var IdToken = authInfo.IdToken;
                        // The expiry is stored as seconds remaining from now, matching LoginTime
                        // saved next. Example: a token expiring at 11:00 local, received at 10:00,
                        // is saved as "3600".
                        var accessTokenExpiryTime = expires - DateTime.Now;
                        var isAccessTokenExpired = accessTokenExpiryTime.TotalSeconds;
                        Preferences.Set("Token", tokenString);
                        Preferences.Set("refresh_token", refresh_token);
                        Preferences.Set("IdToken", IdToken);
                        Preferences.Set("expiryDateTime", isAccessTokenExpired.ToString());
                        Preferences.Set("LoginTime", DateTime.Now.ToString());

                        // Loads the profile after the new Token is stored. LoadUserDetails logs
                        // and ignores its own errors, so a profile failure does not stop the login
                        // from succeeding.
                        await Instance.LoadUserDetails();

                        isAPITokenUnAuthorised = false;
                        IsLoginScreenClosed = true;

                        var defaultPractice = await UserService.Instance.GetUserDefaultPractice();
                        // The default practice keys are only updated when the service returns one;
                        // otherwise any earlier values stay in place.
                        if (defaultPractice != null)
                        {
                            Preferences.Set("DefaultPracticeName", defaultPractice?.name);
                            Preferences.Set("DefaultPracticeId", defaultPractice?.locationID.ToString());
                        }

                        return true;
                    }
                    else
                    {
                        // Offline: shows the no-internet popup and returns false without starting
                        // the provider.
                        await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                        IsLoginScreenClosed = true;
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog($"SignIn Click {ex.Message}");
                return false;
            }
            finally
            {
                IsLoginScreenClosed = true;
            }
        }

        /// <summary>
        /// Copies the fetched profile into a UserModel and stores it as JSON under "UserString". A
        /// null profile leaves the existing value unchanged. The secondary email is filled from the
        /// same Email field as the primary email.
        /// </summary>
        public async Task LoadUserDetails()
        {
            try
            {
                FentaRia.Models.UserDetails.Data UserDetails = await UserService.Instance.GetUserProfileDetails();
                if (UserDetails != null)
                {
                    var User = new UserModel
                    {
                        firstName = UserDetails.FirstName,
                        lastName = UserDetails.LastName,
                        dateOfBirth = UserDetails.DateOfBirth,
                        email = UserDetails.Email,
                        secondaryemail = UserDetails.Email,
                        medicareNumber = UserDetails.MedicareNumber?.ToString(),
                        medicareIRN = UserDetails.MedicareIRN?.ToString(),
                        medicareExpiry = UserDetails.MedicareExpiry,
                        guid = UserDetails.guid,
                        mobile = UserDetails.Mobile,
                        mobileVerified = UserDetails.MobileVerified,
                        emailVerified = UserDetails.EmailVerified,
                        gender = UserDetails.Gender,
                        identifiesAsGender = UserDetails.IdentifiesAsGender,
                        defaultLocationID=UserDetails.DefaultLocationID
                    };
                    var userString = JsonConvert.SerializeObject(User);
                    Preferences.Set("UserString", userString);
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Settings.GetUserDetails" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Appends each entry to the "Log" preference on a new line with a "=&gt;" prefix and the
        /// current time, so the stored text grows with every call.
        /// </summary>
        public static void SetLogText(string Text = "")
        {
            var log = Preferences.Get("Log", "");
            Preferences.Set("Log", log + "\n=>" + Text + " " + DateTime.Now.ToString());
        }
    }
}
