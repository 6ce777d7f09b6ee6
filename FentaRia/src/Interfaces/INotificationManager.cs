/*
 * Contract to initialize, schedule a notification that returns an int, receive one, and raise
 * NotificationReceived.
 */
using System;

namespace FentaRia.Interfaces
{
    public interface INotificationManager
    {
        event EventHandler NotificationReceived;
        void Initialize();
        int ScheduleNotification(string title, string message);
        void ReceiveNotification(string title, string message);
    }
}
