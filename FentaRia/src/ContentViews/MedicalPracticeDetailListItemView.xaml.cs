/*
 * Shows one medical practice in a list, raises an event with the practice's location data when the
 * item is selected, and lets the user add or remove the practice as a favourite. The constructor
 * binds the view to the supplied details and sets the bookmark image from the regular-practices
 * list. A bookmark tap checks connectivity and login, then calls the location service to mark or
 * unmark the favourite, retrying once after an unauthorised token is revalidated. On success it
 * updates the image and the local database and signals a refresh of regular practices.
 */
namespace FentaRia.ContentViews
{
    using FentaRia.APIServices;
    using FentaRia.Helpers;
    using FentaRia.Models;
    using FentaRia.Persistence;
    using FentaRia.Services;
    using FentaRia.UtilityClasses;
    using FentaRia.ViewModels.DoctorDetails;
    using FentaRia.ViewModels.Home;
    using FentaRia.Views.PopupPages;
    using Rg.Plugins.Popup.Extensions;
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedicalPracticeDetailListItemView : ContentView
    {
        /// <summary>
        /// Serves as the BindingContext. It stays null if the constructor receives null.
        /// </summary>
        private DoctorMedicalDetails medicalDetail = null;
        /// <summary>
        /// Set when a bookmark tap starts and cleared on each early return and on completion, so a
        /// second tap during a pending request does nothing.
        /// </summary>
        private bool isFavClicked = false;

        /// <summary>
        /// Raised with the selected practice's location data.
        /// </summary>
        public event MedicalSelectedCommandDelegate medicalSelectedCommand;
        public MedicalPracticeDetailListItemView(DoctorMedicalDetails _medicalDetail)
        {
            InitializeComponent();
            if (_medicalDetail != null)
            {
                medicalDetail = new DoctorMedicalDetails();
                medicalDetail = _medicalDetail;
                BindingContext = this.medicalDetail;
            }
            // This also runs when the details are null. The lookup then throws, and the catch in
            // IsFavouriteUnfavourite logs the error.
            IsFavouriteUnfavourite();
        }

        private void MedicalSelectionCommand(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens when there are no subscribers. Exceptions, including those
                // thrown by handlers, are logged rather than rethrown.
                medicalSelectedCommand?.Invoke(medicalDetail.locationData);
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error MedicalCenterDetails - MedicalSelectionCommand " + ex.Message.ToString());
            }
        }

        private async void imgMedicalCentreFav_Tapped(object sender, EventArgs e)
        {
            try
            {
                if (isFavClicked) return;

                isFavClicked = true;

                LocationData medicalCenterData = medicalDetail.locationData;

                if (!Settings.Instance.IsInternetAvailable())
                {
                    // The flag is cleared so the user can tap again once back online.
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    isFavClicked = false;
                    return;
                }

                if (!UserService.Instance.IsUserLoggedIn())
                {
                    // Guests get GuestUserPopup, pushed as a page rather than a popup, and no
                    // favourite change is attempted.
                    await Application.Current.MainPage.Navigation.PushAsync(new GuestUserPopup(medicalCenterData.name, 0, 0));
                    isFavClicked = false;
                    return;
                }

                // Membership in the regular list picks the direction: a practice not in the list
                // is marked as a favourite, and one in the list is unmarked.
                if (!RegularPracticesCarouselViewModel.IsInRegularList(medicalCenterData.locationID))
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());
                    bool isSaved = await LocationService.Instance.MarkLocationAsFavourite(medicalCenterData.locationID);
                    // A failure while the unauthorised flag is set triggers revalidation. If that
                    // allows a retry, the request is sent exactly once more. Otherwise
                    // ValidateUser runs and the tap ends.
                    if (isSaved is false && Settings.isAPITokenUnAuthorised)
                    {
                        var canRetry = await Settings.Instance.ValidateUserWhenUnAuthorised();
                        if (canRetry is false)
                        {
                            await Settings.Instance.ValidateUser();
                            isFavClicked = false;
                            return;
                        }
                        isSaved = await LocationService.Instance.MarkLocationAsFavourite(medicalCenterData.locationID);

                    }
                    if (isSaved == true)
                    {
                        // The filled bookmark image is set and the location is cached locally
                        // before the loading popup closes.
                        medicalDetail.imgMedicalCentreBookmarkImageSource = "bookmark_orange.png";
                        LocalDBManager<LocationData>.Instance.SaveData(medicalCenterData);
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                    }
                    else
                    {
                        // The loading popup is closed first, so the error popup replaces it
                        // instead of stacking on it.
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(String.Empty));
                        isFavClicked = false;
                        return;
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());
                    // Mirrors the favourite branch, including the single retry after revalidation.
                    bool unsaved = await LocationService.Instance.MarkLocationAsUnFavourite(medicalCenterData.locationID);
                    if (unsaved is false && Settings.isAPITokenUnAuthorised)
                    {
                        var canRetry = await Settings.Instance.ValidateUserWhenUnAuthorised();
                        if (canRetry is false)
                        {
                            await Settings.Instance.ValidateUser();
                            isFavClicked = false;
                            return;
                        }
                        unsaved = await LocationService.Instance.MarkLocationAsUnFavourite(medicalCenterData.locationID);
                    }
                    if (unsaved == true)
                    {
                        medicalDetail.imgMedicalCentreBookmarkImageSource = "BookmarkUnselectedOrange.png";
                        // The local copy is removed by location ID.
                        LocalDBManager<LocationData>.Instance.DeleteData(medicalCenterData.locationID);
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        isFavClicked = false;
                    }
                    else
                    {
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(String.Empty));
                        isFavClicked = false;
                        return;
                    }
                }
                // Reached only after a successful save or removal.
                Utilities.Notify(EventType.RefreshRegularPractices);
                isFavClicked = false;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error MedicalCenterDetails - BtnMedicalCentreBookmark_Clicked " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Shows the filled orange bookmark when the location ID is in the regular list, and the
        /// unselected one otherwise.
        /// </summary>
        private void IsFavouriteUnfavourite()
        {
            try
            {
                bool isExist = RegularPracticesCarouselViewModel.IsInRegularList(medicalDetail.locationData.locationID);
                medicalDetail.imgMedicalCentreBookmarkImageSource = (isExist == true) ? "bookmark_orange.png" : "BookmarkUnselectedOrange.png";

            }
            catch (Exception ex)
            {
                // On any failure the image falls back to unselected. This is skipped when the
                // details are null, as happens when the constructor received null.
                if (medicalDetail != null)
                    medicalDetail.imgMedicalCentreBookmarkImageSource = "BookmarkUnselectedOrange.png";
                Logger.TraceLog("DoctorDetailViewModel IsFavouriteUnfavourite " + ex.Message);
            }
        }
    }
}
