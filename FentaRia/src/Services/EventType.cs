/*
 * Event kinds with implicit values 0 to 4 in declaration order.
 */
namespace FentaRia.Services
{
    public enum EventType
    {
        SmsRecieved,

        RefreshAppointments,

        RefreshRegularPractices,

        RefreshRegularDoctors,

        AppResume
    }
}
