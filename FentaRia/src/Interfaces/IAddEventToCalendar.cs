/*
 * Contract that adds an appointment to a calendar and reports success as a bool.
 */
using FentaRia.Models;

namespace FentaRia.Interfaces
{
    public interface IAddEventToCalendar
    {
        bool AddEvent(AppointmentModel model, string userName);
    }
}
