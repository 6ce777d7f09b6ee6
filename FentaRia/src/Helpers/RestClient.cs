/*
 * Fetches JSON from a URL with an optional bearer token and deserializes it into T. One HttpClient
 * is kept per instance, so headers and pending-request cancellation apply to every call made
 * through that instance. Failures are logged to the console and return default(T).
 */
using System.Threading.Tasks;
using System.Net.Http;
using System;
using FentaRia.Helpers;
using Newtonsoft.Json;
using Refit;
using System.Net;
using Plugin.Settings;
using Xamarin.Forms;
using System.IdentityModel.Tokens.Jwt;
using Xamarin.Essentials;
using FentaRia.UtilityClasses;
using FentaRia.Services;
using FentaRia.Models;
using System.Net.Http.Headers;

namespace FentaRia.Helpers
{
    public class RestClient<T>
    {
        private HttpClient httpClient = new HttpClient();
        public async Task<T> GetAsync(string WebServiceUrl, string authorization)
        {
            try
            {


                if (!string.IsNullOrEmpty(authorization))
                {
                    // The first six characters of the passed value are dropped and the remainder
                    // sent as the Bearer credential. A value shorter than six characters throws,
                    // and the catch returns default(T). The header stays on the shared client, so
                    // a later call with an empty value reuses it.
                    httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", authorization.Substring(6, authorization.Length - 6));
                }

                // An HTTP error status makes GetStringAsync throw, which also leads to default(T).
                var content = await httpClient.GetStringAsync(WebServiceUrl);

                return JsonConvert.DeserializeObject<T>(content);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("GetAsync error: " + ex.Message);
                return default(T);
            }
        }
        public void cancelHttpPendingRequest()
        {
            try
            {
                // This aborts every request in flight on this instance, and their GetAsync calls
                // then return default(T).
                httpClient.CancelPendingRequests();
            }
            catch (Exception ex)
            {
                Console.WriteLine("RestClient cancelHttpPendingRequest: " + ex.Message);
            }
        }
    }
}
