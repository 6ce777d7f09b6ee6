/*
 * Shows the details of one user notification: a view model built from it becomes the binding
 * context, the location name is looked up by the notification's location id, and any scheduled
 * call for its doctor, location and appointment produces a callback message. Pressing back
 * rebuilds the navigation root.
 */
using FentaRia.Services;
using FentaRia.SQLiteDB;
using FentaRia.ViewModels.Notification;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Notifications
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BehindNotificationPage : ContentPage
    {
        #region local properties

        public NotificationDetailsViewModel viewModel
        {
            get;  
            set; 
        }

        #endregion
        
        
        public BehindNotificationPage(UserNotification userNotification)
        {
            InitializeComponent();
            // The same instance serves as the binding source and as the public property.
            BindingContext = viewModel = new NotificationDetailsViewModel(userNotification);
            TblLocation location = new TblLocation();
            // If no centre matches the location id, the label text becomes null.
            location = location.GetAllMedicalCentreDetails().Where(x => x.LocationID == userNotification.LocationId).FirstOrDefault();
            lblMedicalPracticeName.Text = location?.LocationName;
            UserAppointments objUserAppointments = new UserAppointments();
            objUserAppointments.GetUserSpecificAppointments(userNotification.UserId).Where(x => x.DoctorID == userNotification.DoctorId && x.MPCID == userNotification.LocationId).FirstOrDefault();
            ScheduleCall objScheduleCall = new ScheduleCall();
            objScheduleCall = objScheduleCall.GetScheduleCall(userNotification.DoctorId, userNotification.LocationId, userNotification.AppointmentId);
            if (objScheduleCall != null)
            {
                // CallDate is stored as text; an unparseable value throws here.
                DateTime NowCallDate = DateTime.Parse(objScheduleCall.CallDate);
                // For Tuesday the 3rd this gives "Tuesday, 3" followed by GetDateSuffix(3).
                var DateSuffix = NowCallDate.ToString("dddd, d") + CommonServices.GetDateSuffix(NowCallDate.Day);
                lblrequestcall.IsVisible = true;
                lblrequestcall.Text = string.Format("You already requested for the call back on {0} " + CommonServices.GetMonthShortName( NowCallDate.ToString("MMMM")) + ". Thank you." , DateSuffix);
            }
            else
                lblrequestcall.IsVisible = false;

        }
        protected override bool OnBackButtonPressed()
        {
            // Replaces the whole page stack, and returning true stops the default back handling.
            Application.Current.MainPage = new NavigationPage(new NotificationPage());
            return true;
        }

    }
}
