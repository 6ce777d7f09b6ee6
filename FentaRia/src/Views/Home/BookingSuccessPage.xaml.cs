/*
 * Shows the confirmation screen for a booked appointment, built from a booking view model, a ready
 * appointment model, or just an appointment id. In the id path, the constructor starts an async
 * load that runs on after the constructor returns. It marks the matching scheduling notification
 * as read in the local database, then finds the appointment in local storage or from the booking
 * service. It flattens that appointment into a display model and binds it once loading ends. Back
 * navigation closes modal pages down to the appointments tab page, and each appearance is logged
 * as a screen view.
 */
using FentaRia.APIServices;
using FentaRia.CustomControl;
using FentaRia.Helpers;
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.Persistence;
using FentaRia.Services;
using FentaRia.SQLiteDB;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.BookingAppointment;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingSuccessPage : ContentPage
    {
        #region Fields
        /// <summary>
        /// Stays null in the id path when no appointment is found, because the fallback binding
        /// context there is not stored in this field.
        /// </summary>
        BookingSuccessViewModel bookingSuccessViewModel;

        #endregion

        #region Constructor

        public BookingSuccessPage(BookAppointmentViewModel bookAppointmentViewModel)
        {
            InitializeComponent();
            bookingSuccessViewModel = new BookingSuccessViewModel(bookAppointmentViewModel);
            BindingContext = bookingSuccessViewModel;
            StatusBar.SetStatusBarStyle(this, StatusBarStyle.WhiteText);
        }

        /// <summary>
        /// Only this path hides the navigation bar. SetDataForPage is not awaited, so the page is
        /// shown with no binding context until the lookup finishes.
        /// </summary>
        public BookingSuccessPage(int appointmentID, string callFrom)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            SetDataForPage(appointmentID, callFrom);
            StatusBar.SetStatusBarStyle(this, StatusBarStyle.WhiteText);
        }

        /// <summary>
        /// An async void method, so the try/catch is the only thing that sees its failures; any
        /// exception, including one from the lookup, is written to the console and leaves the page
        /// as it was.
        /// </summary>
        private async void SetDataForPage(int appointmentID, string callFrom)
        {
            try
            {
                // Mark the appointment's notification as read
                UserNotification userNotification = LocalDBManager<UserNotification>.Instance.ReadListOfData().Find(x => (x.AppointmentId == appointmentID && x.NotificationType == (int)Enums.NotificationType.AppointmentScheduling));
                // Find takes the first scheduling notification for this id. The status check skips
                // the database write when the notification is already read.
                if (userNotification != null && userNotification.ReadUnreadStatus != "true")
                {
                    userNotification.IsRead = true;
                    userNotification.IsUnRead = false;
                    userNotification.ReadUnreadStatus = "true";
                    LocalDBManager<UserNotification>.Instance.UpdateData(userNotification);
                }
                var appointment = await CreateUpcomingAppointmentDataModel(appointmentID);
                if (appointment != null)
                {
                    bookingSuccessViewModel = new BookingSuccessViewModel(appointment);
                    BindingContext = bookingSuccessViewModel;
                }
                else
                {
                    // A parameterless view model is bound so the page still has a context when the
                    // appointment cannot be found.
                    BindingContext = new BookingSuccessViewModel();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("upcomingAppointmentsModel" + ex.Message);
            }
        }

        public BookingSuccessPage(AppointmentModel upcomingAppointmentsModel)
        {
            InitializeComponent();
            bookingSuccessViewModel = new BookingSuccessViewModel(upcomingAppointmentsModel);
            BindingContext = bookingSuccessViewModel;
            StatusBar.SetStatusBarStyle(this, StatusBarStyle.WhiteText);
        }

        /// <summary>
        /// Returns null when the appointment is in neither local storage nor the fetched page, or
        /// when re-authorising fails.
        /// </summary>
        private async System.Threading.Tasks.Task<AppointmentModel> CreateUpcomingAppointmentDataModel(int appointmentID)
        {
            AppointmentDetails appointmentDetails = null;
            var appointments = LocalDBManager<AppointmentDetails>.Instance.ReadListOfData();
            if (appointments != null && appointments.Count > 0)
            {
                appointmentDetails = appointments.Find(x => x.appointmentId == appointmentID);
            }

            if (appointmentDetails == null)
            {
                // Only the first page of 10 future appointments is fetched, so an id that falls
                // outside it is not found.
                var value = await BookingService.Instance.GetAppointment(includePastAppointments: false, includeFutureAppointments: true,
                    pageNumber: 1, pageSize: 10, isRefreshRequired: true);
                // A null result with the unauthorised flag set triggers one silent
                // re-authorisation and a single retry. If that fails, full user validation runs
                // and the method gives up.
                if (value == null && Settings.isAPITokenUnAuthorised)
                {
                    var result = await Settings.Instance.ValidateUserWhenUnAuthorised();
                    if (!result)
                    {
                        await Settings.Instance.ValidateUser();
                        return null;
                    }

                    value = await BookingService.Instance.GetAppointment(includePastAppointments: false, includeFutureAppointments: true,
                        pageNumber: 1, pageSize: 10, isRefreshRequired: true);
                }

                // The null-conditional covers a retry that still returns null.
                appointmentDetails = value?.Find(x => x.appointmentId == appointmentID);
            }

            if (appointmentDetails != null)
            {
                AppointmentModel upcomingAppointmentsModel = new AppointmentModel();

                upcomingAppointmentsModel.AppointmentID = appointmentDetails.appointmentId;
                upcomingAppointmentsModel.AppointmentType = appointmentDetails.appointmentTypeName;
                upcomingAppointmentsModel.MedicalCentreName = appointmentDetails.locationName;
                upcomingAppointmentsModel.MedicalCentreAddress = appointmentDetails.address;
                upcomingAppointmentsModel.MedicalCentreId = appointmentDetails.locationId;
                upcomingAppointmentsModel.LocationPhoto = appointmentDetails.locationPhotoData;
                upcomingAppointmentsModel.DateTime = appointmentDetails.dateTime;
                // The date is split into display parts; for example, a Monday the 7th at 14:05
                // gives Day "Monday" and Date "7", with no zero padding.
                upcomingAppointmentsModel.Day = appointmentDetails.dateTime.DayOfWeek.ToString();
                upcomingAppointmentsModel.Date = appointmentDetails.dateTime.Day.ToString();
                // The full month name from the "MMMM" format is passed to the helper to get the
                // short form.
                upcomingAppointmentsModel.Month = CommonServices.GetMonthShortName(appointmentDetails.dateTime.ToString("MMMM"));
                upcomingAppointmentsModel.Year = appointmentDetails.dateTime.Year.ToString();
                // The "h.mmtt" format, lowercased, turns 14:05 into "2.05pm" under an English
                // culture. The AM/PM text follows the current culture.
                upcomingAppointmentsModel.Time = appointmentDetails.dateTime.ToString("h.mmtt").ToLower();
                upcomingAppointmentsModel.DoctorName = appointmentDetails.resourceName;
                upcomingAppointmentsModel.DoctorId = appointmentDetails.resourceId;
                upcomingAppointmentsModel.PhoneNumber = appointmentDetails.phone;
                upcomingAppointmentsModel.Latitude = appointmentDetails.latitude;
                upcomingAppointmentsModel.Longitude = appointmentDetails.longitude;
                upcomingAppointmentsModel.AppointmentDuration = appointmentDetails.duration;
                upcomingAppointmentsModel.PatientName = appointmentDetails.patientName;
                upcomingAppointmentsModel.CancellationMinimumNotice = appointmentDetails.cancellationMinimumNotice;
                upcomingAppointmentsModel.CancellationFee = appointmentDetails.cancellationFee;
                upcomingAppointmentsModel.suburb = appointmentDetails.suburb;
                upcomingAppointmentsModel.state = appointmentDetails.state;
                upcomingAppointmentsModel.postCode = appointmentDetails.postCode;
                // Appointments loaded here are always marked as not cancelled.
                upcomingAppointmentsModel.IsCancel = false;
                return upcomingAppointmentsModel;
            }

            return null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returning true tells Xamarin the back press is handled, so the base result is ignored
        /// and only the modal pops below take effect.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            try
            {
                base.OnBackButtonPressed();
                var shouldAnimate = true;
                // Each pass checks the current top of the modal stack. It stops once the stack is
                // empty or the appointments tab page is on top, so that page stays open.
                while (true)
                {
                    var lastModalPage = Xamarin.Forms.Application.Current.MainPage.Navigation.ModalStack.LastOrDefault();
                    if (lastModalPage == null || lastModalPage is UpcomingAndPastAppointmentsTabbedPage)
                    {
                        break;
                    }
                    // The first pop is animated and later ones are not, so several screens close
                    // with a single visible transition.
                    Xamarin.Forms.Application.Current.MainPage.Navigation.PopModalAsync(shouldAnimate);
                    shouldAnimate = false;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the method still reports the back press as handled.
                Logger.TraceLog("Error HomePage-OnBackButtonPressed " + ex.Message.ToString());
            }

            return true;
        }

        #endregion

        #region Overridden Methods

        protected override void OnAppearing()
        {
            // The analytics service is fetched as the global instance each time the page appears,
            // so returning to this page logs the view again.
            DependencyService.Get<IFirebaseAnalytics>(DependencyFetchTarget.GlobalInstance).TrackScreenView("BookingSuccessScreen", "BookingSuccess");
            base.OnAppearing();
        }

        #endregion
    }
}
