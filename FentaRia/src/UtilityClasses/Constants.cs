/*
 * Central constants for sign-in, storage keys, analytics event names and share text. ClientId,
 * RedirectUri and DiscoveryEndpoint pick the UAT or production value by reading
 * Settings.ProdEnabled on every access, so flipping that setting changes what later reads return.
 */
using FentaRia.Helpers;

namespace FentaRia.UtilityClasses
{
    public static class Constants
    {
        /// <summary>
        /// Static but not readonly, so code elsewhere can reassign it; DiscoveryEndpoint returns
        /// whatever value is here when it is read.
        /// </summary>
        public static string UATDiscoveryEndpoint =
            "https://identity-uat.example/oxauth/.well-known/openid-configuration";

        public static string ProdDiscoveryEndpoint =
            "https://identity.example/oxauth/.well-known/openid-configuration";

        /// <summary>
        /// OpenID Connect scopes requested at sign-in; offline_access is the standard scope for
        /// obtaining a refresh token.
        /// </summary>
        public static readonly string[] Scopes = { "openid", "mobile_phone", "email", "permission", "user_name", "offline_access", "revoke_session" };
        public const string AuthStateKey = "authState";
        public const string AuthServiceDiscoveryKey = "authServiceDiscovery";

        public const string UATClientId = "YOUR_UAT_CLIENT_ID";
        /// <summary>
        /// Both environments use the same redirect URI, so RedirectUri yields this value regardless
        /// of ProdEnabled.
        /// </summary>
        public const string UATRedirectUri = "com.melvator.fentaria://login";

        public const string ProdClientId = "YOUR_PROD_CLIENT_ID";
        public const string ProdRedirectUri = "com.melvator.fentaria://login";
        /// <summary>
        /// The same 50 in string and integer form. The two are separate constants, so changing one
        /// leaves the other as it is.
        /// </summary>
        public const string GetLocationDistance = "50";
        public const int LocationDistance = 50;
        public const string GetLocationPhrase = "A";
        /// <summary>
        /// nameof makes each value equal to its identifier, so AppOpened is "AppOpened" and
        /// renaming the constant changes the string used.
        /// </summary>
        public const string AppOpened = nameof(AppOpened);
        public const string AppointmentTypeChosen = nameof(AppointmentTypeChosen);
        public const string DoctorChosen = nameof(DoctorChosen);
        public const string TimeSlotChosen = nameof(TimeSlotChosen);
        public const string PatientDetailsEntered = nameof(PatientDetailsEntered);
        public const string BookingConfirmed = nameof(BookingConfirmed);
        public const string RescheduleBooking = nameof(RescheduleBooking);

        public const string OFFLINE_LITE_DATABASE_NAME = "FentaRiaLite_v5.db";
        public const string OFFLINE_DATABASE_NAME = "FentaRia.db";
        public const string RegularLocationsList = nameof(RegularLocationsList);
        public const string RegularResourcesList = nameof(RegularResourcesList);
        /// <summary>
        /// Unlike its neighbours this value is not built with nameof, so it reads
        /// "UpcomingAppointmentsList" with an extra s.
        /// </summary>
        public const string UpcomingAppointmentList = "UpcomingAppointmentsList";
        public const string DoctorListForLocations = nameof(DoctorListForLocations);
        public const string LocationListForDoctor = nameof(LocationListForDoctor);
        public const string LocationsNearUser = nameof(LocationsNearUser);
        public const string UserNotification = nameof(UserNotification);
        public const string LiteDBPassword = "YOUR_LITEDB_PASSWORD";
        /// <summary>
        /// string.Format templates: ShareAppMessage takes one argument, and the doctor and medical
        /// center messages take two, with the last placed after a newline. Supplying too few
        /// arguments makes string.Format throw FormatException.
        /// </summary>
        public const string ShareAppMessage = "See your GP, easily! Download and book your appointment with the FentaRia App.\n{0}";
        public const string ShareDoctorMessage = "See your GP, easily! Download and book your appointment with {0} using the FentaRia App.\n{1}";
        public const string ShareMedicalCenterMessage = "See your GP, easily! Download and book your appointment at {0} with the FentaRia App.\n{1}";

        public const string GuestUserNavigation_Appintment= "Appointment";
        public const string GuestUserNavigation_SpecialistReferrals = "SpecialistReferrals";
        public const string GuestUserNavigation_HealthSum = "HealthSum";
        public const string GuestUserNavigation_Faviroute = "Faviroute";
        public const string GuestUserNavigation_Book = "Book";
        public const string GuestUserNavigation_Settings = "Settings";

        /// <summary>
        /// Static and writable, unlike the const values around it.
        /// </summary>
        public static string GenderTitleLbl = "Gender";
        public static string ClientId
        {
            get
            {
                if (!FentaRia.Helpers.Settings.ProdEnabled) { return UATClientId; }
                else { return ProdClientId; }
            }
        }

        public static string RedirectUri
        {
            get
            {
                if (!FentaRia.Helpers.Settings.ProdEnabled) { return UATRedirectUri; }
                else { return ProdRedirectUri; }
            }
        }
        public static string DiscoveryEndpoint
        {
            get
            {
                if (!FentaRia.Helpers.Settings.ProdEnabled)
                {
                    return UATDiscoveryEndpoint;
                }
                else
                {
                    return ProdDiscoveryEndpoint;
                }
            }
        }

    }
}
