using Acr.UserDialogs;
using FentaRia.UtilityClasses;
using Xamarin.Forms;

[assembly: Dependency(typeof(FentaRia.Droid.UtilityClasses.Message_Android))]
namespace FentaRia.Droid.UtilityClasses
{
    /// <summary>
    /// Toast messages, shown for Android's short (2 s) or long (3.5 s) toast time.
    /// </summary>
    public class Message_Android : IMessage
    {
        const int ShortMilliseconds = 2000;
        const int LongMilliseconds = 3500;

        public void LongAlert(string message)
        {
            Show(message, LongMilliseconds);
        }

        public void ShortAlert(string message)
        {
            Show(message, ShortMilliseconds);
        }

        public void LongTopAlert(string message)
        {
            Show(message, LongMilliseconds);
        }

        public void LongBottomAlert(string message)
        {
            Show(message, LongMilliseconds);
        }

        static void Show(string message, int milliseconds)
        {
            UserDialogs.Instance.Toast(new ToastConfig(message).SetDuration(milliseconds));
        }
    }
}
