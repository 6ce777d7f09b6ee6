/*
 * Contract that shows a stored UserNotification, given a long time value.
 */
using FentaRia.SQLiteDB;

namespace FentaRia.Interfaces
{
    public interface INotificationInterface
    {
       void  OnShow(UserNotification userNotification , long time);
    }
}
