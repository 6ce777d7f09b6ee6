/*
 * Asks the user to confirm cancelling one appointment. On Yes it checks connectivity and sends a
 * delete request with the appointment and medical centre IDs. If the token was unauthorised, it
 * re-validates the user and retries once. It then shows a toast with the result, pops this popup
 * and the modal pages above the appointments tab page, and raises a RefreshAppointments
 * notification. No and back actions only close the popup.
 */
using FentaRia.APIServices;
using FentaRia.Helpers;
using FentaRia.Models;
using FentaRia.UtilityClasses;
using FentaRia.Views.Home;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CancelAppointmentPopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Set from the constructor argument and read only when Yes is pressed.
        /// </summary>
        AppointmentModel upcomingAppointmentsModel;
        public CancelAppointmentPopup(AppointmentModel upcomingAppointment)
        {

            InitializeComponent();
            this.upcomingAppointmentsModel = upcomingAppointment;
            lblMessage.Text = "Are you sure you want to cancel this appointment?";
            
        }

        private async void BtnYesOptionClicked(object sender, EventArgs e)
        {
            try
            {
                if (!Settings.Instance.IsInternetAvailable())
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
                    return;
                }

                DeleteBookingRequestModel booking = new DeleteBookingRequestModel
                {
                    appointmentID = upcomingAppointmentsModel.AppointmentID,
                    locationID =  upcomingAppointmentsModel.MedicalCentreId
                };

                bool appointmentBooked = await BookingService.Instance.DeleteAppointment(booking);

                // Retries only when the failure came with the unauthorised flag. If re-validation
                // fails, the method returns early, so the popup stays open and no refresh is
                // raised.
                if (appointmentBooked == false && Settings.isAPITokenUnAuthorised == true)
                {
                    bool flage = await  Helpers.Settings.Instance.ValidateUserWhenUnAuthorised();
                   
                    if (!flage)
                    {
                       await Helpers.Settings.Instance.ValidateUser();
                        return;

                    }
                    appointmentBooked = await BookingService.Instance.DeleteAppointment(booking);

                }

                if (appointmentBooked)
                {
                    ToastMessage.Toast("Appointment has been canceled.");
                  

                }
                else
                {
                    ToastMessage.Toast("An error has occurred. The appointment has not been canceled.");

                }
                // Pops this popup before clearing the modal pages beneath it.
                await PopupNavigation.Instance.PopAsync(true);
                await ClosePopup();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("CancelAppointmentPopup-Yes oprion Clicked " + ex.Message);
            }
            // Runs after success, failure or a caught exception. It is skipped by the two early
            // returns.
            Services.Utilities.Notify(Services.EventType.RefreshAppointments);
        }

        /// <summary>
        /// Pops modal pages until the stack is empty or an UpcomingAndPastAppointmentsTabbedPage is
        /// on top. Only the first pop is animated. For example, with two modals above the tab page,
        /// the first pop animates and the second does not.
        /// </summary>
        async Task ClosePopup()
        {
            bool animate = true;
            while (true)
            {
                var page = Application.Current.MainPage.Navigation.ModalStack.LastOrDefault();
                if (page == null || page is UpcomingAndPastAppointmentsTabbedPage)
                    break;

                await Application.Current.MainPage.Navigation.PopModalAsync(animate);
                animate = false;
            }

        }

        private async void btnNoOptionClicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync(true);
        }

        protected override bool OnBackgroundClicked()
        {
            PopupNavigation.Instance.PopAsync(true);
            // The popup is already being popped, so this returns false.
            return false;
        }

        protected override bool OnBackButtonPressed()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                PopupNavigation.Instance.PopAsync(true);
            }
            // Returning true marks the back press as handled, so the page underneath does not also
            // navigate back.
            return true;
        }
    }
}
