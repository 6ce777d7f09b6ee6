namespace FentaRia
{
    /// <summary>
    /// The event part of a shared link ("?location/event/doctor"), compared as a number: a
    /// practice link ends in "/1", an appointment link in "/2".
    /// </summary>
    public enum DeepLinkType
    {
        PracticeSwitch = 1,
        MyAppointments = 2,
        Booking = 3,
        Doctors = 4
    }
}
