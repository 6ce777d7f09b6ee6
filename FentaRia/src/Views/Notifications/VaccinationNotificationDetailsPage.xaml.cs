/*
 * Code-behind for a Xamarin.Forms page whose constructor only loads the compiled XAML; this class
 * never assigns the viewModel property.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FentaRia.Helpers;
using Acr.UserDialogs;
using Xamarin.Essentials;


using LiteDB;
using FentaRia.ViewModels.Notification;

namespace FentaRia.Views.Notifications
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VaccinationNotificationDetailsPage : ContentPage
    {
        public NotificationDetailsViewModel viewModel { get; set; }
        public VaccinationNotificationDetailsPage()
        {
            // Builds the controls declared in the page's XAML, so named elements stay null until
            // this call has run.
            InitializeComponent();
           
        }


    }
}
