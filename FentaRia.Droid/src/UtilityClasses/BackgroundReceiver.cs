using Android.App;
using Android.Content;
using AndroidX.Core.App;

namespace FentaRia.Droid.UtilityClasses
{
    /// <summary>
    /// Receives the alarm NotificationManagerDepandancy.OnShow sets and posts the reminder on the
    /// app's notification channel; tapping it opens the app.
    /// </summary>
    [BroadcastReceiver(Enabled = true, Exported = false)]
    public class BackgroundReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            var resultIntent = LocalNotificationService.GetLauncherActivity();
            resultIntent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            var pendingIntent = PendingIntent.GetActivity(context, 0, resultIntent, PendingIntentFlags.Immutable);

            var notification = new NotificationCompat.Builder(context, MainActivity.CHANNEL_ID)
                .SetContentTitle("FentaRia")
                .SetSmallIcon(Resource.Drawable.icon)
                .SetContentIntent(pendingIntent)
                .SetAutoCancel(true)
                .Build();

            var notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
            notificationManager.Notify(MainActivity.NOTIFICATION_ID, notification);
        }
    }
}
