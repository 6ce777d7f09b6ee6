using System;
using FentaRia.SQLiteDB;
using FentaRia.Interfaces;

using Android.App;
using Android.Content;

using Xamarin.Forms;
using Java.Lang;
using Android.Graphics;
using System.Xml.Serialization;
using FentaRia.Models;

namespace FentaRia.Droid.UtilityClasses
{
    public class NotificationManagerDepandancy : INotificationInterface
    {
        public void OnShow(UserNotification userNotification, long time)
        {
            // time is in seconds and is added to the current wall-clock time in milliseconds, so a
            // time of 90 fires 90000 ms from now.
            long timeToNotify = JavaSystem.CurrentTimeMillis() + time * 1000;
            System.Console.WriteLine(timeToNotify);
            var intent = new Android.Content.Intent(SplashActivity.splashActivity, typeof(BackgroundReceiver));
            // Request code 0 and only the immutable flag, so each call matches the same pending intent and the
            // new alarm replaces any earlier one rather than adding a second.
            var pendingIntent = PendingIntent.GetBroadcast(Android.App.Application.Context, 0, intent, PendingIntentFlags.Immutable);
            AlarmManager alarmMgr = (AlarmManager)Android.App.Application.Context.GetSystemService(Context.AlarmService);
            // RtcWakeup with SetExactAndAllowWhileIdle fires at that wall-clock instant even in
            // Doze and wakes the device to deliver the broadcast.
            alarmMgr.SetExactAndAllowWhileIdle(AlarmType.RtcWakeup, timeToNotify, pendingIntent);
        }
    }
}
