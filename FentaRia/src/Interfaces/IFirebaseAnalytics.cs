/*
 * Declares analytics hooks for the booking flow, each taking an event id plus centre name and
 * code. Each later method repeats the earlier fields and adds one more stage: appointment type,
 * then doctor, then time slot or patient details. So every booking-stage call has to be given the
 * values gathered so far.
 */
namespace FentaRia.Interfaces
{
    public interface IFirebaseAnalytics
    {
        void AppOpenedEvent(string eventId,  string CenterName, string CenterCode);

        void AppointmentTypeChosenEvent(string eventId, string CenterName, string CenterCode, string AppointmentType, string AppointmentTypeId);

        void DoctorChosenEvent(string eventId, string CenterName, string CenterCode, string AppointmentType, string AppointmentTypeId, string  DoctorName, string DoctorId);

        void TimeSlotChosenEvent(string eventId, string CenterName, string CenterCode, string AppointmentType, string AppointmentTypeId, string DoctorName, string DoctorId, string TimeSlot);

        void PatientDetailsEnteredEvent(string eventId, string CenterName, string CenterCode, string AppointmentType, string AppointmentTypeId, string DoctorName, string DoctorId, string PatientDetails);

        void BookingConfirmedAndRescheduleEvent(string eventId, string CenterName, string CenterCode, string AppointmentType, string AppointmentTypeId, string DoctorName, string DoctorId);

        /// <summary>
        /// Screen tracking stands apart from the booking events and takes only a screen and class
        /// name.
        /// </summary>
        void TrackScreenView(string ScreenName, string ClassName);
    }
}
