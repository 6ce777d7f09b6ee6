/*
 * Page that binds to a view model created in its constructor and sends the hardware back button to
 * that view model instead of the default navigation.
 */
using FentaRia.CustomControl;
using FentaRia.ViewModels.Favourite;
using FentaRia.ViewModels.Home;
using FentaRia.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Favourite

{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavouritePracticeandDoctorPage : ContentPage
    {
        private readonly FavouritePracticeandDoctorModel _viewModel;
        public FavouritePracticeandDoctorPage()
        {
            InitializeComponent();
            // This iOS-specific setting gives the page dark status bar text.
            StatusBar.SetStatusBarStyle(this, StatusBarStyle.DarkText);
            _viewModel = new FavouritePracticeandDoctorModel();
            BindingContext = _viewModel;
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                // The command is queued onto the UI thread, so the override returns without
                // waiting for it to finish.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _viewModel?.ExecuteBackButtonCommand();
                });
            }
            catch (System.Exception ex)
            {
                Logger.TraceLog("UpcomingAndPastAppointmentsTabbedPage back press " + ex.Message);
            }
            // Returning true marks the press as handled, so Xamarin.Forms does not pop the page
            // itself.
            return true;
        }
    }
}
