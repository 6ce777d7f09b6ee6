/*
 * Shows a Xamarin.Forms page with dark status-bar text, bound to a SelectAppointmentViewModel that
 * is either empty or built from a booking request and booking view model. On appearing, it logs a
 * screen view. A flag changes back navigation: when set, the back command pops three modal pages
 * and the hardware back button pops two before default handling; otherwise the command pops one.
 */
using System.Windows.Input;
using FentaRia.CustomControl;
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.Resources;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.BookingAppointment;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Application = Xamarin.Forms.Application;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.BookAppointment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectAppointmentRelation : ContentPage
    {
        /// <summary>
        /// Set by the bool constructor; public, so callers can also assign it after construction.
        /// </summary>
        public bool IsCallingFromOTP = false;
        
        public SelectAppointmentRelation()
        {
            InitializeComponent();
            StatusBar.SetStatusBarStyle(this, StatusBarStyle.DarkText);
            BindingContext = new SelectAppointmentViewModel();
        }

        public SelectAppointmentRelation(BookingRequestModel bookingRequestModel, BookAppointmentViewModel bookAppointmentViewModel)
        {
            InitializeComponent();
            StatusBar.SetStatusBarStyle(this, StatusBarStyle.DarkText);
            BindingContext = new SelectAppointmentViewModel(bookingRequestModel, bookAppointmentViewModel);
        }

        public SelectAppointmentRelation(bool IsCallingFromOTP)
        {
            InitializeComponent();
            StatusBar.SetStatusBarStyle(this, StatusBarStyle.DarkText);
            // The parameter shadows the field, so "this." is needed or the value would be assigned
            // to itself and the flag would stay false.
            this.IsCallingFromOTP = IsCallingFromOTP;
            BindingContext = new SelectAppointmentViewModel();
        }

        public ICommand BackButtonCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    if (IsCallingFromOTP)
                    {
                        // Each pop is awaited, so the three happen in sequence without animation.
                        for (int currModal = 0; currModal < 3; currModal++)
                        {
                            await Application.Current.MainPage.Navigation.PopModalAsync(false);
                        }
                    }
                    else
                    {
                        await Application.Current.MainPage.Navigation.PopModalAsync();
                    }
                });
            }
        }


        protected override bool OnBackButtonPressed()
        {
            if (IsCallingFromOTP)
            {
                // Neither pop is awaited, so both start right away and the base handler runs
                // without waiting for them.
                Application.Current.MainPage.Navigation.PopModalAsync();
                Application.Current.MainPage.Navigation.PopModalAsync();
            }

            return base.OnBackButtonPressed();
        }

        protected override void OnAppearing()
        {
            try
            {
                DependencyService.Get<IFirebaseAnalytics>().TrackScreenView("AppointmentSelectRelationScreen", "SelectAppointmentRelation");

            }
            catch (System.Exception ex)
            {
                Logger.TraceLog("SelectAppointmentRelation - OnAppearing :- " + ex.Message);
            }
            base.OnAppearing();
        }
    }
}
