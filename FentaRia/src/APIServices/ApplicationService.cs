/*
 * Wraps two backend calls behind a shared instance created on first access: one fetches the
 * disclaimer text through a Refit client built on Settings.BaseUrl, the other posts the device's
 * FCM token with a hand-built HttpClient request. Both check connectivity through
 * Settings.Instance first, and both catch exceptions and return null or false instead, so callers
 * only need to test the return value.
 */
using System;
using FentaRia.Helpers;
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.UtilityClasses;
using FentaRia.Views.PopupPages;
using Newtonsoft.Json;
using Refit;
using Xamarin.Essentials;
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Text;

namespace FentaRia.APIServices
{
    public class ApplicationService
    {
        /// <summary>
        /// Backing field for Instance; it stays null until the first read of Instance creates it.
        /// </summary>
        private static ApplicationService applicationService;

        public static ApplicationService Instance
        {
            get
            {
                if (applicationService == null)
                {
                    applicationService = new ApplicationService();
                }
                return applicationService;
            }
        }

        /// <summary>
        /// Returns the disclaimer string only on a 200 response. On any other status it shows the
        /// response message in an alert and returns null, and when offline it pushes the
        /// no-internet popup and returns null.
        /// </summary>
        public async Task<string> GetDisclaimerText()
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    // The home page is flagged for refresh before the request is made, so the flag
                    // is set even if the call then fails.
                    Views.Home.MainPage.isRefreshRequired = true;
                    var apiResponse = await RestService.For<IFentaRiaApiInterface>(Settings.BaseUrl).GetDisclaimerText();

                    if (apiResponse != null && apiResponse.StatusCode == 200)
                    {
                        return apiResponse.Data.disclaimer;
                    }
                    else if (apiResponse != null)
                    {
                        await Application.Current.MainPage.DisplayAlert("Error", apiResponse.Message, "Ok");
                    }
                    return null;
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return null;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("ApplicationService GetDisclaimerText " + ex.Message);
                Console.WriteLine("Error-----------ApplicationService GetDisclaimerText");
                Console.WriteLine(" Error {0}", ex.Message);
                return null;
            }
        }

        public async Task<bool> PostFCMToken(string FcmToken)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    var client = new HttpClient();
                    var uri = new Uri(Settings.BaseUrl + "/user/FcmToken");
                    var content = new StringContent(JsonConvert.SerializeObject(new FCMTokenModel { fcmToken = FcmToken }), Encoding.UTF8, "application/json");
                    HttpResponseMessage response = null;
                    // The stored token's first six characters are dropped and the rest is sent as
                    // the Bearer value; for a stored "abcdefXYZ" the header becomes "Bearer XYZ".
                    var token = Preferences.Get("Token", null);
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token.Substring(6, token.Length - 6));
                    response = await client.PostAsync(uri, content);
                    if (response.IsSuccessStatusCode)
                    {
                        Console.WriteLine("FCM token pushed.");
                        // The IsFCMTokenPost preference is written only after a success status; a
                        // failed post leaves it unchanged.
                        Preferences.Set("IsFCMTokenPost", true);
                        await response.Content.ReadAsStringAsync();
                        return true;
                    }
                    else
                    {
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
                // A Refit 401 calls Settings.Instance.ValidateUser. When that returns true, the
                // method returns false at once without logging; otherwise it falls through to the
                // logging below.
                if (ex != null && ex is ApiException && (ex as ApiException).StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    if (await Settings.Instance.ValidateUser())
                    {
                        return false;
                    }
                }
                Logger.TraceLog("ApplicationService PostFCMToken " + ex.Message);
                Console.WriteLine("Error-----------ApplicationService PostFCMToken");
                Console.WriteLine(" Error {0}", ex.Message);
                return false;
            }
        }

    }
}
