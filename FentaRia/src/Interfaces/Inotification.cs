/*
 * Contract with one parameterless method, OnNotificationSend, that returns nothing.
 */
namespace FentaRia.Interfaces
{
    public interface Inotification
    {
         void OnNotificationSend();
    }
}
