namespace FentaRia.APIServices
{
    /// <summary>
    /// Members carry implicit values 0 to 5 in declaration order, so reordering changes any stored
    /// or sent number.
    /// </summary>
    public enum NotificationType
    {
        AppointmentConfirm,
        AppointmentReminder,
        MedicalPracticeCheckIn,
        ComeNowForEarlyCheckIn,
        CheckInAvailable,
        NumberInLine
    }
}
