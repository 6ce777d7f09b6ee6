/*
 * Shows the check-in notification screen for one appointment, built entirely from locally stored
 * records. The constructor resolves the notification and marks it read. It then fills the timing
 * from the stored appointment, binds a NotificationDetailsViewModel, and finds the doctor name
 * through the stored location doctor lists. OnAppearing asks that view model whether check-in is
 * allowed, so it depends on the constructor having set viewModel. Back replaces the main page with
 * a new notifications page instead of popping this one.
 */
namespace FentaRia.Views.Notifications
{
    using FentaRia.Models;
    using FentaRia.Persistence;
    using FentaRia.Services;
    using FentaRia.SQLiteDB;
    using FentaRia.UtilityClasses;
    using FentaRia.ViewModels.Notification;
    using System;
    using System.Linq;
    using Xamarin.Forms;

    public partial class CheckInNotificationPage : ContentPage
    {
        /// <summary>
        /// Set only if the constructor reaches the view model step; an earlier exception leaves it
        /// null, and OnAppearing's call then throws and is logged.
        /// </summary>
        public NotificationDetailsViewModel viewModel { get; set; }
        /// <summary>
        /// Builds the whole screen from local data. A null notification is looked up by appointment
        /// id and type 6; if none is found one holding only the appointment id is used, so later
        /// code never dereferences null. Any failure is only logged, leaving the page partly filled.
        /// </summary>
        public CheckInNotificationPage(UserNotification userNotification, int appointmentId)
        {
            try
            {
                this.InitializeComponent();
                if (userNotification == null)
                {
                    var listData = LocalDBManager<UserNotification>.Instance.ReadListOfData();
                    if (listData != null && listData.Count > 0)
                    {
                        // Only the first stored notification matching both the appointment id and
                        // the CheckInGo type is used.
                        userNotification = listData.Find(x => x.AppointmentId == appointmentId && x.NotificationType == (int)Enums.NotificationType.CheckInGo);
                    }
                    if (userNotification == null)
                    {
                        userNotification = new UserNotification { AppointmentId = appointmentId };
                    }
                }
                // Marks the notification read once. A placeholder has NotificationID 0, so the
                // update finds no stored record.
                if (userNotification != null && userNotification.AppointmentId > 0 && userNotification.ReadUnreadStatus != "true")
                {
                    userNotification.IsRead = true;
                    userNotification.IsUnRead = false;
                    userNotification.ReadUnreadStatus = "true";
                    LocalDBManager<UserNotification>.Instance.UpdateData(userNotification);
                }
                string locationName = string.Empty;
                AppointmentDetails appointmentDetails = null;
                var allAppointments = LocalDBManager<AppointmentDetails>.Instance.ReadListOfData();
                if (allAppointments != null && allAppointments.Count > 0)
                {
                    appointmentDetails = allAppointments.Find(x => x.appointmentId == appointmentId);
                }

                if (appointmentDetails != null)
                {
                    // Both ids are replaced together when either is missing; for example
                    // LocationId 5 with DoctorId 0 gets both the location and the doctor from the
                    // appointment.
                    if (userNotification.LocationId <= 0 || userNotification.DoctorId <= 0)
                    {
                        userNotification.LocationId = appointmentDetails.locationId;
                        userNotification.DoctorId = appointmentDetails.resourceId;
                    }
                    locationName = appointmentDetails.locationName;

                    DateTime dateTimeVal = appointmentDetails.dateTime;

                    // Only the date part is compared, so an earlier time today still counts as
                    // today; for example 08:00 today viewed at 15:00 shows "Today 8.00 AM ".
                    if (dateTimeVal.Date == DateTime.Today)
                    {
                        timing.Text = String.Format("Today {0} ", dateTimeVal.ToString("h.mm tt"));
                    }
                    else
                    {
                        // Any day other than today takes this branch, which writes the full date
                        // with a day suffix, replaces both status texts and greys out and disables
                        // the booking button.
                        timing.Text = dateTimeVal.ToString("ddd, d") + CommonServices.GetDateSuffix(dateTimeVal.Day) + dateTimeVal.ToString(" MMMM yy - h:mmtt");

                        txtcheck.Text = "Your appointment date time is passed.";
                        txruning.Text = "";
                        mtBtnBookAppointment.BackgroundColor = Color.FromHex("#1A5705DB");
                        mtBtnBookAppointment.IsEnabled = false;
                    }
                }
                // Built after the id fill-in above, so the view model sees the location and doctor
                // taken from the appointment.
                viewModel = new NotificationDetailsViewModel(userNotification);
                this.BindingContext = viewModel;

                ResourceModel resource = null;
                // With a zero DoctorId the doctor lookup is skipped and the practice name label is
                // left unset.
                if (userNotification != null && userNotification.DoctorId != 0)
                {
                    LocationDoctorsModel locationDoctorsModel = LocalDBManager<LocationDoctorsModel>.Instance.ReadData(userNotification.LocationId);
                    // With no record for this location, the doctor is searched in the first stored
                    // location's list, if any.
                    if (locationDoctorsModel == null)
                    {
                        resource = LocalDBManager<LocationDoctorsModel>.Instance.ReadListOfData().FirstOrDefault()?.doctorList.Find(x => x.resourceId == userNotification.DoctorId);
                    }
                    else
                    {
                        resource = locationDoctorsModel.doctorList.Find(x => x.resourceId == userNotification.DoctorId);
                    }
                    doctorname.Text = resource?.name;
                    // Name fallback order: the stored doctor list entry, then the appointment's
                    // resource name, then the fixed text below.
                    if (string.IsNullOrEmpty(doctorname.Text))
                    {
                        doctorname.Text = appointmentDetails?.resourceName;
                    }

                    lblMedicalPracticeName.Text = locationName;
                }
                if (string.IsNullOrEmpty(doctorname.Text))
                {
                    doctorname.Text = "To be advised";
                }
                // This runs after the date branch, so for a CheckInGo notification these texts
                // replace any set there.
                if (userNotification.NotificationType == (int)Enums.NotificationType.CheckInGo)
                {
                    lblhaveyouArrived.Text = "You have arrived";
                    txtcheck.Text = "If you have arrived, please click check-in below and wait to be called";
                    txruning.Text = "We value your time and if the doctor is running late we will notify you.";
                }
                else
                {
                    lblhaveyouArrived.Text = "Have you arrived?";
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("CheckInNotificationPage: Constructor" + ex.Message);
                Acr.UserDialogs.Infrastructure.Log.Debug("CheckInNotification Constructor", ex.Message);
            }
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // Runs on every appearance, so returning to the page re-evaluates whether check-in
                // is allowed.
                viewModel.CheckIsAllowToCheckIn();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("CheckInNotificationPage: OnAppearing" + ex.Message);
                Acr.UserDialogs.Infrastructure.Log.Debug("CheckInNotification OnAppearing", ex.Message);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                // Replaces the whole navigation stack rather than popping. Returning true, even
                // when this fails, stops the default back handling, so back never leaves the app
                // from this page.
                Application.Current.MainPage = new NavigationPage(new NotificationPage());
                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }
    }
}
