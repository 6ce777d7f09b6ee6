/*
 * Binds the page to a new appointments view model, sets dark status bar text and clears the
 * reschedule flag; a hardware back press disposes the view model and goes to the home page,
 * logging any failure.
 */
using FentaRia.ViewModels.Home;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FentaRia.Views.Home;
using FentaRia.UtilityClasses;
using FentaRia.CustomControl;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpcomingAndPastAppointmentsTabbedPage : ContentPage
    {
        private readonly UpcomingAndPastAppointmentsPageViewModel _viewModel;
        public UpcomingAndPastAppointmentsTabbedPage()
        {
            InitializeComponent();
            StatusBar.SetStatusBarStyle(this, StatusBarStyle.DarkText);
            _viewModel = new UpcomingAndPastAppointmentsPageViewModel();
            BindingContext = _viewModel;
            // The flag is stored as the string "false" in the application properties dictionary,
            // not as a bool.
            Application.Current.Properties["IsReshedule"] = "false";
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                _viewModel.Dispose();
                App.NavigateToHomePage();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("UpcomingAndPastAppointmentsTabbedPage back press " + ex.Message);
            }
            // Returning true suppresses default back navigation, even when disposal or navigation
            // threw.
            return true;
        }
    }
}
