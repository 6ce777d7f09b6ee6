/*
 * Lists event names; the only member marks an incoming SMS.
 */
namespace FentaRia.Droid.Service
{
    public enum Events
    {
        SmsRecieved
    }
}
