// Another program's EventType enum, found in Services/Utilities.cs; the app's EventType stands in
// Services/EventType.cs under the same name; kept here, out of the build.
namespace FentaRia.Services
{

    /// <summary>
    /// Each member's name is used as the MessagingCenter message key, so renaming a member changes
    /// the key it is sent and subscribed under.
    /// </summary>
    public enum EventType
    {
        UpdatePomodoroPageDetails,
        LoadQuoteOfTheDay,
        ToggleProgress,
        HasLocationsNearMeData,
        UpdateCategories,
        PageCaroselChange,
        SendHTMLAsync,
        UpdateNextPromotion,
        IgnoreCurrentPromotion,
        TermsAccepted,
        LoadBookingIntialData,
        HomeHeaderData,
        RefreshTherapistFavListAsync,
        UpdateScrollOffset,
        BookingApppointmentRemove,
        OnSearchTap,
        UpdateCategoriesSelecteFromOutside,
        UpdatePomodoroPageDetails2,
        UpdatePomodoroSeldayDetail
    }
}
