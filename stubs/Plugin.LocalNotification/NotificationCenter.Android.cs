// Stand-in for Plugin.LocalNotification's Android part: the notification channel the requests are
// shown on, made through Android's NotificationManager, and the intent of a tapped notification,
// whose request is handed to the tap path (NotificationService.Tap).
using Android.App;
using Android.Content;
using Plugin.LocalNotification.Platform.Droid;

namespace Plugin.LocalNotification
{
    public static partial class NotificationCenter
    {
        /// <summary>The extra of a tapped notification's intent that holds its request's NotificationId.</summary>
        public const string ReturnRequest = "Plugin.LocalNotification.RETURN_REQUEST";

        public static void CreateNotificationChannel(NotificationChannelRequest request)
        {
            var manager = (NotificationManager)Application.Context.GetSystemService(Context.NotificationService);
            manager.CreateNotificationChannel(new NotificationChannel(request.Id, request.Name, request.Importance)
            {
                Description = request.Description,
                LockscreenVisibility = request.LockScreenVisibility
            });
        }

        /// <summary>When the intent comes from a tapped notification, raises NotificationTapped with its request.</summary>
        public static void NotifyNotificationTapped(Intent intent)
        {
            if (int.TryParse(intent?.GetStringExtra(ReturnRequest), out var notificationId))
                Current.Tap(notificationId);
        }
    }
}

namespace Plugin.LocalNotification.Platform.Droid
{
    public class NotificationChannelRequest
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public NotificationImportance Importance { get; set; } = NotificationImportance.Default;
        public NotificationVisibility LockScreenVisibility { get; set; } = NotificationVisibility.Secret;
    }
}
