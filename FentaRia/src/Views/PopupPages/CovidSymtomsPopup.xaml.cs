/*
 * Shows a popup whose two buttons both dismiss popup pages, either the whole popup stack or this
 * popup plus the modal page beneath it. The four constructors accept different caller contexts and
 * store them in fields, and each one wires the book button to the same handler. Clicking that
 * button disables it until the page appears again, and the hardware back button closes every popup
 * and the modal page.
 */
using FentaRia.Models;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.DoctorDetails;
using FentaRia.Views.Home;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CovidSymtomsPopup : PopupPage
    {
        private LocationData locationData;
        private RegularDoctorModel selectedDoctor;
        private int locationId;
        private int doctorId;
        private MedicalCenterDetails medicalCenterDetails;
        private AppointmentModel appointmentViewModel;
        private bool fromViewAllMedicals;
        private string callingFrom;
        private RegularDoctorModel doctorsModel;

        public CovidSymtomsPopup(RegularDoctorModel doctorsModel)
        {
            // Must run before the handler is attached, because the XAML-named btnBookAppointment
            // only exists once the component is initialized.
            InitializeComponent();
            this.doctorsModel = doctorsModel;
            btnBookAppointment.Clicked += BtnBookAppointment_Clicked2;
        }


        public CovidSymtomsPopup(MedicalCenterDetails medicalCenterDetails, LocationData locationData, bool fromViewAllMedicals)
        {
            InitializeComponent();
            this.locationData = locationData;
            this.fromViewAllMedicals = fromViewAllMedicals;
            this.medicalCenterDetails = medicalCenterDetails;
            btnBookAppointment.Clicked += BtnBookAppointment_Clicked2;
        }
        public CovidSymtomsPopup(MedicalCenterDetails medicalCenterDetails, int locationID, bool fromViewAllMedicals)
        {
            InitializeComponent();
            this.locationId = locationID;
            this.fromViewAllMedicals = fromViewAllMedicals;
            this.medicalCenterDetails = medicalCenterDetails;
            btnBookAppointment.Clicked += BtnBookAppointment_Clicked2;
        }
        public CovidSymtomsPopup(MedicalCenterDetails medicalCenterDetails, LocationData locationData, string callingFrom)
        {
            InitializeComponent();
            this.locationData = locationData;
            this.callingFrom = callingFrom;
            this.medicalCenterDetails = medicalCenterDetails;
            btnBookAppointment.Clicked += BtnBookAppointment_Clicked2;
        }

        private async void BtnBookAppointment_Clicked2(object sender, EventArgs e)
        {
            // Blocks a second tap from starting another PopAllAsync while the first is still
            // running; OnAppearing turns the button back on.
            btnBookAppointment.IsEnabled = false;
            await PopupNavigation.Instance.PopAllAsync();
        }
        private async void CustomButton_Clicked(object sender, System.EventArgs e)
        {
            try
            {
                // Pops this popup first and then the modal page on the main navigation stack, so
                // the user lands on the page beneath both.
                await PopupNavigation.Instance.PopAsync();
                await Application.Current.MainPage.Navigation.PopModalAsync();
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, because one escaping an async void
                // handler would be raised on the UI context.
                Logger.TraceLog("CovidSymptonsPopup: CustomButton_Clicked" + ex.Message);
            }

        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Re-enables the button that the book handler disabled, so it can be tapped again when
            // the popup is shown again.
            btnBookAppointment.IsEnabled = true;
        }
        protected override bool OnBackButtonPressed()
        {
            try
            {
                // The tasks are discarded rather than awaited because this override is
                // synchronous, so the catch only sees exceptions thrown before each task starts.
                _ = PopupNavigation.Instance.PopAllAsync();
                _ = Application.Current.MainPage.Navigation.PopModalAsync();
                return base.OnBackButtonPressed();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("CovidSymptonsPopup: OnBackButtonPressed" + ex.Message);
                return false;
            }

        }
    }
}
