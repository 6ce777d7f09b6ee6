// Stand-in for Acr.UserDialogs: a toast is handed to the stand-in device, which records and
// prints it; the debug log writes to the console.
using System.Collections.Generic;
using System.Drawing;
using Xamarin.Essentials;

namespace Acr.UserDialogs
{
    public class ToastConfig
    {
        public ToastConfig(string message)
        {
            Message = message;
        }

        public string Message { get; }
        public int DurationMilliseconds { get; private set; }
        public Color BackgroundColor { get; private set; }

        public ToastConfig SetDuration(int milliseconds)
        {
            DurationMilliseconds = milliseconds;
            return this;
        }

        public ToastConfig SetBackgroundColor(Color color)
        {
            BackgroundColor = color;
            return this;
        }
    }

    public partial class UserDialogs
    {
        public static UserDialogs Instance { get; } = new UserDialogs();

        /// <summary>Every toast shown, in order.</summary>
        public List<ToastConfig> Toasts { get; } = new List<ToastConfig>();

        public void Toast(ToastConfig config)
        {
            lock (Toasts)
                Toasts.Add(config);
            StandInDevice.Record("Toast", config.Message);
        }
    }
}

namespace Acr.UserDialogs.Infrastructure
{
    public static class Log
    {
        public static void Debug(string tag, string message) =>
            System.Console.WriteLine($"[{tag}] {message}");
    }
}
