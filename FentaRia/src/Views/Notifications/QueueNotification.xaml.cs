/*
 * Shows a queue notification's details. The constructor wraps the given notification in a details
 * view model, which becomes the binding context. It then looks up the medical centre whose
 * LocationID equals the notification's LocationId and shows that centre's name in the practice
 * label.
 */
using FentaRia.SQLiteDB;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.Notification;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;

namespace FentaRia.Views.Notifications
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QueueNotification : ContentPage
    {
        public QueueNotification(UserNotification userNotification)
        {
            InitializeComponent();
            // Assigning both in one statement keeps BindingContext and the viewModel property on
            // the same instance, so bindings and code-behind see one object.
            BindingContext = viewModel = new NotificationDetailsViewModel(userNotification);
            string message = string.Empty;
            for (int i = 0; i < userNotification.Description.Length; i++)
            {
                if (Char.IsDigit(userNotification.Description[i]))
                {
                    message += userNotification.Description[i].ToString();
                }
            }
            var formattedString = new FormattedString();
            formattedString.Spans.Add(new Span { Text = "You are ", TextColor = Color.FromHex("#030D4F") });
            formattedString.Spans.Add(new Span { Text = "default, " ,GestureRecognizers= { new TapGestureRecognizer { Command = new Command(async () => {  await DisplayAlert("Tapped", "This is a tapped Span.", "OK"); }) } } });
            formattedString.Spans.Add(new Span { Text = "italic small.", FontAttributes = FontAttributes.Italic, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });

            var SelectedMedicalCentreInformation = new TblLocation();
            // The new TblLocation only serves to call the lookup and is then replaced.
            // FirstOrDefault yields null when nothing matches, e.g. LocationId 7 with no location
            // whose ID is 7.
            SelectedMedicalCentreInformation = SelectedMedicalCentreInformation.GetAllMedicalCentreDetails().Where(x => x.LocationID == userNotification.LocationId).FirstOrDefault();

            // The null-conditional access leaves the label text null instead of throwing when no
            // centre matched.
            lblMedicalPracticeName.Text = SelectedMedicalCentreInformation?.LocationName;

            var userAppointment = new UserAppointments();
            userAppointment = userAppointment.GetUserSpecificAppointments(userNotification.UserId).Where(x => x.DoctorID == userNotification.DoctorId && x.MPCID == userNotification.LocationId).FirstOrDefault();
 
        }

        public NotificationDetailsViewModel viewModel { get; set; }
    }
}
