/*
 * Registers an Android implementation of IListenToSmsRetriever with the Xamarin.Forms dependency
 * service. Calling ListenToSmsRetriever starts a Google Play services SMS Retriever session
 * through the application context and attaches a success and a failure listener to the returned
 * task; neither listener acts on the outcome.
 */
using Android.App;
using Android.Runtime;
using Android.Gms.Auth.Api.Phone;
using Android.Content;
using Plugin.CurrentActivity;
using Android.Gms.Tasks;
using Android.Gms.Common.Apis;
using static FentaRia.Services.CommonServices;

[assembly: Xamarin.Forms.Dependency(typeof(FentaRia.Droid.ListenToSms))]

namespace FentaRia.Droid
{
    public class ListenToSms : IListenToSmsRetriever
    {
        public void ListenToSmsRetriever()
        {
            // Starts a one-shot SMS Retriever session; the code itself arrives through the
            // SMS_RETRIEVED broadcast registered in MainActivity, not through these listeners.
            var task = SmsRetriever.GetClient(Application.Context).StartSmsRetriever();

            task.AddOnSuccessListener(new SuccessListener());
            task.AddOnFailureListener(new FailureListener());
        }

        /// <summary>
        /// Derives from Java.Lang.Object because Java listener interfaces must be implemented by
        /// Java-bound objects.
        /// </summary>
        private class SuccessListener : Java.Lang.Object, IOnSuccessListener
        {
            public void OnSuccess(Java.Lang.Object result)
            {
            }
        }

        private class FailureListener : Java.Lang.Object, IOnFailureListener
        {
            public void OnFailure(Java.Lang.Exception e)
            {
            }
        }
    }
}
