/*
 * Holds one appointment's data and acts as a bindable view model for it, showing doctor, medical
 * centre, time and location. The constructor creates every command, and each one runs its handler
 * through ExecuteIfNotBusy from the base class. The handlers open popups, modal pages, the device
 * calendar or the maps app, and most of them pass this instance along. Rescheduling and rebooking
 * also write the appointment ID into Application.Current.Properties before they navigate.
 */
using FentaRia.Interfaces;
using FentaRia.Views;
using FentaRia.Views.BookAppointment;
using FentaRia.Views.Home;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Windows.Input;
using Rg.Plugins.Popup.Services;
using FentaRia.APIServices;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.BookingAppointment;
using FentaRia.ViewModels.DoctorDetails;
using FentaRia.ViewModels;
using System.Linq;

namespace FentaRia.Models
{
    public class AppointmentModel : BaseViewModel, ICarouselViewItemModel
    {
        /// <summary>
        /// This is the fallback image used while LocationPhoto is empty. A decoded photo overwrites
        /// it, so if LocationPhoto is later cleared, the last decoded image is still returned.
        /// </summary>
        private Xamarin.Forms.ImageSource image = ImageSource.FromFile("DefaultMedicalCentre.png");
        public int AppointmentID { get; set; }
        public string MedicalCentreName { get; set; }
        public string MedicalCentreAddress { get; set; }
        public int MedicalCentreId { get; set; }
        public string LocationPhoto { get; set; }
        public string Date { get; set; }
        public string Month { get; set; }
        public string Year { get; set; }
        public string Time { get; set; }
        public string Day { get; set; }
        public DateTime DateTime { get; set; }
        public string DoctorName { get; set; }
        public int DoctorId { get; set; }
        public string PhoneNumber { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string AppointmentType { get; set; }
        public int AppointmentTypeId { get; set; }
        public int AppointmentDuration { get; set; }
        public string PatientName { get; set; }
        public object CancellationMinimumNotice { get; set; }
        public object CancellationFee { get; set; }
        public string AboutUs { get; set; }
        public int duration { get; set; }
        public string suburb { get; set; }
        public string state { get; set; }
        public string postCode { get; set; }

        /// <summary>
        /// Each read with a non-empty LocationPhoto builds a new stream-based source. The base64
        /// text is decoded only when the image source calls the stream factory, so bad base64 fails
        /// at that point and not inside this getter.
        /// </summary>
        public ImageSource LocationImage
        {
            get
            {
                if (!string.IsNullOrEmpty(this.LocationPhoto))
                {
                    image = ImageSource.FromStream(() => new System.IO.MemoryStream(System.Convert.FromBase64String(this.LocationPhoto)));
                }
                return image;
            }
        }

        private bool _isCancel;
        public bool IsCancel
        {
            get => _isCancel;
            set => SetProperty(ref _isCancel, value);
        }

        private bool _IsSeeMore;
        public bool IsSeeMore
        {
            get => _IsSeeMore;
            set => SetProperty(ref _IsSeeMore, value);
        }

        /// <summary>
        /// Each handler is wrapped in ExecuteIfNotBusy, so whether a tap actually runs depends on
        /// that base-class busy guard.
        /// </summary>
        public AppointmentModel()
        {

            AddToCalendarCommand = new AsyncCommand(() => ExecuteIfNotBusy(() => ExecuteAddToCalendarCommand()));

            BtnCallAppointmentCommand = new AsyncCommand(() => ExecuteIfNotBusy(() => ExecuteBtnCallAppointmentCommand()));

            BtnLocationCommand = new AsyncCommand(() => ExecuteIfNotBusy(() => ExecuteBtnLocationCommand()));

            AppointmentTappedCommand = new AsyncCommand(() => ExecuteIfNotBusy(() => ExecuteAppointmentTappedCommand()));

            CancelTappedCommand = new AsyncCommand(() => ExecuteIfNotBusy(() => ExecuteCancelTappedCommand()));

            ResheduleCommand = new AsyncCommand(() => ExecuteIfNotBusy(() => ExecuteResheduleCommand()));

            RebookCommand = new AsyncCommand(() => ExecuteIfNotBusy(() => ExecuteRebookCommand()));

            PastAppointmentTappedCommand = new AsyncCommand(() => ExecuteIfNotBusy(() => ExecutePastAppointmentTappedCommand()));
        }

        public ICommand AddToCalendarCommand { get; set; }

        /// <summary>
        /// The method does nothing unless a user is logged in. The event name becomes "first last"
        /// when a user record is found and an empty string otherwise. Any failure, including a
        /// failed calendar lookup or call, is logged by its message and swallowed.
        /// </summary>
        public async Task ExecuteAddToCalendarCommand()
        {
            try
            {
                if (UserService.Instance.IsUserLoggedIn())
                {
                    UserModel userResult = UserService.Instance.GetUser();

                    var fullName = string.Empty;
                    if (userResult != null)
                    {
                        var firstName = userResult.firstName;
                        var lastName = userResult.lastName;
                        fullName = $"{firstName} {lastName}";
                    }

                    var multipleSelectedCalendar = DependencyService.Get<IAddEventToCalendar>();
                    multipleSelectedCalendar.AddEvent(this, fullName);
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("AppointmentDetailsPage-AddToCalendar_Click" + ex.Message);
            }
        }

        public ICommand BtnCallAppointmentCommand { get; set; }

        async Task ExecuteBtnCallAppointmentCommand()
        {
            try
            {
                // The popup receives the centre name, doctor name and phone number taken from this
                // appointment.
                await PopupNavigation.Instance.PushAsync(new Views.PopupPages.CustomDisplayActionSheetPopup(MedicalCentreName, DoctorName, PhoneNumber,null));
            }
            catch (Exception ex)
            {
                Logger.TraceLog("AppointmentDetailsPage-BtnCall_Clicked" + ex.Message);
            }
        }

        public ICommand BtnLocationCommand { get; set; }

        private async Task ExecuteBtnLocationCommand()
        {
            try
            {
                double latitude = Latitude;
                // A positive latitude is negated, so the point always lands at or south of the
                // equator. For example, 33.87 becomes -33.87, while -33.87 is left unchanged.
                // Longitude is passed through as is.
                if (latitude > 0)
                {
                    latitude = -1 * latitude;
                }
                double longitude = Longitude;
                var location = new Location(latitude, longitude);
                // The centre name becomes the label that the maps app shows for the pin.
                var options = new MapLaunchOptions { Name = MedicalCentreName };
                await Map.OpenAsync(location, options);
            }
            catch (Exception ex)
            {
                Logger.TraceLog("AppointmentDetailsPage-BtnLocation_Clicked" + ex.Message);
            }
        }

        public ICommand AppointmentTappedCommand { get; set; }
        /// <summary>
        /// This opens the same details page as ExecutePastAppointmentTappedCommand, and only the
        /// flag differs: true here, false there. Unlike the popup handlers, neither method catches
        /// navigation errors.
        /// </summary>
        public async Task ExecuteAppointmentTappedCommand()
        {
            var nextPage = new UpcomingPastAppointmentDetails(this, true);
            await Application.Current.MainPage.Navigation.PushModalAsync(nextPage);
        }

        public ICommand PastAppointmentTappedCommand { get; set; }
        public async Task ExecutePastAppointmentTappedCommand()
        {
            var nextPage = new UpcomingPastAppointmentDetails(this,false);
            await Application.Current.MainPage.Navigation.PushModalAsync(nextPage);
        }

        public ICommand CancelTappedCommand { get; set; }
        public async Task ExecuteCancelTappedCommand()
        {
            try
            {
                // The cancel popup gets this instance, so it works directly on this appointment's
                // data.
                await PopupNavigation.Instance.PushAsync(new Views.PopupPages.CancelAppointmentPopup(this));
            }
            catch (Exception ex)
            {
                Logger.TraceLog("AppointmentDetailPage - Cancel button clicked " + ex.Message);
            }
        }

        public ICommand SeeMoreLinkTapped { get; set; }

        public ICommand ResheduleCommand { get; set; }
        /// <summary>
        /// The appointment ID is stored before BookAppointmentPage is pushed. The analytics event
        /// is sent only after the modal push completes. Its appointment type fields come from the
        /// shared BookAppointmentViewModel, and the null-conditionals send null for them when that
        /// view model or its selected type is missing.
        /// </summary>
        public async Task ExecuteResheduleCommand()
        {
            Application.Current.Properties["AppointmentId"] = this.AppointmentID;
            var nextPage = new BookAppointmentPage(this);
            await Application.Current.MainPage.Navigation.PushModalAsync(nextPage);
            var firebaseService = DependencyService.Get<IFirebaseAnalytics>();
            // Analytics are skipped entirely when no IFirebaseAnalytics implementation is
            // returned.
            if (firebaseService != null)
            {
                firebaseService.BookingConfirmedAndRescheduleEvent("RescheduleBooking", this.MedicalCentreName, this.MedicalCentreId.ToString(), SettingsImplementation.BookAppointmentViewModel?.selectedAppointmentType?.Title, SettingsImplementation.BookAppointmentViewModel?.selectedAppointmentType?.AppointmentTypeId.ToString(), this.DoctorName, this.DoctorId.ToString());
            }
        }

        public ICommand RebookCommand { get; set; }
        public async Task ExecuteRebookCommand()
        {
            // The rebook flag and the appointment ID are written even when the navigation below is
            // skipped, so they stay in the app-wide properties either way.
            Application.Current.Properties["IsReshedule"] = "RebookPass";
            Application.Current.Properties["AppointmentId"] = this.AppointmentID;
            // The page is pushed only if the top modal is not already MedicalCenterDetails, which
            // stops duplicate copies from stacking. With an empty modal stack the first test is
            // true, so Last() is never called on an empty sequence.
            if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(MedicalCenterDetails))
            {
                // The location is fetched by this appointment's MedicalCentreId before the page is
                // built, so the details page opens with that centre's data.
                var location = await LocationService.Instance.GetLocationById(this.MedicalCentreId);
                var nextPage = new MedicalCenterDetails(location, false, null);
                await Application.Current.MainPage.Navigation.PushModalAsync(nextPage);
            }
        }

    }
}
