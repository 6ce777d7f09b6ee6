// Stand-in for Plugin.LocalNotification (its shared part): a shown request is kept and handed to
// the stand-in device, which records and prints it; a tap on it raises NotificationTapped with
// that request.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;

namespace Plugin.LocalNotification
{
    public class AndroidIcon
    {
        public string ResourceName { get; set; }
    }

    public class AndroidOptions
    {
        public bool AutoCancel { get; set; }
        public AndroidIcon IconSmallName { get; } = new AndroidIcon();
        public AndroidIcon IconLargeName { get; } = new AndroidIcon();
        public string ChannelId { get; set; }
    }

    public class NotificationRequestSchedule
    {
        /// <summary>When the notification is to appear; null for at once.</summary>
        public DateTime? NotifyTime { get; set; }
    }

    public class NotificationRequest
    {
        public int NotificationId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>Handed back to the app when the notification is tapped.</summary>
        public string ReturningData { get; set; }
        public AndroidOptions Android { get; } = new AndroidOptions();
        public NotificationRequestSchedule Schedule { get; } = new NotificationRequestSchedule();
    }

    public class NotificationEventArgs : EventArgs
    {
        public NotificationRequest Request { get; set; }
    }

    public delegate void NotificationTappedEventHandler(NotificationEventArgs e);

    public static partial class NotificationCenter
    {
        public static NotificationService Current { get; } = new NotificationService();
    }

    public class NotificationService
    {
        public event NotificationTappedEventHandler NotificationTapped;

        /// <summary>Every request shown, in order.</summary>
        public List<NotificationRequest> ShownRequests { get; } = new List<NotificationRequest>();

        public void Show(NotificationRequest request)
        {
            lock (ShownRequests)
                ShownRequests.Add(request);
            var when = request.Schedule.NotifyTime?.ToString("yyyy-MM-dd HH:mm:ss") ?? "now";
            StandInDevice.Record("Notification", $"#{request.NotificationId} on {request.Android.ChannelId} at {when}: {request.Title} - {request.Description}");
        }

        /// <summary>The user taps the shown notification with this id; false when none was shown.</summary>
        public bool Tap(int notificationId)
        {
            NotificationRequest request;
            lock (ShownRequests)
                request = ShownRequests.LastOrDefault(r => r.NotificationId == notificationId);
            if (request == null)
                return false;
            NotificationTapped?.Invoke(new NotificationEventArgs { Request = request });
            return true;
        }
    }
}
