using FentaRia.ViewModels.BookingAppointment;
using Xamarin.Essentials;

namespace FentaRia.UtilityClasses
{
    /// <summary>
    /// The signed-in user's details and app-wide values, kept in the device preferences like the
    /// other settings, so they outlive a restart. Numbers are stored as text, as Settings stores
    /// DefaultPracticeId. BookAppointmentViewModel is the booking in progress and lives only in
    /// memory.
    /// </summary>
    public static class SettingsImplementation
    {
        /// <summary>
        /// The verified mobile number of the signed-in user; "Skip" when the user went on as a
        /// guest, empty when nobody is signed in.
        /// </summary>
        public static string LoggedInUserMobileNumber
        {
            get => Preferences.Get(nameof(LoggedInUserMobileNumber), string.Empty);
            set => Preferences.Set(nameof(LoggedInUserMobileNumber), value);
        }

        public static string UserName
        {
            get => Preferences.Get(nameof(UserName), string.Empty);
            set => Preferences.Set(nameof(UserName), value);
        }

        public static string LastName
        {
            get => Preferences.Get(nameof(LastName), string.Empty);
            set => Preferences.Set(nameof(LastName), value);
        }

        public static string UserEmail
        {
            get => Preferences.Get(nameof(UserEmail), string.Empty);
            set => Preferences.Set(nameof(UserEmail), value);
        }

        public static string UserSecondaryEmail
        {
            get => Preferences.Get(nameof(UserSecondaryEmail), string.Empty);
            set => Preferences.Set(nameof(UserSecondaryEmail), value);
        }

        public static string DateOfBirth
        {
            get => Preferences.Get(nameof(DateOfBirth), string.Empty);
            set => Preferences.Set(nameof(DateOfBirth), value);
        }

        /// <summary>
        /// Base of the links the app shares. App.OnAppLinkRequestReceived reads the query that
        /// follows it, "?location/event/doctor", and MainActivity's intent filters accept it.
        /// </summary>
        public static string AppDynamicLink
        {
            get => Preferences.Get(nameof(AppDynamicLink), "https://link.appointments.example/AzTxCooSVGc2Sr439");
            set => Preferences.Set(nameof(AppDynamicLink), value);
        }

        public static int UserId
        {
            get => int.TryParse(Preferences.Get(nameof(UserId), string.Empty), out int id) ? id : 0;
            set => Preferences.Set(nameof(UserId), value.ToString());
        }

        public static int UserFamilyMemberID
        {
            get => int.TryParse(Preferences.Get(nameof(UserFamilyMemberID), string.Empty), out int id) ? id : 0;
            set => Preferences.Set(nameof(UserFamilyMemberID), value.ToString());
        }

        /// <summary>
        /// True when a booking went on to sign in, false when it went on to register a new patient.
        /// </summary>
        public static bool IsSign
        {
            get => Preferences.Get(nameof(IsSign), false);
            set => Preferences.Set(nameof(IsSign), value);
        }

        /// <summary>
        /// Whether health-awareness notifications (type 9) are listed.
        /// </summary>
        public static bool IsHealthAwarenessEnable
        {
            get => Preferences.Get(nameof(IsHealthAwarenessEnable), false);
            set => Preferences.Set(nameof(IsHealthAwarenessEnable), value);
        }

        public static BookAppointmentViewModel BookAppointmentViewModel { get; set; }
    }
}
