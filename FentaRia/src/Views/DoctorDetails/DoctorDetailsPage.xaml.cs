/*
 * Shows one doctor's details, built either from a doctor model already in hand or from a doctor
 * id. Both constructors create the view model, bind the page to it and subscribe to the view
 * model's "RefreshLocations" message. On that message the page rebuilds the medical-center rows
 * from the view model's MedicalList, or shows the no-data label. OnAppearing records a screen view
 * and fetches the doctor's data only when the page was built from an id. Both constructors push a
 * no-internet popup when the connectivity check fails.
 */
using System;
using FentaRia.Resources;
using FentaRia.Views.PopupPages;
using FentaRia.ViewModels.DoctorDetails;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FentaRia.ContentViews;
using Rg.Plugins.Popup.Extensions;
using Device = Xamarin.Forms.Device;
using Application = Xamarin.Forms.Application;
using TabbedPage = Xamarin.Forms.TabbedPage;
using UniversalBeacon.Library.Core.Entities;
using UniversalBeacon.Library.Core.Interfaces;
using PopupPage = Rg.Plugins.Popup.Pages.PopupPage;
using FentaRia.CustomControl;

namespace FentaRia.Views.DoctorDetails
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DoctorDetailsPage : ContentPage
    {
        private DoctorDetailsViewModel doctorDetailsViewModel;
        private NavigationPage navigation ;
        double previousScrollPosition =0;
       
        public DoctorDetailsPage(RegularDoctorModel doctorsModel)
        {
            // Minus one marks a page built from a model, so OnAppearing never fetches data for it.
            DoctorId = -1;
            InitializeComponent();
            lstLocationShimmer.ItemTemplate = new DataTemplate(BriefFormat);
            navigation = Application.Current.MainPage as NavigationPage;
            doctorDetailsViewModel = new DoctorDetailsViewModel(doctorsModel);
            BindingContext = doctorDetailsViewModel;
            lstMedicalCenter.Children.Clear();
            // Each message clears and rebuilds every row from MedicalList, so repeated messages
            // replace the rows rather than append to them. Each row's medicalSelectedCommand is
            // routed to the view model's handler.
            MessagingCenter.Subscribe<DoctorDetailsViewModel>(this, "RefreshLocations", obj =>
            {
                if (doctorDetailsViewModel.MedicalList != null && doctorDetailsViewModel.MedicalList.Count > 0)
                {
                    lstMedicalCenter.Children.Clear();
                    lblNoData.IsVisible = false;
                    foreach (DoctorMedicalDetails record in doctorDetailsViewModel.MedicalList)
                    {
                        var recordList = new MedicalPracticeDetailListItemView(record);
                        recordList.medicalSelectedCommand += doctorDetailsViewModel.MedicalPracticeDetailListItemView_medicalSelectedCommand;
                        lstMedicalCenter.Children.Add(recordList);
                    }
                }
                else
                {
                    // The no-data label appears only once the location shimmer is hidden, so an
                    // empty list still loading keeps the shimmer on screen instead.
                    if (!doctorDetailsViewModel.LocationShimmerListVisible)
                    {
                        lblNoData.IsVisible = true;
                    }
                }
            });


            lblLanguages.TextColor=Color.White;
            lblNotesForPatients.TextColor = Color.FromHex("#4D4D4D");
            // With no patient notes, the read-more text is blanked so no expand prompt shows under
            // an empty note.
            if (string.IsNullOrEmpty(doctorDetailsViewModel.PatientNotes))
            {
                lblNotesForPatients.ReadMoreText = "";
            }
            
            // The popup push is not awaited, so construction finishes while the popup opens over
            // the current main page.
            if (!Helpers.Settings.Instance.IsInternetAvailable())
            {
                Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
            }
        }
        /// <summary>
        /// Stays -1 unless the id constructor sets it; OnAppearing fetches only for values above
        /// zero, so an id of 0 or below also loads nothing.
        /// </summary>
        public int DoctorId = -1;
        public DoctorDetailsPage(int doctorID)
        {
            InitializeComponent();
            lstLocationShimmer.ItemTemplate = new DataTemplate(BriefFormat);
            navigation = Application.Current.MainPage as NavigationPage;
            DoctorId = doctorID;
            // Only the id reaches the view model here; the doctor's data arrives when OnAppearing
            // calls GetDoctorData.
            doctorDetailsViewModel = new DoctorDetailsViewModel(doctorID);
            BindingContext = doctorDetailsViewModel;
            lstMedicalCenter.Children.Clear();
            MessagingCenter.Subscribe<DoctorDetailsViewModel>(this, "RefreshLocations", obj =>
            {
                if (doctorDetailsViewModel.MedicalList != null && doctorDetailsViewModel.MedicalList.Count > 0)
                {
                    lstMedicalCenter.Children.Clear();
                    lblNoData.IsVisible = false;
                    foreach (DoctorMedicalDetails record in doctorDetailsViewModel.MedicalList)
                    {
                        var recordList = new MedicalPracticeDetailListItemView(record);
                        recordList.medicalSelectedCommand += doctorDetailsViewModel.MedicalPracticeDetailListItemView_medicalSelectedCommand;
                        lstMedicalCenter.Children.Add(recordList);
                    }
                }
                else
                {
                    if (!doctorDetailsViewModel.LocationShimmerListVisible)
                    {
                        lblNoData.IsVisible = true;
                    }
                }
            });
            if (!Helpers.Settings.Instance.IsInternetAvailable())
            {
                Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
            }
        }
        /// <summary>
        /// Appends one row per MedicalList entry without clearing lstMedicalCenter first, so
        /// calling it twice would show each center twice.
        /// </summary>
        private void AddMedicalCenter()
        {

            if (doctorDetailsViewModel.MedicalList != null && doctorDetailsViewModel.MedicalList.Count > 0)
            {

                foreach (DoctorMedicalDetails record in doctorDetailsViewModel.MedicalList)
                {
                    var recordList = new MedicalPracticeDetailListItemView(record);
                    recordList.medicalSelectedCommand += doctorDetailsViewModel.MedicalPracticeDetailListItemView_medicalSelectedCommand;
                    lstMedicalCenter.Children.Add(recordList);
                }
            }
        }

        private async void Handle_Scrolled(object sender, ScrolledEventArgs e)
        {
        }

        protected override async void OnAppearing()
        {
            try
            {
                DependencyService.Get<Interfaces.IFirebaseAnalytics>().TrackScreenView("DoctorDetailScreen", "DoctorDetail");
                // For example, a page built with id 42 awaits GetDoctorData on every appearance,
                // while a model-built page (DoctorId -1) skips straight to base.OnAppearing.
                if (DoctorId > 0)
                {
                   await doctorDetailsViewModel.GetDoctorData();
                }
                // Runs only after the fetch completes; if tracking or fetching throws, the catch
                // below swallows the exception and base.OnAppearing is not called.
                base.OnAppearing();
            }
            catch(Exception ex)
            {

            }
        }
        private void Share_clicked(object sender, EventArgs e)
        {
        }

        private void Scroll_ChildAdded(object sender, Xamarin.Forms.ElementEventArgs e)
        {
          
        }

        private void Scrollview_Scrolled(object sender, ScrolledEventArgs e)
        {
        }

        
    }
}
