/*
 * Runs the practice and doctor detail screens. It loads a practice by id, or a doctor by resource
 * id, from the API services and copies the results into bindable properties. It also drives three
 * lists: a practice's appointment types, that practice's doctors, and a doctor's practices. The
 * constructor used decides how loading starts: the LocationData form starts BindData at once, the
 * id-only forms wait for the page to call BindData or GetDoctorData, and the RegularDoctorModel
 * form fills the doctor view directly. BindData awaits the practice fetch before any step reads
 * locationData, and for a call-back request it seeds three days of time slots. Bookmark commands
 * toggle favourites on the server, retry once after re-validating an unauthorised token, and
 * mirror the result into the local tables that the doctor list reads to pick its icons.
 */
using FentaRia.Views.PopupPages;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using FentaRia.Views.Home;
using Rg.Plugins.Popup.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using FentaRia.Views.DoctorDetails;
using Xamarin.Essentials;
using static FentaRia.Services.Utilities;
using Xamarin.Forms.Xaml;
using FentaRia.UtilityClasses;
using System.IdentityModel.Tokens.Jwt;
using UniversalBeacon.Library.Core.Entities;
using Device = Xamarin.Forms.Device;
using Point = Xamarin.Forms.Point;
using FentaRia.APIServices;
using FentaRia.SQLiteDB;
using FentaRia.ViewModels.BookingAppointment;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FentaRia.Services;
using FentaRia.Models;
using FentaRia.Interfaces;
using FentaRia.ViewModels.Home;
using Xamarin.CommunityToolkit.UI.Views.Options;
using System.ComponentModel;
using FentaRia.Helpers;
using Microsoft.Azure.CognitiveServices.Vision.ComputerVision;
using Microsoft.Azure.CognitiveServices.Vision.ComputerVision.Models;
using Microsoft.IdentityModel.Tokens;
using FentaRia.Persistence;

namespace FentaRia.ViewModels.DoctorDetails
{
    public partial class DoctorDetailsViewModel : BaseViewModel
    {
        #region Global Variables 

        // to set the label open/closed text label color as per the status in the xaml file
        public string lblOpenTextColor, lblClosedTextColor;

        int timeDuration = 15;
        /// <summary>
        /// Practice id that BindData passes to GetLocationData; the LocationData and id-only
        /// constructors set it.
        /// </summary>
        int locationID;
        /// <summary>
        /// Only the value "RequestCallBack" changes behaviour: BindData then sets up the call-back
        /// controls and the time slots. Any other value, null included, skips that step.
        /// </summary>
        string callingFrom;
        /// <summary>
        /// Re-entry guard for MedicalPracticeDetailListItemView_medicalSelectedCommand, so a second
        /// tap while the practice page is being pushed does nothing. Every exit of that method
        /// clears it again, the catch included.
        /// </summary>
        bool isMedicalCentreTapped = false;
        /// <summary>
        /// Re-entry guard for MedicalCentreBookmarkCommand. The command getter builds a new Command
        /// on each read, so the guard has to live on the view model. The command clears it on each
        /// way out, the catch included.
        /// </summary>
        bool isMedicalCentreFavTapped = false;
        /// <summary>
        /// Same guard for BtnDoctorBookmark_Tapped. It is set while a favourite call is in flight
        /// and cleared before each return and in the catch.
        /// </summary>
        bool isDoctorFavTapped = false;
        /// <summary>
        /// Analytics sink fetched from DependencyService by the constructors that take arguments.
        /// The parameterless constructor leaves it null, which is why BookAppointmentClickedCommand
        /// checks it before sending its event.
        /// </summary>
        IFirebaseAnalytics eventTracker;

        /// <summary>
        /// -1 means no appointment type is chosen. SetBindingForDoctorsData sends the value to the
        /// server as it is, together with the location id, and the analytics event sends it as text
        /// such as "-1".
        /// </summary>
        public int selectedAppointmentTypeID = -1;
        /// <summary>
        /// Must be set before a logged-in user runs BookAppointmentClickedCommand, because
        /// MapAppointmentType reads its members directly. A null here throws inside that command's
        /// try and is only logged.
        /// </summary>
        public AppointmentTypeModel selectedAppointment = null;
        LocationData _locationData;
        /// <summary>
        /// Practice currently shown. The share, map, booking and bookmark commands read it without
        /// a null check, so it must come from the LocationData constructor or from a successful
        /// GetLocationData before they run.
        /// </summary>
        public LocationData locationData
        {
            get
            {
                return _locationData;
            }
            set
            {
                _locationData = value;
                OnPropertyChanged("locationData");
            }
        }
        /// <summary>
        /// Doctor picked on the practice page. It is passed to BookAppointmentPage and to the guest
        /// popup, and may be null: the popup then receives doctor id -1.
        /// </summary>
        public RegularDoctorModel SelectedDoctor
        {
            get;
            set;
        }
        /// <summary>
        /// Rebuilt by GetMedicalListofDoctor. As a plain field it raises no change notice, so the
        /// view learns of a new list from the "RefreshLocations" message sent once the list is
        /// filled.
        /// </summary>
        public ObservableCollection<DoctorMedicalDetails> MedicalList;

        /// <summary>
        /// -1 means no doctor; while it is negative, GetDoctorData returns at once.
        /// </summary>
        public int resourceID = -1;

        /// <summary>
        /// Practice name set by the LocationData constructor. BtnDoctorBookmark_Tapped hands it to
        /// the guest popup.
        /// </summary>
        public string medicalCenterName;

        /// <summary>
        /// Slot the call-back would use; null means no usable slot. GetSlots sets it to today's
        /// slot, or to null from 19:00. TimeSlots_Scrolled follows the day in view, and
        /// CallBackButton colours the button from it.
        /// </summary>
        TimeSlots SelctedTimeSlot;

        /// <summary>
        /// Doctor shown on a doctor page, or the doctor a practice page was reached from.
        /// GetDoctorData replaces it with the fetched doctor. The loop in SetBindingForDoctorsData
        /// uses a local of the same name and leaves this field alone.
        /// </summary>
        RegularDoctorModel doctorsModel;

        #endregion

        #region Properties
        /// <summary>
        /// Backing fields for the no-info labels and the four tab highlight flags. The four select
        /// commands set the highlight flags together, so after each online tap exactly one of them
        /// is true.
        /// </summary>
        bool _isNoInfoAvailableLblVisible, _isBioNoInfoAvailableLblVisible, _isInterestNoInfoAvailableLblVisible, _isAvailablityHeighlighted, _isBioHeighlighted, _isInterestsHeighlighted, _isBillingInfoHeighlighted;
        ObservableCollection<TimeSlots> _slots;
        string _lblMedicalPracticeNameText, _lblMedicalPracticeAddressText, _lblCurrentStatusText, _lblCurrentStatusTextColor, _lblNextStatusText, _lblNextStatusTextColor;
        ImageSource _imgMedicalCentreBookmarkImageSource, _imgDoctorBookmarkImageSource;
        string _lblStatusBarHeaderText;
        bool _isStkUserDataVisible, _isBtnCallBackEnabled;
        bool _isImgMobileVisible, _isImgFullNameVisible;
        Color _btnCallBackBackgroundColor, _txtTodayTextColor, _todayUnderlineBgColor, _tomorrowUnderlineBgColor, _nextDayUnderlineBgColor;
        string _DoctorName, _DoctorFullName; int _Doc_MPCID, _Doc_Id;
        string _Doc_Gender, _Doc_language, _Doc_Bio;
        string _PatientNotes;
        string _billingInfo;
        string _Doc_splinterest;
        /// <summary>
        /// Read-only join of gender and billing text: "Female" and "X" give "Female | X". A null
        /// part is treated as an empty string, so a missing gender gives " | X".
        /// </summary>
        public string GenderAndBillingType
        {
            get
            {
                return Doc_Gender + " | " + BillingType;
            }
        }

        ImageSource _Doc_Profile;
        ObservableCollection<ShimmerModel> _LocationShimmerDataList
        {
            get;
            set;
        }
        public ObservableCollection<ShimmerModel> LocationShimmerDataList
        {
            get
            {
                return _LocationShimmerDataList;
            }
            set
            {
                _LocationShimmerDataList = value;
                OnPropertyChanged("LocationShimmerDataList");
            }
        }

