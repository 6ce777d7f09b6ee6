/*
 * Shows a medical center's details page whose content comes from a DoctorDetailsViewModel, built
 * from a LocationData with an optional doctor, from a bare location ID, or from a LocationData
 * with a caller tag. Each constructor loads the XAML, sets the appointment-type item template,
 * hides the navigation bar and then calls the matching InitializeScreenData overload. That
 * overload binds the view model and subscribes to its MessagingCenter messages. Those messages
 * rebuild the shared lstDoctors stack with either doctor rows or appointment-type rows, showing
 * the no-doctors label when the source list is null or empty. Tapping an appointment type clears
 * every highlight, records the choice on the view model and awaits the selection handler under a
 * re-entry flag.
 */
using System;
using System.Collections.ObjectModel;
using FentaRia.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FentaRia.ContentViews;
using Rg.Plugins.Popup.Services;
using FentaRia.ViewModels.BookingAppointment;
using Xamarin.Essentials;
using FentaRia.Models;
using FentaRia.ViewModels.DoctorDetails;
using Plugin.Connectivity;
using System.Collections.Generic;
using FentaRia.Views.Login;
using FentaRia.Services;
using FentaRia.CustomControl;
using Plugin.Settings;
using FentaRia.ViewModels.Home;
using System.Timers;
using System.Linq;
using FentaRia.ViewModels;
using FentaRia.Interfaces;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedicalCenterDetails : ContentPage
    {
        #region Private Fields
        private double previousScrollPosition = 0;
        public LocationData locationData;
        private DoctorDetailsViewModel doctorDetailsViewModel;
        private NavigationPage navigation;
        /// <summary>
        /// Set only by the overload that takes a caller string; the other overloads leave it empty.
        /// </summary>
        private string CallingFrom = string.Empty;
        private bool FromViewAllMedicals = false;
        /// <summary>
        /// True while a tapped appointment type is being handled, so taps that arrive before
        /// AppointmentTypeSelected finishes are dropped; every exit path of the tap handler clears
        /// it again.
        /// </summary>
        private bool isAppointmentTypeSelected = false;
        private Timer timer;
        private bool isCovidVaccinePopUpShown = false;
        private int locationID;
        /// <summary>
        /// Assigned only by the first constructor; the other two leave it null, and the third
        /// overload passes null to the view model explicitly.
        /// </summary>
        private readonly RegularDoctorModel doctorsModel;
        /// <summary>
        /// Field initializers run before any constructor body, so the service is resolved before
        /// InitializeComponent.
        /// </summary>
        private readonly IFirebaseAnalytics eventTracker = DependencyService.Get<IFirebaseAnalytics>();
        #endregion

        public MedicalCenterDetails(LocationData locationData, bool FromViewAllMedicals = false, RegularDoctorModel doctorsModel = null)
        {
            InitializeComponent();
            lstViewAppointmentType.ItemTemplate = CreateAppointmentTypeTemplate();
            NavigationPage.SetHasNavigationBar(this, false);
            StatusBar.SetStatusBarStyle(this, StatusBarStyle.WhiteText);
            // Must precede InitializeScreenData, because that overload passes doctorsModel into
            // the new DoctorDetailsViewModel; with the lines swapped the view model would receive
            // null.
            this.doctorsModel = doctorsModel;
            InitializeScreenData(locationData, FromViewAllMedicals);
        }

        public MedicalCenterDetails(int locationID, bool FromViewAllMedicals = false)
        {
            InitializeComponent();
            lstViewAppointmentType.ItemTemplate = CreateAppointmentTypeTemplate();
            NavigationPage.SetHasNavigationBar(this, false);
            StatusBar.SetStatusBarStyle(this, StatusBarStyle.WhiteText);
            InitializeScreenData(locationID, FromViewAllMedicals);
        }

        public MedicalCenterDetails(LocationData locationData, string callingFrom)
        {
            InitializeComponent();
            lstViewAppointmentType.ItemTemplate = CreateAppointmentTypeTemplate();
            NavigationPage.SetHasNavigationBar(this, false);
            StatusBar.SetStatusBarStyle(this, StatusBarStyle.WhiteText);
            InitializeScreenData(locationData, callingFrom);
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes the page, so these two subscriptions stay
        /// registered until then.
        /// </summary>
        ~MedicalCenterDetails()
        {
            MessagingCenter.Unsubscribe<DoctorDetailsViewModel>(this, "AppointmentTypeListUpdated");
            MessagingCenter.Unsubscribe<SelectFiltersPage, List<string>>(this, "SpecialisationList");
        }

        public void InitializeScreenData(LocationData locationData, bool FromViewAllMedicals)
        {
            this.FromViewAllMedicals = FromViewAllMedicals;
            // The as cast yields null when the main page is not a NavigationPage, so navigation
            // can be null here.
            navigation = Application.Current.MainPage as NavigationPage;
            SetMoreInfoButtonVisibility();
            this.locationData = locationData;
            // Only this overload sets the section flags: the appointment-type section is shown,
            // and the doctors section and continue button are hidden. The other overloads keep the
            // view model's own defaults.
            doctorDetailsViewModel = new DoctorDetailsViewModel(locationData, "MedicalCenterDetail", doctorsModel)
            {
                imgFilterImageSource = "filter.png",
                IsAppoirnmentTypeStkVisisble = true,
                IsOurDoctorsStkVisisble = false,
                IsButtonContinueVisible = false
            };
            BindingContext = doctorDetailsViewModel;
            SubscribeToListUpdates();
        }

        public void InitializeScreenData(int locationID, bool FromViewAllMedicals)
        {
            // Stored only here; pages built from LocationData keep locationID at 0.
            this.locationID = locationID;
            this.FromViewAllMedicals = FromViewAllMedicals;
            navigation = Application.Current.MainPage as NavigationPage;
            SetMoreInfoButtonVisibility();
            doctorDetailsViewModel = new DoctorDetailsViewModel(locationID, "MedicalCenterDetail")
            {
                imgFilterImageSource = "filter.png"
            };
            BindingContext = doctorDetailsViewModel;
            SubscribeToListUpdates();
        }

        public void InitializeScreenData(LocationData locationData, string callingFrom)
        {
            navigation = Application.Current.MainPage as NavigationPage;
            CallingFrom = callingFrom;
            SetMoreInfoButtonVisibility();
            this.locationData = locationData;
            doctorDetailsViewModel = new DoctorDetailsViewModel(locationData, "MedicalCenterDetail", null)
            {
                imgFilterImageSource = "filter.png"
            };
            BindingContext = doctorDetailsViewModel;
            SubscribeToListUpdates();
        }

        private void SetMoreInfoButtonVisibility()
        {
            // Exactly one of the two more-info buttons ends up visible: the iOS one on iOS, the
            // Android one on every other platform.
            bool isIos = Device.RuntimePlatform == Device.iOS;
            imgBtnMoreInfo.IsVisible = isIos;
            imgVtnMoreInfoAndroid.IsVisible = !isIos;
        }

        private void SubscribeToListUpdates()
        {
            // Doctor rows replace whatever lstDoctors holds, and the appointment-type list is then
            // scrolled back to the stored selection. Exceptions are only written to the console,
            // because a message callback has no caller to pass them to.
            MessagingCenter.Subscribe<DoctorDetailsViewModel>(this, "DoctorsListUpdated", (obj) =>
            {
                try
                {
                    AddDoctorist();
                    ScrollToSelectedAppointmentType();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("========= Load Doctorlist :failed " + ex.Message);
                }
            });

            MessagingCenter.Subscribe<DoctorDetailsViewModel>(this, "AppointmentTypeListUpdated", (obj) =>
            {
                try
                {
                    // Appointment-type rows use the same lstDoctors container as doctor rows, so
                    // whichever message arrives last decides what the stack shows.
                    lstDoctors.Children.Clear();
                    if (doctorDetailsViewModel.ListAppointmentTypes != null && doctorDetailsViewModel.ListAppointmentTypes.Count > 0)
                    {
                        foreach (AppointmentTypeModel appointmentType in doctorDetailsViewModel.ListAppointmentTypes)
                        {
                            var appointmentTypeView = new AppointmentTypeView(appointmentType);
                            // Each new view gets the tap handler; views from an earlier rebuild
                            // were removed by the Clear above.
                            appointmentTypeView.AppointmentTypeSelectedCommand += AppointmentTypeView_AppointmentTypeSelectedCommand;
                            lstDoctors.Children.Add(appointmentTypeView);
                        }
                        NoDoctorslbl.IsVisible = false;
                    }
                    else
                    {
                        NoDoctorslbl.IsVisible = true;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("========= Load Doctorlist :failed " + ex.Message);
                }
            });
        }

        private async void AppointmentTypeView_AppointmentTypeSelectedCommand(object objCommandParameter)
        {
            try
            {
                // A second tap while the first is still awaiting returns at once, so
                // AppointmentTypeSelected never runs twice concurrently.
                if (isAppointmentTypeSelected)
                    return;

                isAppointmentTypeSelected = true;
                var appointmentType = objCommandParameter as AppointmentTypeModel;
                if (appointmentType == null)
                {
                    isAppointmentTypeSelected = false;
                    return;
                }

                // Select sets IsHeighlighted to false on each item and returns the same instance,
                // so the new collection holds the original objects. For example, with three types
                // where the second was highlighted, all three become false, and the next line
                // marks the tapped one true.
                doctorDetailsViewModel.ListAppointmentTypes = new ObservableCollection<AppointmentTypeModel>(
                    doctorDetailsViewModel.ListAppointmentTypes.Select(c =>
                    {
                        c.IsHeighlighted = false;
                        return c;
                    }).ToList());
                appointmentType.IsHeighlighted = true;
                // ScrollToSelectedAppointmentType later finds selectedAppointment by reference in
                // ListAppointmentTypes.
                doctorDetailsViewModel.selectedAppointmentTypeID = appointmentType.apptTypeID;
                doctorDetailsViewModel.selectedAppointment = appointmentType;
                await AppointmentTypeSelected(appointmentType);
                // The flag is cleared only after the awaited handler completes, which keeps the
                // guard active for its whole run.
                isAppointmentTypeSelected = false;
            }
            catch (Exception ex)
            {
                // Resetting here keeps a failed selection from blocking every later tap.
                isAppointmentTypeSelected = false;
                Logger.TraceLog("MedicalCenterDetails: AppointmentTypeView_AppointmentTypeSelectedCommand" + ex.Message);
            }
        }

        public void ScrollToSelectedAppointmentType()
        {
            try
            {
                // Nothing is scrolled until an appointment type has been tapped.
                if (doctorDetailsViewModel.selectedAppointment == null)
                    return;

                // The match is by reference, which still works after a tap because the rebuilt
                // collection holds the same instances; if no element is that instance, FindIndex
                // gives -1.
                int index = doctorDetailsViewModel.ListAppointmentTypes.ToList()
                    .FindIndex(x => ReferenceEquals(x, doctorDetailsViewModel.selectedAppointment));
                // A group index of -1 addresses an ungrouped list; MakeVisible scrolls only as far
                // as needed to bring the item into view, with animation.
                lstViewAppointmentType.ScrollTo(index, -1, ScrollToPosition.MakeVisible, true);
            }
            catch (Exception ex)
            {
                Logger.TraceLog("MedicalCenterDetails: AppointmentTypeView_AppointmentTypeSelectedCommand ListView Scroll" + ex.Message);
            }
        }

        /// <summary>
        /// Copies the model's fields onto a new AppointmentTypeViewModel, renaming name to Title
        /// and apptTypeID to AppointmentTypeId.
        /// </summary>
        private AppointmentTypeViewModel MapAppointmentType(AppointmentTypeModel appointmentType)
        {
            return new AppointmentTypeViewModel
            {
                Title = appointmentType.name,
                IsHeighlighted = appointmentType.IsHeighlighted,
                AppointmentTypeId = appointmentType.apptTypeID,
                Description = appointmentType.description,
                telehealthType = appointmentType.telehealthType,
                criteriaWebPageRequired = appointmentType.criteriaWebPageRequired,
                criteriaWebPageUrl = appointmentType.criteriaWebPageUrl
            };
        }

        private void AddDoctorist()
        {
            // Clearing first removes any appointment-type rows or older doctor rows, so the stack
            // never mixes both kinds.
            lstDoctors.Children.Clear();
            if (doctorDetailsViewModel.listRegularDoctorsModel != null && doctorDetailsViewModel.listRegularDoctorsModel.Count > 0)
            {
                foreach (RegularDoctorModel doctor in doctorDetailsViewModel.listRegularDoctorsModel)
                {
                    var doctorListItemView = new MedicalCenterDoctorListItemView(doctor);
                    // Each doctor row forwards its selection through this handler.
                    doctorListItemView.doctorSelectedCommand += MedicalCenterDoctorListItemView_doctorSelectedCommand;
                    lstDoctors.Children.Add(doctorListItemView);
                }
                NoDoctorslbl.IsVisible = false;
                return;
            }
            // Reached when listRegularDoctorsModel is null or empty; the label then stands in for
            // the list.
            NoDoctorslbl.IsVisible = true;
        }
    }
}
