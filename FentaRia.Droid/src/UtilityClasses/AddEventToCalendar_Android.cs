using FentaRia.Interfaces;
using FentaRia.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Dependency(typeof(FentaRia.Droid.UtilityClasses.AddEventToCalendar_Android))]
namespace FentaRia.Droid.UtilityClasses
{
    /// <summary>
    /// Adds an appointment to the device's calendar, once the user allows calendar access.
    /// </summary>
    public class AddEventToCalendar_Android : IAddEventToCalendar
    {
        const string WriteCalendarPermission = "android.permission.WRITE_CALENDAR";

        public bool AddEvent(AppointmentModel model, string userName)
        {
            if (!StandInDevice.RequestPermissions(new[] { WriteCalendarPermission }))
            {
                return false;
            }
            var start = model.DateTime;
            var end = start.AddMinutes(model.AppointmentDuration);
            var title = $"{model.AppointmentType} with {model.DoctorName}";
            var location = $"{model.MedicalCentreName}, {model.MedicalCentreAddress}";
            StandInDevice.Record("Calendar", $"{title}; {start:yyyy-MM-dd HH:mm} to {end:yyyy-MM-dd HH:mm}; {location}; for {userName}");
            return true;
        }
    }
}