        bool _LocationShimmerListVisible
        {
            get;
            set;
        }
        /// <summary>
        /// True while GetMedicalListofDoctor is fetching. That method sets it true before the
        /// request and false once MedicalList has been built.
        /// </summary>
        public bool LocationShimmerListVisible
        {
            get
            {
                return _LocationShimmerListVisible;
            }
            set
            {
                _LocationShimmerListVisible = value;
                OnPropertyChanged("LocationShimmerListVisible");
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// A page that only lists, like SpecialistReferralsList, binds to an empty model.
        /// </summary>
        public DoctorDetailsViewModel()
        {
        }

        /// <summary>
        /// A practice's page (MedicalCenterDetails, RequestCallBackPage). Those pages bind only
        /// the id-only form on appearing, so this one starts BindData itself; doctorsModel is the
        /// doctor the practice was reached from.
        /// </summary>
        public DoctorDetailsViewModel(LocationData locationData, string callingFrom, RegularDoctorModel doctorsModel = null)
        {
            eventTracker = DependencyService.Get<IFirebaseAnalytics>();
            this.locationData = locationData;
            // The id and name are copied from the passed data so that BindData fetches the same
            // practice again. If that fetch fails or returns null, the page keeps the object it
            // was opened with.
            locationID = locationData.locationID;
            medicalCenterName = locationData.name;
            this.callingFrom = callingFrom;
            this.doctorsModel = doctorsModel;
            // Not awaited: the constructor returns while the fetch runs, and BindData logs its own
            // exceptions. Because locationData is set just above, a failed fetch still leaves the
            // later steps with a practice to show.
            BindData();
        }

        /// <summary>
        /// The page's OnAppearing runs BindData, which loads the practice by this id.
        /// </summary>
        public DoctorDetailsViewModel(int locationID, string callingFrom)
        {
            eventTracker = DependencyService.Get<IFirebaseAnalytics>();
            this.locationID = locationID;
            this.callingFrom = callingFrom;
        }

        /// <summary>
        /// A doctor's page (DoctorDetailsPage) opened from a doctor row: the row's model is shown
        /// as it is, and only the doctor's practices are loaded, as GetDoctorData does for an id.
        /// </summary>
        public DoctorDetailsViewModel(RegularDoctorModel doctorsModel)
        {
            eventTracker = DependencyService.Get<IFirebaseAnalytics>();
            this.doctorsModel = doctorsModel;
            resourceID = doctorsModel.DoctorID;
            // These four steps repeat the tail of GetDoctorData. GetDoctorDetails must run after
            // doctorsModel is set. GetMedicalListofDoctor is async void, so the constructor
            // returns before the practices arrive.
            BillingType = CommonServices.GetBillingTypeString(doctorsModel.BillingFlags);
            DoctorFavouriteUnfavourite();
            GetDoctorDetails();
            GetMedicalListofDoctor();
        }

        /// <summary>
        /// Nothing loads here; GetDoctorData does the fetch when the page calls it.
        /// </summary>
        public DoctorDetailsViewModel(int resourceID)
        {
            eventTracker = DependencyService.Get<IFirebaseAnalytics>();
            this.resourceID = resourceID;
        }
        #endregion

        #region Method

        /// <summary>
        /// Method to Bind data to Location and Resource view. 
        /// </summary>
        public async Task BindData()
        {
            try
            {
                // Awaited first because every later step reads locationData. If the fetch fails
                // and locationData is still null (the id-only constructor),
                // SetBindingForAppointmentTypes logs its own error.
                // SetCurrentMedicalPracticeOpenCloseStatus then throws into the catch below, which
                // skips the call-back setup.
                await GetLocationData(locationID);

                SetMedicalCenterDetails();

                // Started without await because it is async void. The appointment types load in
                // the background while the status and bookmark are set, and the page learns of the
                // list through the "AppointmentTypeListUpdated" message. Passing null asks for all
                // of the practice's types, whatever the doctor.
                SetBindingForAppointmentTypes(null);

                SetCurrentMedicalPracticeOpenCloseStatus();

                IsFavouriteUnfavourite();

                // On the call-back screen, a user with no stored mobile number, or the value
                // "Skip" in any letter case, gets the details entry block. Anyone else gets an
                // enabled call-back button straight away.
                if (callingFrom == "RequestCallBack")
                {
                    if (string.IsNullOrEmpty(SettingsImplementation.LoggedInUserMobileNumber) || SettingsImplementation.LoggedInUserMobileNumber.Equals("Skip", StringComparison.CurrentCultureIgnoreCase))
                    {
                        IsStkUserDataVisible = true;
                    }
                    else
                    {
                        IsBtnCallBackEnabled = true;
                        BtnCallBackBackgroundColor = Color.FromHex("#5705DB");
                    }

                    // Slots must exist before GetSlots, which only adds to it. A fresh collection
                    // on each run keeps repeated BindData calls from stacking extra days.
                    Slots = new ObservableCollection<TimeSlots>();
                    GetSlots();
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("AppointmentViewModel BindData" + ex.Message);
            }
        }

        /// <summary>
        /// Assign the nearest practice, if not session has practice details
        /// </summary>
        public void SetMedicalCenterDetails()
        {
            if (locationData == null)
            {
                return;
            }
            lblMedicalPracticeNameText = locationData.name;
            // Parts address "A", suburb "B", state "C" and postcode "D" give "A B, C D". A null
            // part becomes an empty string but its spaces stay.
            lblMedicalPracticeAddressText = locationData.address + " " + locationData.suburb + ", " + locationData.state + " " + locationData.postcode;
            lblStatusBarHeaderText = locationData.name;
        }

        /// <summary>
        /// Method to get the medical practice data by its location id.
        /// </summary>
        /// <returns></returns>
        public async Task GetLocationData(int locationID)
        {
            try
            {
                // Offline, the no-internet popup is shown and locationData is left as it was. A
                // null reply also keeps the old value and tells the user the practice no longer
                // exists. Only a non-null result replaces it, which raises the change notice.
                if (Settings.Instance.IsInternetAvailable())
                {
                    var _locationData = await LocationService.Instance.GetLocationById(locationID);
                    if (_locationData != null)
                    {
                        this.locationData = _locationData;
                    }
                    else
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorAlertPopup("Medical Centre no longer exists", "OK"), true);
                    }
                }
                else
                {
                    await PopupNavigation.Instance.PushAsync(new NoInternetConnectionPopup(), true);
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("AppointmentViewModel GetLocationData" + ex.Message);
            }
        }

        /// <summary>
        /// Field-by-field copy of a LocationData. Members are assigned, not cloned, so any member
        /// of reference type stays shared with the source.
        /// </summary>
        private LocationData CreateLocationDataModel(LocationData locationData)
        {
            LocationData _locationData = new LocationData
            {
                locationID = locationData.locationID,
                code = locationData.code,
                name = locationData.name,
                description = locationData.description,
                address = locationData.address,
                suburb = locationData.suburb,
                state = locationData.state,
                postcode = locationData.postcode,
                country = locationData.country,
                latitude = locationData.latitude,
                longitude = locationData.longitude,
                phone = locationData.phone,
                fax = locationData.fax,
                openingHours = locationData.openingHours,
                disabledAccess = locationData.disabledAccess,
                parkingAccess = locationData.parkingAccess,
                tempClosed = locationData.tempClosed,
                tempClosedNote = locationData.tempClosedNote,
                website = locationData.website,
                billingInfo = locationData.billingInfo,
                billingFlags = locationData.billingFlags,
                active = locationData.active,
                hasPhoto = locationData.hasPhoto,
                repeatPrescriptionFee = locationData.repeatPrescriptionFee,
                repeatReferralFee = locationData.repeatReferralFee,
                specialities = locationData.specialities,
                timeZoneId = locationData.timeZoneId,
                distance = locationData.distance,
                openingHoursModel = locationData.openingHoursModel,
                photoData = locationData.photoData
            };

            return _locationData;
        }

        /// <summary>
        /// Method to change the image source of the bookmark
        /// </summary>
        private void IsFavouriteUnfavourite()
        {
            try
            {

                // Reads the favourites list held by RegularPracticesCarouselViewModel, not the
                // server. Any exception, such as a null locationData, falls back to the empty
                // bookmark icon.
                bool result = RegularPracticesCarouselViewModel.IsInRegularList(locationData.locationID);
                imgMedicalCentreBookmarkImageSource = result ? "bookmark_filled.png" : "bookmark.png";
            }
            catch (Exception ex)
            {
                imgMedicalCentreBookmarkImageSource = "bookmark.png";
                Logger.TraceLog("DoctorDetailViewModel IsFavouriteUnfavourite " + ex.Message);
            }
        }

        ObservableCollection<ShimmerModel> _ResourceShimmerDataList
        {
            get;
            set;
        }
        public ObservableCollection<ShimmerModel> ResourceShimmerDataList
        {
            get
            {
                return _ResourceShimmerDataList;
            }
            set
            {
                _ResourceShimmerDataList = value;
                OnPropertyChanged("ResourceShimmerDataList");
            }
        }

        bool _ResourceShimmerListVisible
        {
            get;
            set;
        }
        public bool ResourceShimmerListVisible
        {
            get
            {
                return _ResourceShimmerListVisible;
            }
            set
            {
                // The no-doctor label follows the shimmer. It is hidden while loading; when
                // loading ends it shows only if listRegularDoctorsModel is null or empty. Adding
                // to that collection does not touch the label, so loaders set this to false after
                // filling the list.
                if (value)
                {
                    isNoDoctorAvailableLblVisible = false;
                }
                else
                {
                    if (listRegularDoctorsModel != null && listRegularDoctorsModel.Count > 0)
                    {
                        isNoDoctorAvailableLblVisible = false;
                    }
                    else
                    {
                        isNoDoctorAvailableLblVisible = true;
                    }
                }
                _ResourceShimmerListVisible = value;
                OnPropertyChanged("ResourceShimmerListVisible");
            }
        }

        /// <summary>
        /// Method to get the Doctor data from the resource id
        /// </summary>
        /// <returns></returns>
        public async Task GetDoctorData()
        {
            // -1, the default, or any other negative id means no doctor, and the method does
            // nothing.
            if (resourceID < 0)
            {
                return;
            }

            // GetResourceData has already shown the offline or not-found popup, so a null here
            // simply stops.
            doctorsModel = await GetResourceData(resourceID);
            if (doctorsModel == null)
            {
                return;
            }

            // The billing text, bookmark icon and detail labels all read doctorsModel, so they run
            // only after the fetch succeeds. GetMedicalListofDoctor then asks the server for the
            // same doctor again to get its practices.
            BillingType = CommonServices.GetBillingTypeString(doctorsModel.BillingFlags);

            DoctorFavouriteUnfavourite();

            GetDoctorDetails();

            GetMedicalListofDoctor();
        }

        private async Task<RegularDoctorModel> GetResourceData(int resourceID)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    var resource = await ResourceService.Instance.GetResourceDetails(resourceID);
                    if (resource != null)
                    {
                        RegularDoctorModel _doctorsModel = new RegularDoctorModel
                        {
                            DoctorName = resource.name,
                            DoctorID = resource.resourceId,
                        };
                        // Any gender code other than 1 is shown as "Male", so 0 and 2 both give
                        // "Male".
                        _doctorsModel.Gender = resource.gender == 1 ? "Female" : "Male";
                        _doctorsModel.BillingFlags = resource.billingFlags;
                        _doctorsModel.BillingInfo = resource.billingInfo;
                        _doctorsModel.Bio = resource.bio;
                        _doctorsModel.NotesForPatients = resource.notesForPatients;
                        _doctorsModel.PhotoData = resource.photoData;
                        // Names are joined with ", ": specialties "A" and "B" give "A, B", and an
                        // empty list gives an empty string. A null specialties or languages list
                        // throws, and the method returns null.
                        var _specialision = resource.specialties.Select(s => s.name);
                        var formattedSpecializations = string.Join(", ", _specialision);
                        _doctorsModel.Specialisation = formattedSpecializations;
                        var _languages = resource.languages.Select(s => s.name);
                        _doctorsModel.Languages = string.Join(", ", _languages);
                        return _doctorsModel;
                    }
                    else
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorAlertPopup("Doctor no longer exists", "OK"), true);
                    }
                }
                else
                {
                    await PopupNavigation.Instance.PushAsync(new NoInternetConnectionPopup(), true);
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("AppointmentViewModel GetResourceData" + ex.Message);
            }
            // Reached when there is no internet, when the doctor is missing, or on any exception.
            // Callers treat null as nothing to show.
            return null;
        }
        /// <summary>
        /// Method to change the image source of the bookmark
        /// </summary>
        private void DoctorFavouriteUnfavourite()
        {
            try
            {

                // Checked against RegularDoctorsCarouselViewModel's list. A null doctorsModel
                // throws here, and the plain icon is used.
                bool result = RegularDoctorsCarouselViewModel.IsInRegularList(doctorsModel.DoctorID);
                imgDoctorBookmarkImageSource = result ? "bookmark_filled.png" : "bookmark.png";
            }
            catch (Exception ex)
            {
                imgDoctorBookmarkImageSource = "bookmark.png";
                Logger.TraceLog("DoctorDetailViewModel IsDoctorFavouriteUnfavourite " + ex.Message);
            }
        }

        #endregion

        #region ICommands

        /// <summary>
        /// Medical Centre Bookmark command
        /// </summary>
        public ICommand MedicalCentreBookmarkCommand
        {
            get
            {
                // The Command carries no state of its own because a new one is made on every read.
                // The isMedicalCentreFavTapped field makes a second tap return at once while a
                // request is running.
                return new Command(async (s) =>
                {
                    try
                    {
                        if (isMedicalCentreFavTapped)
                        {
                            return;
                        }
                        isMedicalCentreFavTapped = true;

                        if (Settings.Instance.IsInternetAvailable())
                        {
                            // Guests get the sign-in popup and no server call is made.
                            if (!UserService.Instance.IsUserLoggedIn())
                            {
                                await PopupNavigation.Instance.PushAsync(new GuestUserPopup(locationData.name, 0, 0), true);
                                isMedicalCentreFavTapped = false;
                                return;
                            }

                            // The current state comes from the carousel's regular list: the tap
                            // adds the practice if it is absent and removes it if it is present.
                            if (!RegularPracticesCarouselViewModel.IsInRegularList(locationData.locationID))
                            {
                                // A loading popup is pushed before the call and popped on both the
                                // success and the failure branch.
                                await PopupNavigation.Instance.PushAsync(new LoadingPopup(), true);
                                bool status = await LocationService.Instance.MarkLocationAsFavourite(locationData.locationID);

                                // After an unauthorised reply the session is re-validated once. If
                                // that fails, ValidateUser runs and the tap ends with nothing
                                // changed. If it succeeds, the same call is retried a single time
                                // and that result decides the outcome.
                                if (!status && Settings.isAPITokenUnAuthorised)
                                {
                                    if (!await Settings.Instance.ValidateUserWhenUnAuthorised())
                                    {
                                        await Settings.Instance.ValidateUser();
                                        isMedicalCentreFavTapped = false;
                                        return;
                                    }

                                    status = await LocationService.Instance.MarkLocationAsFavourite(locationData.locationID);
                                }

                                if (status)
                                {
                                    imgMedicalCentreBookmarkImageSource = "bookmark_filled.png";
                                    // The local LocationData table mirrors the new favourite, and
                                    // RefreshRegularPractices lets other screens reload. The
                                    // remove branch deletes by locationID to undo the save.
                                    LocalDBManager<LocationData>.Instance.SaveData(locationData);
                                    await PopupNavigation.Instance.PopAsync(true);
                                    Notify(Services.EventType.RefreshRegularPractices);
                                }
                                else
                                {
                                    await PopupNavigation.Instance.PopAsync(true);
                                    // Failure shows the generic error popup with an empty message
                                    // and resets the guard before returning.
                                    await PopupNavigation.Instance.PushAsync(new ErrorAlertPopup(string.Empty), true);
                                    isMedicalCentreFavTapped = false;
                                    return;
                                }
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new LoadingPopup(), true);
                                bool status = await LocationService.Instance.MarkLocationAsUnFavourite(locationData.locationID);

                                if (!status && Settings.isAPITokenUnAuthorised)
                                {
                                    if (!await Settings.Instance.ValidateUserWhenUnAuthorised())
                                    {
                                        await Settings.Instance.ValidateUser();
                                        isMedicalCentreFavTapped = false;
                                        return;
                                    }

                                    status = await LocationService.Instance.MarkLocationAsUnFavourite(locationData.locationID);
                                }

                                if (status)
                                {
                                    imgMedicalCentreBookmarkImageSource = "bookmark.png";
                                    LocalDBManager<LocationData>.Instance.DeleteData(locationData.locationID);
                                    await PopupNavigation.Instance.PopAsync(true);
                                    Notify(Services.EventType.RefreshRegularPractices);
                                }
                                else
                                {
                                    await PopupNavigation.Instance.PopAsync(true);
                                    await PopupNavigation.Instance.PushAsync(new ErrorAlertPopup(string.Empty), true);
                                    isMedicalCentreFavTapped = false;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new NoInternetConnectionPopup(), true);
                        }

                        isMedicalCentreFavTapped = false;
                    }
                    catch (Exception ex)
                    {
                        isMedicalCentreFavTapped = false;
                        // Any exception closes every open popup, the loading popup included, so
                        // the screen is not left covered.
                        List<PopupPage> listPupups = PopupNavigation.Instance.PopupStack.ToList();
                        if (listPupups != null && listPupups.Count > 0)
                        {
                            await PopupNavigation.Instance.PopAllAsync(true);
                        }

                        Logger.TraceLog("Error MedicalCenterDetails - BtnMedicalCentreBookmark_Tapped " + ex.Message.ToString());
                    }
                }
                );
            }
        }

        /// <summary>
        /// Medical practice Bookmark command
        /// </summary>
        public ICommand imgMedicalCentreFav_Tapped
        {
            get
            {
                // Works on one row of a doctor's practice list, not on locationData. It only
                // touches the local User_MedicalPractices table and makes no server call.
                return new Command(async (doctordetails) =>
                {
                    try
                    {
                        DoctorMedicalDetails medicalCenterData = doctordetails as DoctorMedicalDetails;
                        User_MedicalPractices lstuser_MedicalPractice = new User_MedicalPractices();
                        TblUser tblUser = new TblUser();
                        tblUser = tblUser.GetCurrentUser();
                        // With no current user, the guest popup is shown and nothing is stored.
                        if (tblUser == null || medicalCenterData == null)
                        {
                            await PopupNavigation.Instance.PushAsync(new GuestUserPopup(medicalCenterData.MedicalName, 0, 0), true);
                            return;
                        }
                        // Toggle: an existing link for this user and practice is deleted and the
                        // row shows the unselected orange icon; otherwise a link holding the user
                        // id and practice id is inserted. The icon is set on the row item, not on
                        // this view model.
                        var UserSpecificMedicalPractice = lstuser_MedicalPractice.CheckUserSpecificMedicalPracticeExists(medicalCenterData.Medicalid, tblUser.UserId);
                        if (UserSpecificMedicalPractice != null)
                        {
                            lstuser_MedicalPractice.DeleteUserMedicalPractice(UserSpecificMedicalPractice);
                            medicalCenterData.imgMedicalCentreBookmarkImageSource = "bookmark_unselected_orange.png";
                        }
                        else
                        {
                            medicalCenterData.imgMedicalCentreBookmarkImageSource = "bookmark_orange.png";
                            lstuser_MedicalPractice.UserID = tblUser.UserId;
                            lstuser_MedicalPractice.MPCID = medicalCenterData.Medicalid;
                            lstuser_MedicalPractice.InsertUser_MedicalPractice(lstuser_MedicalPractice);
                        }

                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Error MedicalCenterDetails - BtnMedicalCentreBookmark_Clicked " + ex.Message.ToString());
                    }
                }
               );
            }
        }

        /// <summary>
        /// Bookmark the doctor in the doctor details page
        /// </summary>
        ///
        public ICommand BtnDoctorBookmark_Tapped
        {
            get
            {
                return new Command(async (doctordetails) =>
                {
                    try
                    {
                        if (isDoctorFavTapped)
                        {
                            return;
                        }
                        isDoctorFavTapped = true;

                        if (Settings.Instance.IsInternetAvailable())
                        {
                            if (!UserService.Instance.IsUserLoggedIn())
                            {
                                await PopupNavigation.Instance.PushAsync(new GuestUserPopup(medicalCenterName, 0, 0), true);
                                isDoctorFavTapped = false;
                                return;
                            }
                            else
                            {
                                // For a logged-in user, one loading popup covers both the add and
                                // the remove call. It is popped on each success and failure
                                // branch.
                                await PopupNavigation.Instance.PushAsync(new LoadingPopup(), true);
                            }

                            // Direction comes from RegularDoctorsCarouselViewModel's list: absent
                            // means add, present means remove.
                            if (!RegularDoctorsCarouselViewModel.IsInRegularList(doctorsModel.DoctorID))
                            {
                                bool status = await ResourceService.Instance.MarkResourceAsFavourite(doctorsModel.DoctorID);

                                if (!status && Settings.isAPITokenUnAuthorised)
                                {
                                    if (!await Settings.Instance.ValidateUserWhenUnAuthorised())
                                    {
                                        await Settings.Instance.ValidateUser();
                                        isDoctorFavTapped = false;
                                        return;
                                    }

                                    status = await ResourceService.Instance.MarkResourceAsFavourite(doctorsModel.DoctorID);
                                }

                                if (status)
                                {
                                    imgDoctorBookmarkImageSource = "bookmark_filled.png";

                                    // Only the name, id, gender and photo are stored locally.
                                    // SetBindingForDoctorsData later looks rows up by resourceId
                                    // to choose the orange bookmark. Gender is stored as 1 for
                                    // "Female" and 0 for anything else.
                                    ResourceModel bookedDoctor = new ResourceModel()
                                    {
                                        name = doctorsModel.DoctorName,
                                        resourceId = doctorsModel.DoctorID,
                                        gender = doctorsModel.Gender == "Female" ? 1 : 0,
                                        photoData = doctorsModel.PhotoData
                                    };
                                    LocalDBManager<ResourceModel>.Instance.SaveData(bookedDoctor);
                                    await PopupNavigation.Instance.PopAsync(true);
                                }
                                else
                                {
                                    await PopupNavigation.Instance.PopAsync(true);
                                    await PopupNavigation.Instance.PushAsync(new ErrorAlertPopup(string.Empty), true);
                                }
                            }
                            else
                            {
                                bool status = await ResourceService.Instance.MarkResourceAsUnFavourite(doctorsModel.DoctorID);

                                if (!status && Settings.isAPITokenUnAuthorised)
                                {
                                    if (!await Settings.Instance.ValidateUserWhenUnAuthorised())
                                    {
                                        await Settings.Instance.ValidateUser();
                                        isDoctorFavTapped = false;
                                        return;
                                    }

                                    status = await ResourceService.Instance.MarkResourceAsUnFavourite(doctorsModel.DoctorID);
                                }

                                if (status)
                                {
                                    imgDoctorBookmarkImageSource = "bookmark.png";
                                    // Deleting by DoctorID undoes the save above, so practice
                                    // doctor lists show the unselected icon again.
                                    LocalDBManager<ResourceModel>.Instance.DeleteData(doctorsModel.DoctorID);
                                    await PopupNavigation.Instance.PopAsync(true);
                                }
                                else
                                {
                                    await PopupNavigation.Instance.PopAsync(true);
                                    await PopupNavigation.Instance.PushAsync(new ErrorAlertPopup(string.Empty), true);
                                }
                            }

                            isDoctorFavTapped = false;
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new NoInternetConnectionPopup(), true);
                        }

                        // Sent on every path that reaches this point, online or not, so the
                        // regular-doctors list is asked to reload after each such tap.
                        Notify(Services.EventType.RefreshRegularDoctors);
                        isDoctorFavTapped = false;
                    }
                    catch (Exception ex)
                    {
                        isDoctorFavTapped = false;
                        // Pops the top popup, which is the loading popup when the failure came
                        // from a service call.
                        await PopupNavigation.Instance.PopAsync(true);
                        Logger.TraceLog("Error MedicalCenterDetails - BtnMedicalCentreBookmark_Tapped " + ex.Message.ToString());
                    }
                }
               );
            }
        }
        /// <summary>
        /// Back button tapped navigate to the previous page
        /// </summary>
        public ICommand BackBtn_Tapped
        {
            get
            {
                return new Command(async (doctorData) =>
                {
                    // The detail pages in this class are pushed with PushModalAsync, so going back
                    // pops the modal stack.
                    await Application.Current.MainPage.Navigation.PopModalAsync();
                }
            );
            }
        }

        /// <summary>
        /// Shares the doctor details with a deep link, when user taps on the share button in the doctor details page
        /// </summary>
        public ICommand Share_Tapped
        {
            get
            {
                return new Command(async (doctorData) =>
                {
                    // A doctor page built from an id has no doctorsModel until GetDoctorData
                    // succeeds; until then sharing does nothing.
                    if (doctorsModel == null)
                    {
                        return;
                    }
                    string message = string.Format("See your GP, easily! Download and book your appointment with {0} using the FentaRia App.\n{1}", doctorsModel.DoctorName, SettingsImplementation.AppDynamicLink);

                    // The doctor id and "/4" follow a "?" after the app link, so DoctorID 57 makes
                    // the text end "?57/4". The practice share in BtnShareClickedCommand uses "/1"
                    // instead.
                    ShareTextRequest request = new ShareTextRequest
                    {
                        Title = "Doctor Details",
                        Text = message + "?" + doctorsModel.DoctorID.ToString() + "/4"
                    };
                    await Share.RequestAsync(request);
                }
                  );
            }
        }

        /// <summary>
        /// Nav to Referal details page in the Referals tab within doctor details page
        /// </summary>

        public ICommand LstReffrerals_ItemSelected
        {
            get
            {
                return new Command(async (Obj) =>
                {
                    // Only a non-null selection navigates, and the page receives the row item
                    // itself.
                    if (Obj != null)
                    {
                        var item = Obj as DoctorMedicalDetails;

                        await Application.Current.MainPage.Navigation.PushModalAsync(new ReferalsDetailsPage(item));
                    };
                }
                    );
            }
        }
        public ICommand SpecialistReferralsBack_Tapped
        {
            get
            {
                return new Command(async (Obj) =>
                {
                    // Goes straight to the home page through App instead of popping a modal page.
                    App.NavigateToHomePage();
                }
                  );
            }
        }

        /// <summary>
        /// Tap to navigate to the Medical Centre More Info Page
        /// </summary>
        public ICommand ImgBtnMoreInfoCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        // Pushes only when the modal stack is empty or its top page is not already
                        // a MedicalCenterMoreInfoPage, so a double tap does not stack two copies.
                        if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || (Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(MedicalCenterMoreInfoPage)))
                        {
                            MedicalCenterMoreInfoPage mView = new MedicalCenterMoreInfoPage(locationData);
                            await Application.Current.MainPage.Navigation.PushModalAsync(mView);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Error MedicalCenterDetails-ImgBtnMoreInfo_Clicked " + ex.Message.ToString());
                    }
                }
                  );
            }
        }

        /// <summary>
        /// When user taps to the phone number
        /// </summary>
        public ICommand BtnPhoneClickedCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        // Nothing happens without a phone number. The action sheet gets the
                        // practice name, an empty second text, the number and the whole practice.
                        if (locationData != null && !string.IsNullOrEmpty(locationData.phone))
                        {
                            await PopupNavigation.Instance.PushAsync(new CustomDisplayActionSheetPopup(locationData.name, string.Empty, locationData.phone, locationData), true);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Book Practice-BtnCall_Clicked" + ex.Message);
                    }
                }
               );
            }
        }


        /// <summary>
        /// Get the Driving Directions to the medical practice.
        /// </summary>
        public ICommand ImgMapTappedCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        // The latitude is forced to be zero or negative: a stored 12.5 becomes
                        // -12.5, and -12.5 stays as it is. The longitude is passed unchanged, and
                        // the map is labelled with the practice name.
                        var location = new Xamarin.Essentials.Location(locationData.latitude < 0 ? locationData.latitude : (-1 * locationData.latitude), locationData.longitude);
                        var options = new MapLaunchOptions
                        {
                            Name = locationData.name
                        };
                        await Xamarin.Essentials.Map.OpenAsync(location, options);
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Book Practice-BtnCall_Clicked" + ex.Message);
                    }
                }
               );
            }
        }


        /// <summary>
        /// Share the Medical Centre details to others.
        /// </summary>
        public ICommand BtnShareClickedCommand
        {
            get
            {
                return new Command(async (obj) =>
                    {
                        try
                        {
                            // The practice name goes into the message, and then the practice id
                            // and "/1" follow a "?", so locationID 12 makes the text end "?12/1".
                            string message = string.Format("See your GP, easily! Download and book your appointment at {0} with the FentaRia App.\n{1}", locationData.name, SettingsImplementation.AppDynamicLink);

                            ShareTextRequest request = new ShareTextRequest
                            {
                                Title = "Medical Centre Details",
                                Text = message + "?" + locationData.locationID.ToString() + "/1"
                            };
                            await Share.RequestAsync(request);
                        }
                        catch (Exception ex)
                        {
                            Logger.TraceLog("Book Practice-BtnCall_Clicked" + ex.Message);
                        }
                    }

                    );
            }
        }


        /// <summary>
        /// Tap to go to the appointment book page 
        /// </summary>
        public ICommand BookAppointmentClickedCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        if (Settings.Instance.IsInternetAvailable())
                        {
                            if (UserService.Instance.IsUserLoggedIn())
                            {
                                // Skips the push when BookAppointmentPage is already on top of the
                                // modal stack, so repeated taps open only one page.
                                if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || (Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(BookAppointmentPage)))
                                {
                                    // selectedAppointment must be set here. MapAppointmentType
                                    // reads it directly, and a null throws into the catch, which
                                    // also skips the analytics event.
                                    var appTypeViewModel = MapAppointmentType(selectedAppointment);
                                    BookAppointmentPage mView = new BookAppointmentPage(locationData, SelectedDoctor, appTypeViewModel);
                                    await Application.Current.MainPage.Navigation.PushModalAsync(mView);
                                }
                            }
                            else
                            {
                                // Guests are offered sign-in instead. The app property
                                // "GuestUserNavigation" is set to "Book", and the popup gets the
                                // practice id plus the doctor id, or -1 when no doctor is
                                // selected.
                                Application.Current.Properties["GuestUserNavigation"] = "Book";

                                await PopupNavigation.Instance.PushAsync(new GuestUserPopup(locationData.name, locationData.locationID, SelectedDoctor == null ? -1 : SelectedDoctor.DoctorID), true);
                            }
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new NoInternetConnectionPopup(), true);
                        }

                        // The event is sent after every path that does not throw, the offline and
                        // guest taps included. The null-conditional reads let it run without a
                        // doctor or an appointment type.
                        if (eventTracker != null)
                        {
                            eventTracker.DoctorChosenEvent("DoctorChosen", locationData?.name, locationData?.locationID.ToString(), selectedAppointment?.name, selectedAppointmentTypeID.ToString(), SelectedDoctor?.DoctorName, SelectedDoctor?.DoctorID.ToString());
                        }

                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Error MedicalCenterDetails-mtBtnBookAppointment_Clicked " + ex.Message.ToString());
                    }
                });
            }
        }

        /// <summary>
        /// Copies seven fields of an AppointmentTypeModel into the AppointmentTypeViewModel that
        /// BookAppointmentPage takes. A null argument throws NullReferenceException.
        /// </summary>
        internal static AppointmentTypeViewModel MapAppointmentType(AppointmentTypeModel appointmentType)
        {
            return new AppointmentTypeViewModel()
            {
                Title = appointmentType.name,
                IsHeighlighted = appointmentType.IsHeighlighted,
                AppointmentTypeId = appointmentType.apptTypeID,
                Description = appointmentType.description,
                telehealthType = appointmentType.telehealthType,
                criteriaWebPageRequired = appointmentType.criteriaWebPageRequired,
                criteriaWebPageUrl = appointmentType.criteriaWebPageUrl,
            };
        }

        /// <summary>
        /// Each of the four select commands sets its own highlight flag and clears the other three,
        /// so one tab is marked. Offline, the flags stay as they were and the no-internet popup
        /// appears.
        /// </summary>
        public ICommand AvailablitySelectCommand
        {
            get
            {
                return new Command(async (obj) =>
                    {
                        try
                        {
                            if (Settings.Instance.IsInternetAvailable())
                            {
                                IsAvailablityHeighlighted = true;
                                IsBioHeighlighted = false;
                                IsInterestsHeighlighted = false;
                                IsBillingInfoHeighlighted = false;
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new NoInternetConnectionPopup(), true);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.TraceLog("Error AvailablitySelectCommand-Availablity command " + ex.Message.ToString());
                        }
                    }
                 );
            }
        }

        public ICommand BioSelectCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        if (Settings.Instance.IsInternetAvailable())
                        {
                            IsAvailablityHeighlighted = false;
                            IsBioHeighlighted = true;
                            IsInterestsHeighlighted = false;
                            IsBillingInfoHeighlighted = false;
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new NoInternetConnectionPopup(), true);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Error AvailablitySelectCommand-Availablity command " + ex.Message.ToString());
                    }
                }
                 );
            }
        }

        public ICommand InterestSelectCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        if (Settings.Instance.IsInternetAvailable())
                        {
                            IsAvailablityHeighlighted = false;
                            IsBioHeighlighted = false;
                            IsInterestsHeighlighted = true;
                            IsBillingInfoHeighlighted = false;
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new NoInternetConnectionPopup(), true);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Error AvailablitySelectCommand-Availablity command " + ex.Message.ToString());
                    }
                }
                 );
            }
        }

        public ICommand BillingInfoSelectCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        if (Settings.Instance.IsInternetAvailable())
                        {
                            IsAvailablityHeighlighted = false;
                            IsBioHeighlighted = false;
                            IsInterestsHeighlighted = false;
                            IsBillingInfoHeighlighted = true;
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new NoInternetConnectionPopup(), true);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Error AvailablitySelectCommand-Availablity command " + ex.Message.ToString());
                    }
                }
                 );
            }
        }
        #endregion
        #region Properties

        /// <summary>
        /// Set by BillingInfo's setter: true when the billing text is null or empty.
        /// </summary>
        public bool IsNoInfoAvailableLblVisible
        {
            get
            {
                return _isNoInfoAvailableLblVisible;
            }
            set
            {
                _isNoInfoAvailableLblVisible = value;
                OnPropertyChanged("IsNoInfoAvailableLblVisible");
            }
        }
        public bool IsBioNoInfoAvailableLblVisible
        {
            get
            {
                return _isBioNoInfoAvailableLblVisible;
            }
            set
            {
                _isBioNoInfoAvailableLblVisible = value;
                OnPropertyChanged("IsBioNoInfoAvailableLblVisible");
            }
        }

        public bool IsInterestNoInfoAvailableLblVisible
        {
            get
            {
                return _isInterestNoInfoAvailableLblVisible;
            }
            set
            {
                _isInterestNoInfoAvailableLblVisible = value;
                OnPropertyChanged("IsInterestNoInfoAvailableLblVisible");
            }
        }

        public bool IsAvailablityHeighlighted
        {
            get
            {
                return _isAvailablityHeighlighted;
            }
            set
            {
                _isAvailablityHeighlighted = value;
                OnPropertyChanged("IsAvailablityHeighlighted");
            }
        }
        public bool IsBioHeighlighted
        {
            get
            {
                return _isBioHeighlighted;
            }
            set
            {

                _isBioHeighlighted = value;
                OnPropertyChanged("IsBioHeighlighted");
            }
        }

        public bool IsInterestsHeighlighted
        {
            get
            {
                return _isInterestsHeighlighted;
            }
            set
            {

                _isInterestsHeighlighted = value;
                OnPropertyChanged("IsInterestsHeighlighted");
            }
        }

        public bool IsBillingInfoHeighlighted
        {
            get
            {
                return _isBillingInfoHeighlighted;
            }
            set
            {

                _isBillingInfoHeighlighted = value;
                OnPropertyChanged("IsBillingInfoHeighlighted");
            }
        }

        /// <summary>
        /// Days offered for a call-back. GetSlots fills it with three entries, and
        /// TimeSlots_Scrolled indexes it by the day in view.
        /// </summary>
        public ObservableCollection<TimeSlots> Slots
        {
            get
            {
                return _slots;
            }
            set
            {
                _slots = value;
                OnPropertyChanged("Slots");
            }
        }
        public string lblMedicalPracticeNameText
        {
            get
            {
                return _lblMedicalPracticeNameText;
            }
            set
            {
                _lblMedicalPracticeNameText = value;
                OnPropertyChanged("lblMedicalPracticeNameText");
            }
        }
        public string lblMedicalPracticeAddressText
        {
            get
            {
                return _lblMedicalPracticeAddressText;
            }
            set
            {
                _lblMedicalPracticeAddressText = value;
                OnPropertyChanged("lblMedicalPracticeAddressText");
            }
        }

        public string lblCurrentStatusText
        {
            get
            {
                return _lblCurrentStatusText;
            }
            set
            {
                _lblCurrentStatusText = value;
                OnPropertyChanged("lblCurrentStatusText");
            }
        }

        public string lblCurrentStatusTextColor
        {
            get
            {
                return _lblCurrentStatusTextColor;
            }
            set
            {
                _lblCurrentStatusTextColor = value;
                OnPropertyChanged("lblCurrentStatusTextColor");
            }
        }

        public string lblNextStatusText
        {
            get
            {
                return _lblNextStatusText;
            }
            set
            {
                _lblNextStatusText = value;
                OnPropertyChanged("lblNextStatusText");
            }
        }

        public string lblNextStatusTextColor
        {
            get
            {
                return _lblNextStatusTextColor;
            }
            set
            {
                _lblNextStatusTextColor = value;
                OnPropertyChanged("lblNextStatusTextColor");
            }
        }
        /// <summary>
        /// Assigned file names as strings, which ImageSource converts implicitly into file images.
        /// </summary>
        public ImageSource imgMedicalCentreBookmarkImageSource
        {
            get
            {
                return _imgMedicalCentreBookmarkImageSource;
            }
            set
            {
                _imgMedicalCentreBookmarkImageSource = value;
                OnPropertyChanged("imgMedicalCentreBookmarkImageSource");
            }
        }

        public ImageSource imgDoctorBookmarkImageSource
        {
            get
            {
                return _imgDoctorBookmarkImageSource;
            }
            set
            {
                _imgDoctorBookmarkImageSource = value;
                OnPropertyChanged("imgDoctorBookmarkImageSource");
            }
        }
        public string lblStatusBarHeaderText
        {
            get
            {
                return _lblStatusBarHeaderText;
            }
            set
            {
                _lblStatusBarHeaderText = value;
                OnPropertyChanged("lblStatusBarHeaderText");
            }
        }

        /// <summary>
        /// Shown by BindData on the call-back screen when no mobile number is stored or the stored
        /// value is "Skip".
        /// </summary>
        public bool IsStkUserDataVisible
        {
            get
            {
                return _isStkUserDataVisible;
            }
            set
            {
                _isStkUserDataVisible = value;
                OnPropertyChanged("IsStkUserDataVisible");
            }
        }

        public bool IsBtnCallBackEnabled
        {
            get
            {
                return _isBtnCallBackEnabled;
            }
            set
            {
                _isBtnCallBackEnabled = value;
                OnPropertyChanged("IsBtnCallBackEnabled");
            }
        }
        public Color BtnCallBackBackgroundColor
        {
            get
            {
                return _btnCallBackBackgroundColor;
            }
            set
            {
                _btnCallBackBackgroundColor = value;
                OnPropertyChanged("BtnCallBackBackgroundColor");
            }
        }

        public Color TxtTodayTextColor
        {
            get
            {
                return _txtTodayTextColor;
            }
            set
            {
                _txtTodayTextColor = value;
                OnPropertyChanged("TxtTodayTextColor");
            }
        }


        public Color TodayUnderlineBgColor
        {
            get
            {
                return _todayUnderlineBgColor;
            }
            set
            {
                _todayUnderlineBgColor = value;
                OnPropertyChanged("TodayUnderlineBgColor");
            }
        }

        public Color TomorrowUnderlineBgColor
        {
            get
            {
                return _tomorrowUnderlineBgColor;
            }
            set
            {
                _tomorrowUnderlineBgColor = value;
                OnPropertyChanged("TomorrowUnderlineBgColor");
            }
        }

        public Color NextDayUnderlineBgColor
        {
            get
            {
                return _nextDayUnderlineBgColor;
            }
            set
            {
                _nextDayUnderlineBgColor = value;
                OnPropertyChanged("NextDayUnderlineBgColor");
            }
        }

        public bool IsImgMobileVisible
        {
            get
            {
                return _isImgMobileVisible;
            }
            set
            {
                _isImgMobileVisible = value;
                OnPropertyChanged("IsImgMobileVisible");
            }
        }

        public bool IsImgFullNameVisible
        {
            get
            {
                return _isImgFullNameVisible;
            }
            set
            {
                _isImgFullNameVisible = value;
                OnPropertyChanged("IsImgFullNameVisible");
            }
        }
        public string DoctorName
        {
            get => _DoctorName;
            set => SetProperty(ref _DoctorName, value);
        }
        public string DoctorFullName
        {
            get => _DoctorFullName;
            set => SetProperty(ref _DoctorFullName, value);
        }
        public int Doc_MPCID
        {
            get => _Doc_MPCID;
            set => SetProperty(ref _Doc_MPCID, value);
        }
        public int Doc_Id
        {
            get => _Doc_Id;
            set => SetProperty(ref _Doc_Id, value);
        }
        public string Doc_Gender
        {
            get => _Doc_Gender;
            set => SetProperty(ref _Doc_Gender, value);
        }
        public string Doc_language
        {
            get
            {
                return _Doc_language;
            }
            set
            {
                _Doc_language = value;
                OnPropertyChanged("Doc_language");
            }
        }
        public string Doc_Bio
        {
            get
            {
                return _Doc_Bio;
            }
            set
            {
                // A null or empty bio shows the bio no-info label. The flag is set before the
                // value so that both change together.
                if (string.IsNullOrEmpty(value))
                {
                    IsBioNoInfoAvailableLblVisible = true;
                }
                else
                {
                    IsBioNoInfoAvailableLblVisible = false;
                }
                _Doc_Bio = value;
                OnPropertyChanged("Doc_Bio");
            }
        }

        public string PatientNotes
        {
            get
            {
                return _PatientNotes;
            }
            set
            {

                _PatientNotes = value;
                OnPropertyChanged("PatientNotes");
            }
        }

        public string BillingInfo
        {
            get
            {
                return _billingInfo;
            }
            set
            {

                // Same pattern for billing: empty text shows IsNoInfoAvailableLblVisible.
                if (string.IsNullOrEmpty(value))
                {
                    IsNoInfoAvailableLblVisible = true;
                }
                else
                {
                    IsNoInfoAvailableLblVisible = false;
                }
                _billingInfo = value;
                OnPropertyChanged("BillingInfo");
            }
        }
        public string Doc_splinterest
        {
            get
            {
                return _Doc_splinterest;
            }
            set
            {
                // Empty special interests show their own no-info label. GetDoctorDetails feeds
                // this from the comma-joined Specialisation.
                if (string.IsNullOrEmpty(value))
                {
                    IsInterestNoInfoAvailableLblVisible = true;
                }
                else
                {
                    IsInterestNoInfoAvailableLblVisible = false;
                }
                _Doc_splinterest = value;
                OnPropertyChanged("Doc_splinterest");
            }
        }
        public ImageSource Doc_Profile
        {
            get => _Doc_Profile;
            set => SetProperty(ref _Doc_Profile, value);
        }
        /// <summary>
        /// Last non-empty specialisation list applied by SetBindingForDoctorsFilterData. A null or
        /// empty list leaves it unchanged.
        /// </summary>
        public List<string> selectedFilterList { get; set; }
        /// <summary>
        /// Filled by ShowSpecialityReferralsList. The private setter raises no change notice, so a
        /// view must read the list after that call.
        /// </summary>
        public ObservableCollection<DoctorMedicalDetails> SpecialityRefferelaList
        {
            get;
            private set;
        }

        /// <summary>
        /// Gender chosen in the filter; "All" means no gender filter.
        /// SetBindingForDoctorsFilterData resets it to "All" when no filter is set.
        /// </summary>
        public string genderGlobal { get; set; } = "All";
        ImageSource _imgFilterImageSource;
        public ImageSource imgFilterImageSource
        {
            get
            {
                return _imgFilterImageSource;
            }
            set
            {
                _imgFilterImageSource = value;
                OnPropertyChanged("imgFilterImageSource");
            }
        }

        /// <summary>
        /// Message text for an empty filter result. SetBindingForDoctorsFilterData writes it
        /// whenever the filtered list comes out empty.
        /// </summary>
        string _isNoDataFound;
        public string IsNoDataFound
        {
            get
            {
                return _isNoDataFound;
            }
            set
            {
                _isNoDataFound = value;
                OnPropertyChanged("IsNoDataFound");
            }
        }

        ObservableCollection<RegularDoctorModel> _listRegularDoctorsModel;
        /// <summary>
        /// Doctors shown on a practice's doctors tab, possibly filtered, while doctorList keeps the
        /// full set. Only assigning a new collection updates the no-doctor label; Clear and Add on
        /// the current one do not.
        /// </summary>
        public ObservableCollection<RegularDoctorModel> listRegularDoctorsModel
        {
            get
            {
                return _listRegularDoctorsModel;
            }
            set
            {
                _listRegularDoctorsModel = value;
                if (_listRegularDoctorsModel == null || _listRegularDoctorsModel.Count == 0)
                {
                    isNoDoctorAvailableLblVisible = true;
                }
                else
                {
                    isNoDoctorAvailableLblVisible = false;
                }
                OnPropertyChanged("listRegularDoctorsModel");
            }
        }

        ObservableCollection<AppointmentTypeModel> _listAppointmentTypes;
        public ObservableCollection<AppointmentTypeModel> ListAppointmentTypes
        {
            get
            {
                return _listAppointmentTypes;
            }
            set
            {
                _listAppointmentTypes = value;
                OnPropertyChanged("ListAppointmentTypes");
            }
        }

        bool _isNoDoctorAvailableLblVisible;
        public bool isNoDoctorAvailableLblVisible
        {
            get
            {
                return _isNoDoctorAvailableLblVisible;
            }
            set
            {
                _isNoDoctorAvailableLblVisible = value;
                OnPropertyChanged("isNoDoctorAvailableLblVisible");
            }
        }

        ObservableCollection<RegularDoctorModel> _doctorList;

        /// <summary>
        /// Full doctor set of the practice for the chosen appointment type. The filter always
        /// starts from it and never changes it.
        /// </summary>
        public ObservableCollection<RegularDoctorModel> doctorList
        {
            get
            {
                return _doctorList;
            }
            set
            {
                _doctorList = value;
                OnPropertyChanged("doctorList");
            }
        }

        string _billingType;

        /// <summary>
        /// Text from CommonServices.GetBillingTypeString for the doctor's billing flags; it also
        /// feeds GenderAndBillingType.
        /// </summary>
        public string BillingType
        {
            get
            {
                return _billingType;
            }
            set
            {
                _billingType = value;
                OnPropertyChanged("BillingType");
            }
        }

        bool _isAppoirnmentTypeStkVisisble;
        /// <summary>
        /// SetBindingForAppointmentTypes and SetBindingForDoctorsData set this and
        /// IsOurDoctorsStkVisisble to opposite values, so one section shows at a time.
        /// </summary>
        public bool IsAppoirnmentTypeStkVisisble
        {
            get
            {
                return _isAppoirnmentTypeStkVisisble;
            }
            set
            {
                _isAppoirnmentTypeStkVisisble = value;
                OnPropertyChanged("IsAppoirnmentTypeStkVisisble");
            }
        }

        bool _isOurDoctorsStkVisisble;
        public bool IsOurDoctorsStkVisisble
        {
            get
            {
                return _isOurDoctorsStkVisisble;
            }
            set
            {
                // The layout heights follow the doctors section. Showing it gives the appointment
                // strip 90 and the address grid 247; hiding it gives 0 and 300.
                if (value)
                {
                    AppointmentTypeViewHeight = 90;
                    AddressGridHeight = 247;
                }
                else
                {
                    AppointmentTypeViewHeight = 0;
                    AddressGridHeight = 300;
                }

                _isOurDoctorsStkVisisble = value;
                OnPropertyChanged("IsOurDoctorsStkVisisble");
            }
        }

        bool _isButtonContinueVisible;
        public bool IsButtonContinueVisible
        {
            get
            {
                return _isButtonContinueVisible;
            }
            set
            {
                _isButtonContinueVisible = value;
                OnPropertyChanged("IsButtonContinueVisible");
            }
        }
        public int AppointmentTypeViewHeight
        {
            get
            {
                return _appointmentTypeViewHeight;
            }
            set
            {
                _appointmentTypeViewHeight = value;
                OnPropertyChanged("AppointmentTypeViewHeight");
            }
        }

        int _appointmentTypeViewHeight;

        int _addressGridHeight;

        public int AddressGridHeight
        {
            get
            {
                return _addressGridHeight;
            }
            set
            {
                _addressGridHeight = value;
                OnPropertyChanged("AddressGridHeight");
            }
        }

        #endregion


        #region Functions

        /// <summary>
        /// Updates the bookmark image of the doctor and refreshes the doctors list
        /// </summary>
        private void UpdateRegularDoctorImage(RegularDoctorModel doctor, string imageSource)
        {
            // IndexOf finds the doctor through the model's equality. If the doctor is not in the
            // list, the list is rebuilt unchanged.
            List<RegularDoctorModel> listDoctors = listRegularDoctorsModel.ToList();
            int index = listDoctors.IndexOf(doctor);
            if (index >= 0)
            {
                doctor.ImgDoctorBookmarkImageSource = imageSource;
                listDoctors[index] = doctor;
            }

            // The collection is replaced on the main thread, and the new instance raises
            // listRegularDoctorsModel's change notice so the view rebinds.
            Device.BeginInvokeOnMainThread(() =>
            {
                listRegularDoctorsModel = new ObservableCollection<RegularDoctorModel>();
                for (int i = 0; i < listDoctors.Count; i++)
                {
                    listRegularDoctorsModel.Add(listDoctors[i]);
                }
            });
        }

        /// <summary>
        /// Sets the details of the doctor to the bindable properties
        /// </summary>
        public void GetDoctorDetails()
        {
            try
            {
                // Assigning through the setters also updates the no-info labels for interests, bio
                // and billing. A null doctorsModel throws on this first line, and the catch leaves
                // every label as it was.
                DoctorFullName = doctorsModel.DoctorName;
                Doc_Gender = doctorsModel.Gender;
                Doc_splinterest = doctorsModel.Specialisation;
                Doc_language = doctorsModel.Languages;
                Doc_Bio = doctorsModel.Bio;
                PatientNotes = doctorsModel.NotesForPatients;
                BillingInfo = doctorsModel.BillingInfo;
                Doc_Profile = doctorsModel.Image;
            }
            catch (Exception ex)
            {
                Logger.TraceLog(ex.Message);
            }
        }

        /// <summary>
        /// Gets the Medical List of the doc
        /// </summary>
        public async void GetMedicalListofDoctor()
        {
            try
            {
                // As an async void method its callers cannot await it, so it signals completion by
                // clearing the shimmer and sending "RefreshLocations".
                LocationShimmerListVisible = true;
                List<LocationData> locations;
                // Practices come from a fresh server read of the doctor, falling back to the
                // stored DoctorLocationsModel for this doctor when that read returns null. If none
                // is stored, FirstOrDefault gives null and reading locationList throws into the
                // catch.
                ResourceModel resource = await ResourceService.Instance.GetResourceDetails(doctorsModel.DoctorID);
                if (resource == null)
                {
                    locations = LocalDBManager<DoctorLocationsModel>.Instance.ReadListOfData().Where(s => s.doctorId == doctorsModel.DoctorID).FirstOrDefault().locationList;
                }
                else
                {
                    locations = resource.locations;
                }

                MedicalList = new ObservableCollection<DoctorMedicalDetails>();

                foreach (var location in locations)
                {
                    DoctorMedicalDetails obj = new DoctorMedicalDetails();
                    obj.Medicalid = location.locationID;
                    obj.MedicalName = location.name;
                    obj.photoData = location.photoData;
                    obj.locationData = location;
                    // The practice bookmark shows for any stored mobile number, "Skip" included,
                    // and is hidden only when the number is empty.
                    if (string.IsNullOrEmpty(SettingsImplementation.LoggedInUserMobileNumber))
                    {
                        obj.ShowMedicalCentreFavImage = false;
                    }
                    else
                    {
                        obj.ShowMedicalCentreFavImage = true;
                    }
                    MedicalList.Add(obj);
                }

                LocationShimmerListVisible = false;
                MessagingCenter.Send(this, "RefreshLocations");
            }
            catch (Exception ex)
            {
                Logger.TraceLog(ex.Message);
            }
        }

        /// <summary>
        /// This method will set all the list within doctors tab, within that doc details page. 
        /// </summary> 
        /// 

        public async void SetBindingForDoctorsData()
        {
            try
            {
                // Switches the layout to the doctors section; IsOurDoctorsStkVisisble's setter
                // also sets the heights.
                IsAppoirnmentTypeStkVisisble = false;
                IsOurDoctorsStkVisisble = true;
                if (listRegularDoctorsModel == null)
                {
                    listRegularDoctorsModel = new ObservableCollection<RegularDoctorModel>();
                }
                if (doctorList == null)
                {
                    doctorList = new ObservableCollection<RegularDoctorModel>();
                }
                // Both lists are emptied before the request, so an earlier load's doctors never
                // mix with the new ones.
                this.listRegularDoctorsModel.Clear();
                this.doctorList.Clear();
                // Turning the shimmer on also hides the no-doctor label until loading ends.
                ResourceShimmerListVisible = true;
                Console.WriteLine("Get resources for location: " + locationData.locationID.ToString() + " - apptype: " + selectedAppointmentTypeID.ToString());
                // Asks for the doctors of this practice who offer selectedAppointmentTypeID; -1 is
                // sent as it is when no type is chosen.
                var resourcelist = await ResourceService.Instance.GetRegularResourcesForLocationWithAppointmentType(
                                                                        locationData.locationID,
                                                                        selectedAppointmentTypeID);

                if (resourcelist != null)
                {
                    Console.WriteLine(resourcelist.Count.ToString() + " resource(s)");
                    for (int i = 0; i < resourcelist.Count; i++)
                    {
                        var resource = resourcelist[i];

                        if (resource != null)
                        {
                            // This local hides the doctorsModel field, which keeps the doctor the
                            // page was opened for.
                            RegularDoctorModel doctorsModel = new RegularDoctorModel();
                            doctorsModel.DoctorName = resource.name;
                            doctorsModel.MPCID = locationData.locationID;
                            doctorsModel.DoctorID = resource.resourceId;
                            doctorsModel.Gender = resource.gender == 1 ? "Female" : "Male";
                            doctorsModel.BillingFlags = resource.billingFlags;
                            doctorsModel.Bio = resource.bio;
                            doctorsModel.NotesForPatients = resource.notesForPatients;
                            doctorsModel.BillingInfo = resource.billingInfo;

                            doctorsModel.PhotoData = resource.photoData;
                            // Only a non-null slot string is parsed, and DateTime.Parse throws on
                            // a malformed one. A result of DateTime.MinValue counts as no slot.
                            // The label reads: weekday name, ", ", day number, the suffix from
                            // GetDateSuffix, a space, the short month, " - ", then the 12-hour
                            // time with the AM/PM designator.
                            if (resource.nextAvailableSlot != null)
                            {
                                var nextSlotDateTime = DateTime.Parse(resource.nextAvailableSlot);
                                if (nextSlotDateTime != DateTime.MinValue)
                                {
                                    var slotDateTimeString = nextSlotDateTime.ToString("dddd, d") + CommonServices.GetDateSuffix(nextSlotDateTime.Day) + nextSlotDateTime.ToString(" MMM - h:mmtt");

                                    doctorsModel.NextAvailableTime = slotDateTimeString;
                                    doctorsModel.NextAvailableDateTime = nextSlotDateTime;
                                }
                            }

                            var _specialision = resource.specialties.Select(s => s.name);
                            var formattedSpecializations = string.Join(", ", _specialision);
                            doctorsModel.Specialisation = formattedSpecializations;
                            var _languages = resource.languages.Select(s => s.name);
                            doctorsModel.Languages = string.Join(", ", _languages);
                            doctorsModel.ResourceAppointmentTypes = resource.resourceAppointmentTypes;
                            // Guests always see the unselected icon. A logged-in user sees the
                            // orange one when the local ResourceModel table, which
                            // BtnDoctorBookmark_Tapped writes, holds a row with this doctor's id.
                            if (!UserService.Instance.IsUserLoggedIn())
                            {
                                doctorsModel.ImgDoctorBookmarkImageSource = "BookmarkUnselectedOrange.png";
                            }
                            else
                            {
                                var favdoc = LocalDBManager<ResourceModel>.Instance.ReadListOfData().Where(s => s.resourceId == doctorsModel.DoctorID).FirstOrDefault();
                                if (favdoc == null)
                                {
                                    doctorsModel.ImgDoctorBookmarkImageSource = "BookmarkUnselectedOrange.png";
                                }
                                else
                                {
                                    doctorsModel.ImgDoctorBookmarkImageSource = "bookmark_orange.png";
                                }
                            }

                            // The same object goes into both lists, so the filter can rebuild the
                            // shown list from doctorList and changes made on an item show in both.
                            this.listRegularDoctorsModel.Add(doctorsModel);
                            this.doctorList.Add(doctorsModel);
                        }
                    }

                    // Clearing the shimmer after filling the list is what recomputes the no-doctor
                    // label. "DoctorsListUpdated" is sent only when the server returned a list.
                    ResourceShimmerListVisible = false;
                    MessagingCenter.Send(this, "DoctorsListUpdated");
                }
                else
                {
                    ResourceShimmerListVisible = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " " + ex.StackTrace);
                Logger.TraceLog(ex.Message);
            }
        }
        /// <summary>
        /// This method will set the appointment type 
        /// </summary>
        public async void SetBindingForAppointmentTypes(RegularDoctorModel doctorsModel = null)
        {
            try
            {
                // Shows the appointment types section and hides the doctors section and the
                // Continue button before loading.
                IsAppoirnmentTypeStkVisisble = true;
                IsOurDoctorsStkVisisble = false;
                IsButtonContinueVisible = false;
                if (ListAppointmentTypes == null)
                {
                    ListAppointmentTypes = new ObservableCollection<AppointmentTypeModel>();
                }
                ListAppointmentTypes.Clear();

                List<AppointmentTypeModel> listAType;
                // With a doctor whose id is above 0, the types are those that doctor offers at
                // this practice. Otherwise, null included, they are all of the practice's types.
                if (doctorsModel != null && doctorsModel.DoctorID > 0)
                {
                    listAType = await BookingService.Instance.GetAppointmentTypeListForLocationAndResource(locationData.locationID, doctorsModel.DoctorID);
                }
                else
                {
                    listAType = await BookingService.Instance.GetAppointmentTypeListForLocation(locationData.locationID);
                }
                // Once the request returns, any open popups are closed and CovidSymtomsPopup is
                // pushed, whether or not a list came back.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await PopupNavigation.Instance.PopAllAsync(true);
                }
                await PopupNavigation.Instance.PushAsync(new CovidSymtomsPopup(doctorsModel), true);

                if (listAType != null)
                {
                    // A new collection replaces the cleared one, raising its change notice, and
                    // "AppointmentTypeListUpdated" tells the page. A null result leaves the list
                    // empty.
                    ListAppointmentTypes = new ObservableCollection<AppointmentTypeModel>(listAType);
                    MessagingCenter.Send(this, "AppointmentTypeListUpdated");
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog(ex.Message);
            }
        }

        /// <summary>
        /// Sets the Currentmedical practice open close status
        /// </summary>
        /// 
        private void SetCurrentMedicalPracticeOpenCloseStatus()
        {
            Medical_Practice_Centre_Opening_Hours hours =
                        new Medical_Practice_Centre_Opening_Hours();
            CustomLabel.CurrentMedicalPracticeTimeStatus currentMedicalPracticeTimeStatus;
            // GetCurrentMedicalPracticeStatus returns the current state through the out value and
            // the time of the next change as text.
            var nextTimeStatus = hours.GetCurrentMedicalPracticeStatus(locationData.openingHours, out currentMedicalPracticeTimeStatus);
            // Any state other than Open is shown as closed. A practice open now gets "Open " and
            // "Closes " followed by that text; a closed one gets "Closed " and "Opens ". The
            // next-status colour is the same in both branches.
            if (currentMedicalPracticeTimeStatus == CustomLabel.CurrentMedicalPracticeTimeStatus.Open)
            {
                lblCurrentStatusText = "Open ";
                lblCurrentStatusTextColor = lblOpenTextColor;
                lblNextStatusTextColor = "#FFFFFF";
                lblNextStatusText = String.Format("Closes {0}", nextTimeStatus);
            }
            else
            {
                lblCurrentStatusText = "Closed ";
                lblCurrentStatusTextColor = lblClosedTextColor;
                lblNextStatusTextColor = "#FFFFFF";
                lblNextStatusText = String.Format("Opens {0}", nextTimeStatus);
            }
        }

        /// <summary>
        ///this Method Will set all search filteres 
        /// </summary>
        /// 

        public void SetBindingForDoctorsFilterData(List<string> specializationList, string gender)
        {
            // The filter icon starts as active and switches back only when no filter at all is
            // set.
            imgFilterImageSource = "filter_orange.png";
            // No specialisations and no gender, or "All", clears the filter: every doctor in
            // doctorList shows again with its border reset to "#00000000". With an empty
            // doctorList, only the no-results message is set.
            if (specializationList == null || specializationList.Count == 0)
            {
                if (string.IsNullOrEmpty(gender) || gender.Equals("All"))
                {
                    imgFilterImageSource = "filter.png";
                    this.genderGlobal = "All";
                    if (this.doctorList == null || doctorList.Count == 0)
                    {
                        IsNoDataFound = "No results match these selections, Please update your filters on the screen";
                        return;
                    }
                    else
                    {
                        listRegularDoctorsModel.Clear();
                        for (int i = 0; i < doctorList.Count; i++)
                        {
                            doctorList[i].SelectedDoctorBorderColor = "#00000000";
                            this.listRegularDoctorsModel.Add(doctorList[i]);
                        }

                        return;
                    }
                }
            }
            // An empty specialisation list with a gender chosen also reaches this point.
            // doctorList is copied, so filtering never changes it.
            List<RegularDoctorModel> listfilterednGender = doctorList.ToList();
            List<RegularDoctorModel> filtered = listfilterednGender;
            List<RegularDoctorModel> filteredsplList = new List<RegularDoctorModel>();
            try
            {
                this.genderGlobal = gender;
                if (!string.IsNullOrEmpty(gender))
                {
                    // Gender must match exactly, such as "Female"; "All" or an empty value keeps
                    // every doctor.
                    if (gender != "All")
                    {
                        filtered = listfilterednGender.FindAll(x => x.Gender == gender);
                    }
                }

                if (specializationList != null)
                {
                    if (specializationList.Count > 0)
                    {
                        this.selectedFilterList = specializationList;
                        // Specialisations are OR-ed: a doctor stays if its comma-joined
                        // Specialisation contains any chosen name as a substring. A doctor with
                        // "A, B" is added twice for the names "A" and "B", and Distinct below
                        // drops the repeated object.
                        for (int i = 0; i < specializationList.Count; i++)
                        {
                            var filteredspl = filtered.FindAll(x => !string.IsNullOrEmpty(x.Specialisation) && x.Specialisation.Contains(specializationList[i]));
                            if (filteredspl != null)
                            {
                                if (filteredspl.Count > 0)
                                {
                                    filteredsplList.AddRange(filteredspl);
                                }
                            }
                        }

                        // When nothing matches, a new empty collection is assigned, whose setter
                        // shows the no-doctor label, and the no-results message is set before
                        // returning.
                        if (filteredsplList == null || filteredsplList.Count == 0)
                        {
                            listRegularDoctorsModel = new ObservableCollection<RegularDoctorModel>();
                            if (listRegularDoctorsModel == null || listRegularDoctorsModel.Count == 0)
                            {
                                IsNoDataFound = "No results match these selections, Please update your filters on the screen";
                            }
                            return;
                        }
                    }
                    else
                    {
                        filteredsplList = filtered;
                    }
                }
                else
                {
                    filteredsplList = filtered;
                }

                // The surviving doctors replace the shown list in place, in the order in which
                // they were first found.
                listfilterednGender = filteredsplList.Distinct().ToList();
                this.listRegularDoctorsModel.Clear();
                for (int i = 0; i < listfilterednGender.Count; i++)
                {
                    this.listRegularDoctorsModel.Add(listfilterednGender[i]);
                }

                // An empty result, such as a gender with no doctors, also sets the no-results
                // message.
                if (listRegularDoctorsModel == null || listRegularDoctorsModel.Count == 0)
                {
                    IsNoDataFound = "No results match these selections, Please update your filters on the screen";
                    return;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog(ex.Message);
            }
        }

        public void ShowSpecialityReferralsList()
        {
            // Builds four fixed referral entries in code and assigns them as a new collection.
            ObservableCollection<DoctorMedicalDetails> list = new ObservableCollection<DoctorMedicalDetails>();
            list.Add(new DoctorMedicalDetails() { SpecialistDoctorName = "Dr Alan Porter ⋅", MedicalPracticeName = "Parkview Health Clinic", SpecialityTypes = "Cardiologist ⋅ Lakeside Heart Clinic", Profession = "Cardiologist", MedicalCenterName = "Lakeside Heart Clinic", ReferedDoctorName = "Dr Nora Whitfield \n", ReferDate = "18 Feb 20" });
            list.Add(new DoctorMedicalDetails() { SpecialistDoctorName = "Dr Helen Brooks ⋅ ", MedicalPracticeName = "Parkview Health Clinic", SpecialityTypes = "Radiologist ⋅ Hillcrest Scan Centre", Profession = "Radiologist", MedicalCenterName = "Hillcrest Scan Centre", ReferedDoctorName = "Dr Victor Lindqvist \n", ReferDate = "18 Feb 20" });
            list.Add(new DoctorMedicalDetails() { SpecialistDoctorName = "Dr Peter Hollis ⋅ ", MedicalPracticeName = "Parkview Health Clinic", SpecialityTypes = "General Surgeon ⋅ Westbrook Infirmary Surgical Unit", Profession = "General Surgeon", MedicalCenterName = "Westbrook Infirmary Surgical Unit", ReferedDoctorName = "Dr Victor Lindqvist \n", ReferDate = "18 Feb 20" });
            list.Add(new DoctorMedicalDetails() { SpecialistDoctorName = "Dr Samuel Reed ⋅ ", MedicalPracticeName = "Parkview Health Clinic", SpecialityTypes = "Dental Surgeon ⋅ Harbour Lane Oral Care", Profession = "Dental Surgeon", MedicalCenterName = "Harbour Lane Oral Care", ReferedDoctorName = "Dr Owen Carter  \n", ReferDate = "18 Feb 20" });
            SpecialityRefferelaList = new ObservableCollection<DoctorMedicalDetails>(list);

        }



        /// <summary>
        /// Tap to go to the medical practice with details
        /// </summary>
        public async void MedicalPracticeDetailListItemView_medicalSelectedCommand(object objCommandParameter)
        {
            try
            {
                if (isMedicalCentreTapped)
                {
                    return;
                }
                isMedicalCentreTapped = true;

                // The parameter is converted to LocationData at run time. A null returns after
                // clearing the guard; an object of another type throws a binder exception, which
                // the catch logs after clearing the guard too.
                LocationData model = (dynamic)objCommandParameter;
                if (model == null)
                {
                    isMedicalCentreTapped = false;
                    return;
                }

                // The practice page receives the current doctorsModel as the doctor it was reached
                // from. The guard is cleared only after the push completes.
                MedicalCenterDetails mView = new MedicalCenterDetails(model, false, doctorsModel);
                await Application.Current.MainPage.Navigation.PushModalAsync(mView);
                isMedicalCentreTapped = false;
            }
            catch (Exception ex)
            {
                isMedicalCentreTapped = false;
                Logger.TraceLog("DoctorDetailsViewModel: MedicalPracticeDetailListItemView_medicalSelectedCommand" + ex.Message);
            }
        }

        /// <summary>
        /// Requests a call back for the selected time slot
        /// </summary>
        public ICommand BtnCallBack_Command
        {
            get
            {
                return new Command(async (doctorData) =>
                {
                    // CallBackButton runs first so the colour matches the current slot and user
                    // data. The success popup opens only when a slot is chosen and the button has
                    // the full "#5705DB" colour, the ready state here.
                    CallBackButton();
                    if (SelctedTimeSlot != null && BtnCallBackBackgroundColor == Color.FromHex("#5705DB"))
                    {
                        await PopupNavigation.Instance.PushAsync(new CallBackSucessPopup(lblMedicalPracticeNameText, SelctedTimeSlot), true);
                    }
                }
                 );
            }
        }


        /// <summary>
        /// Tap to go to the Medical Centre More Info Page
        /// </summary>
        public ICommand ImgBtnMoreInfo_Clicked
        {
            get
            {
                return new Command(async (doctorData) =>
                {
                    try
                    {
                        // Unlike ImgBtnMoreInfoCommand, no check of the top modal page is made
                        // before pushing.
                        MedicalCenterMoreInfoPage mView = new MedicalCenterMoreInfoPage(locationData);
                        await Application.Current.MainPage.Navigation.PushModalAsync(mView);
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Error MedicalCenterDetails-ImgBtnMoreInfo_Clicked " + ex.Message.ToString());
                    }
                }
                );
            }
        }

        /// <summary>
        /// When user taps to the phone number
        /// </summary>
        public ICommand BtnPhone_Clicked
        {
            get
            {
                return new Command(async (doctorData) =>
                {
                    try
                    {
                        // Same as BtnPhoneClickedCommand: no popup without a phone number.
                        if (locationData != null && !string.IsNullOrEmpty(locationData.phone))
                        {
                            await PopupNavigation.Instance.PushAsync(new CustomDisplayActionSheetPopup(locationData.name, string.Empty, locationData.phone, locationData), true);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Book Practice-BtnCall_Clicked" + ex.Message);
                    }
                }
                );
            }
        }

        public ICommand BtnShare_Clicked
        {
            get
            {
                return new Command(async (doctorData) =>
                    {
                        try
                        {
                            
                                 // Name on the first line, then the phone and address joined with
                                 // no separator, then a line break.
                                 string message =
                                    locationData.name
                                    + "\n"
                                    + locationData.phone
                                    + locationData.address + "\n";

                             // Used only for the console output below. The string always holds at
                             // least two "?" characters, so Split returns at least three parts and
                             // all three indexes printed exist.
                             var testmessage = message + SettingsImplementation.AppDynamicLink + "?LocationID = " + locationData.locationID.ToString() + "?1";

                             var entirepath = testmessage.Split("?");
                             if (entirepath.Length != 0)
                             {
                                 System.Console.WriteLine(entirepath[1]);
                                 System.Console.WriteLine(entirepath[0]);
                                 System.Console.WriteLine(entirepath[2]);
                             }
                        
                            // Android gets "?id/1" after the link and other platforms get "?id?1",
                            // so locationID 12 ends the text with "?12/1" or "?12?1".
                            ShareTextRequest request = new ShareTextRequest
                            {
                                Title = "Medical Centre Details",
                                Text = Device.RuntimePlatform == "Android"
                                    ? message + SettingsImplementation.AppDynamicLink + "?" + locationData.locationID.ToString() + "/1"
                                    : message + SettingsImplementation.AppDynamicLink + "?" + locationData.locationID.ToString() + "?1"
                            };
                            await Share.RequestAsync(request);
                        }
                        catch (Exception ex)
                        {
                            Logger.TraceLog("ShareBtn_Clicked" + ex.Message);
                        }
                    }
                    );
            }
        }

        public ICommand ImgMap_Tapped
        {
            get
            {
                return new Command(async (doctorData) =>
                {
                    try
                    {
                        // Same as ImgMapTappedCommand: the latitude is made non-positive, so 12.5
                        // becomes -12.5.
                        var location = new Xamarin.Essentials.Location(locationData.latitude < 0 ? locationData.latitude : (-1 * locationData.latitude), locationData.longitude);
                        var options = new MapLaunchOptions
                        {
                            Name = locationData.name
                        };
                        await Xamarin.Essentials.Map.OpenAsync(location, options);
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Map_Clicked" + ex.Message);
                    }
                }
                );
            }
        }

        /// <summary>
        /// Medical Centre Bookmark command
        /// </summary>
        public ICommand MedicalCentreBookmark_Command
        {
            get
            {
                return new Command(async (doctorData) =>
                {
                    try
                    {
                        // Local-only toggle for locationData in User_MedicalPractices, using
                        // GetCurrentUserData. It makes no server call and sends no refresh
                        // message, and a new link is stored with IsUserRegistered false.
                        User_MedicalPractices lstuser_MedicalPractice = new User_MedicalPractices();
                        TblUser tblUser = new TblUser();
                        tblUser = tblUser.GetCurrentUserData();
                        if (tblUser == null)
                        {
                            await PopupNavigation.Instance.PushAsync(new GuestUserPopup(locationData.name, 0, 0), true);
                            return;
                        }
                        var UserSpecificMedicalPractice = lstuser_MedicalPractice.CheckUserSpecificMedicalPracticeExists(locationData.locationID, tblUser.UserId);
                        // An existing link is removed and the plain bookmark shown; otherwise the
                        // filled bookmark is shown and a link is inserted.
                        if (UserSpecificMedicalPractice != null)
                        {
                            lstuser_MedicalPractice.DeleteUserMedicalPractice(UserSpecificMedicalPractice);
                            imgMedicalCentreBookmarkImageSource = "bookmark.png";
                        }
                        else
                        {
                            imgMedicalCentreBookmarkImageSource = "bookmark_filled.png";
                            lstuser_MedicalPractice.UserID = tblUser.UserId;
                            lstuser_MedicalPractice.MPCID = locationData.locationID;
                            lstuser_MedicalPractice.IsUserRegistered = false;
                            lstuser_MedicalPractice.InsertUser_MedicalPractice(lstuser_MedicalPractice);
                        }

                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Error MedicalCenterDetails - BtnMedicalCentreBookmark_Tapped " + ex.Message.ToString());
                    }
                }
                 );
            }
        }

        public void GetSlots()
        {

            // From 19:00 today offers no slot. Today is added as an empty, selected day, and
            // tomorrow and the day after start at slot 1. No slot is chosen, and the button and
            // today's text take the "#1A5705DB" colour.
            if (DateTime.Now.Hour >= 19)
            {
                var emptyslot = new TimeSlots() { day = 0, IsSelected = true };
                emptyslot.MorningSlot = false;
                emptyslot.MidDaySlot = false;
                emptyslot.AfternoonSlot = false;
                emptyslot.EveningSlot = false;
                emptyslot.IsTimeSlotsAvailable = false;
                Slots.Add(emptyslot);
                Slots.Add(new TimeSlots() { day = 1, IsSelected = false, SelctedSlot = 1 });
                Slots.Add(new TimeSlots() { day = 2, IsSelected = false, SelctedSlot = 1 });
                SelctedTimeSlot = null;
                BtnCallBackBackgroundColor = Color.FromHex("#1A5705DB");
                TxtTodayTextColor = Color.FromHex("#1A5705DB");
            }
            else
            {
                // Before 19:00, today's slot starts at 1 and earlier periods close by hour. At 11
                // or later morning is off (slot 2), at 13 or later midday too (slot 3), and at 16
                // or later afternoon too (slot 4). At 14:30 the hour is 14, so morning and midday
                // are off and slot 3 is selected.
                var slot = new TimeSlots() { day = 0, IsSelected = true, SelctedSlot = 1 };
                if (DateTime.Now.Hour >= 16)
                {
                    slot.MorningSlot = false;
                    slot.MidDaySlot = false;
                    slot.AfternoonSlot = false;
                    slot.SelctedSlot = 4;
                }
                else if (DateTime.Now.Hour >= 13)
                {
                    slot.MorningSlot = false;
                    slot.MidDaySlot = false;
                    slot.SelctedSlot = 3;

                }
                else if (DateTime.Now.Hour >= 11)
                {
                    slot.MorningSlot = false;
                    slot.SelctedSlot = 2;
                }
                Slots.Add(slot);
                Slots.Add(new TimeSlots() { day = 1, IsSelected = false, SelctedSlot = 1 });
                Slots.Add(new TimeSlots() { day = 2, IsSelected = false, SelctedSlot = 1 });
                // Today's slot becomes the selection. Slots must be empty on entry for index 0 to
                // be today, which BindData ensures by creating a new collection first.
                SelctedTimeSlot = Slots[0];
            }
        }

        public void TimeSlots_Scrolled(System.Object sender, ItemsViewScrolledEventArgs e)
        {
            // CenterItemIndex is the day in view, 0 to 2, matching the three entries GetSlots
            // adds; the slot under it becomes the selection.
            SelctedTimeSlot = Slots[e.CenterItemIndex];
            if (e.CenterItemIndex == 0)
            {
                TodayUnderlineBgColor = (Color)Application.Current.Resources["ColorBlue"];
                TomorrowUnderlineBgColor = Color.Transparent;
                NextDayUnderlineBgColor = Color.Transparent;
                // Today without time slots, the state from 19:00, cannot be chosen, so the
                // selection is cleared.
                if (!Slots[e.CenterItemIndex].IsTimeSlotsAvailable)
                {
                    SelctedTimeSlot = null;
                }
            }
            else if (e.CenterItemIndex == 1)
            {
                TomorrowUnderlineBgColor = (Color)Application.Current.Resources["ColorBlue"];
                TodayUnderlineBgColor = Color.Transparent;
                NextDayUnderlineBgColor = Color.Transparent;
            }
            if (e.CenterItemIndex == 2)
            {
                NextDayUnderlineBgColor = (Color)Application.Current.Resources["ColorBlue"];
                TomorrowUnderlineBgColor = Color.Transparent;
                TodayUnderlineBgColor = Color.Transparent;
            }
            // The button colour is recomputed after each scroll.
            CallBackButton();
        }

        public void CallBackButton()
        {
            // Same user test as in BindData: no stored mobile number, or "Skip". Such a user needs
            // IsImgMobileVisible, IsImgFullNameVisible and a slot for the full colour; a known
            // user needs only a slot.
            if (string.IsNullOrEmpty(SettingsImplementation.LoggedInUserMobileNumber) || SettingsImplementation.LoggedInUserMobileNumber.Equals("Skip", StringComparison.CurrentCultureIgnoreCase))
            {
                if (IsImgMobileVisible && IsImgFullNameVisible && SelctedTimeSlot != null)
                {
                    // IsBtnCallBackEnabled is set true on all four branches and only the colour
                    // differs. BtnCallBack_Command checks that colour to decide whether to
                    // confirm.
                    IsBtnCallBackEnabled = true;
                    BtnCallBackBackgroundColor = Color.FromHex("#5705DB");
                }
                else
                {
                    BtnCallBackBackgroundColor = Color.FromHex("#1A5705DB");
                    IsBtnCallBackEnabled = true;
                }
            }
            else
            {
                if (SelctedTimeSlot != null)
                {
                    IsBtnCallBackEnabled = true;
                    BtnCallBackBackgroundColor = Color.FromHex("#5705DB");
                }
                else
                {
                    BtnCallBackBackgroundColor = Color.FromHex("#1A5705DB");
                    IsBtnCallBackEnabled = true;
                }
            }
        }

        #endregion
    }
}
