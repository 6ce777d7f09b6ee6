using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Gms.Auth.Api.Phone;
using FentaRia.Services;

namespace FentaRia.Droid
{
    /// <summary>
    /// Receives the SMS Retriever's SMS_RETRIEVED broadcast (registered in MainActivity) and hands
    /// the one-time password in the message to the shared app as EventType.SmsRecieved.
    /// </summary>
    [BroadcastReceiver(Enabled = true, Exported = true)]
    public class SmsReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            // A timed-out retrieval brings no message.
            var message = intent.Extras?.GetString(SmsRetriever.ExtraSmsMessage);
            if (string.IsNullOrEmpty(message))
            {
                return;
            }
            // The one-time password is the message's 5-digit number.
            var otp = Regex.Match(message, @"\b\d{5}\b");
            if (otp.Success)
            {
                Utilities.Notify(EventType.SmsRecieved, otp.Value);
            }
        }
    }
}
