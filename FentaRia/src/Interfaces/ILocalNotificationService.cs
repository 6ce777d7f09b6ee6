/*
 * Schedules a local notification at a given time under an int id; Cancel takes that id.
 */
using System;

namespace FentaRia.Interfaces
{
    public interface ILocalNotificationService
    {
        void LocalNotification(string title, string body, int id, DateTime notifyTime);
        void Cancel(int id);


    }
}
