/*
 * Broadcast receiver that turns a scheduled alarm into a shown notification. OnReceive takes an
 * XML-serialized LocalNotification from the intent extra under LocalNotificationKey, deserializes
 * it, makes sure the notification channel exists on Android 8.0 and later, and posts a
 * notification whose tap relaunches the launcher activity in a new task.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using AndroidX.Core.App;
using FentaRia.Models;
using NotificationCompat = AndroidX.Core.App.NotificationCompat;

namespace FentaRia.Droid.UtilityClasses
{
    [BroadcastReceiver(Enabled = true, Label = "Local Notifications Broadcast Receiver")]
    public class ScheduledAlarmHandler : BroadcastReceiver
    {
        /// <summary>
        /// Senders must store the XML string under this key; without it the extra is null,
        /// StringReader throws, and no notification is posted.
        /// </summary>
        public const string LocalNotificationKey = "LocalNotification";

        private const string ChannelId = "local_notifications";

        public override void OnReceive(Context context, Intent intent)
        {
            var serializedNotification = intent.GetStringExtra(LocalNotificationKey);
            var notification = DeserializeNotification(serializedNotification);

            // Channels exist only from API 26; creating one whose id already exists does not add a
            // second, so repeating it on every receive leaves one channel.
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.O)
            {
                var channel = new NotificationChannel(ChannelId, "Local Notifications", NotificationImportance.Default);
                ((NotificationManager)Application.Context.GetSystemService(Context.NotificationService)).CreateNotificationChannel(channel);
            }

            var builder = new NotificationCompat.Builder(Application.Context, ChannelId)
                .SetContentTitle(notification.Title)
                .SetContentText(notification.Body)
                .SetSmallIcon(notification.IconId)
                .SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Ringtone))
                .SetAutoCancel(true);

            var resultIntent = LocalNotificationService.GetLauncherActivity();
            resultIntent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);

            var stackBuilder = AndroidX.Core.App.TaskStackBuilder.Create(Android.App.Application.Context);
            stackBuilder.AddNextIntent(resultIntent);

            var random = new Random();
            // Next(8999) gives 0 to 8998, so the code runs from 1000 to 9998; it serves as both
            // the pending intent request code and the notification id, so two receives usually
            // show separate notifications but replace each other when the numbers match.
            var randomRequestCode = random.Next(8999) + 1000;
            var resultPendingIntent = stackBuilder.GetPendingIntent(randomRequestCode, (int)PendingIntentFlags.Immutable);
            builder.SetContentIntent(resultPendingIntent);

            var notificationManager = (NotificationManager)Application.Context.GetSystemService(Context.NotificationService);
            notificationManager.Notify(randomRequestCode, builder.Build());
        }

        LocalNotification DeserializeNotification(string notificationString)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(LocalNotification));
            using (TextReader reader = new StringReader(notificationString))
            using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                return (LocalNotification)serializer.Deserialize(xmlReader);
            }
        }
    }
}
