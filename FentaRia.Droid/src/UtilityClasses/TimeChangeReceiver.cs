/*
 * Declares a broadcast receiver, not exported to other apps, for the date, time and time-zone
 * change broadcasts, and checks each incoming action against those three.
 */
using System;
using Android.App;
using Android.Content;

namespace FentaRia.Droid.UtilityClasses
{
    [BroadcastReceiver(Enabled = true, Exported = false)]
    [IntentFilter(new String[] { Intent.ActionDateChanged, Intent.ActionTimeChanged, Intent.ActionTimezoneChanged})]
    public class TimeChangeReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
           string action = intent.Action;
           if (Intent.ActionDateChanged == action || Intent.ActionTimeChanged == action || Intent.ActionTimezoneChanged == action)
           {
           }
        }
    }
}
