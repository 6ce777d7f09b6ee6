/*
 * Drives the appointment booking screen. It gathers a medical centre, a doctor and an appointment
 * type, fetches the doctor's open slots for six months ahead, and turns them into the month, day
 * and time lists the page binds to. Setup takes one of three paths: a new booking with the centre,
 * doctor and type passed in; a reschedule built from an existing appointment; or bare ids, after
 * which BindData must be awaited to fetch everything. Each path ends in ShowAppointmentType or
 * ShowResheduleAppointmentType, which load slots into DateSlotModelList, choose SelectedDate and
 * rebuild MonthList, DayList and TimeSlotList. Booking locks the chosen slot, and static fields
 * let every instance share one live lock.
 */
using FentaRia.APIServices;
using FentaRia.Helpers;
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.Persistence;
using FentaRia.Services;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.DoctorDetails;
using FentaRia.ViewModels.Home;
using FentaRia.Views.BookAppointment;
using FentaRia.Views.Home;
using FentaRia.Views.Login;
using FentaRia.Views.PopupPages;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FentaRia.ViewModels.BookingAppointment
{
    public class BookAppointmentViewModel : BaseViewModel
    {
        #region Data Declarations
        /// <summary>
        /// Both ids stay at -1 unless the id-only constructor sets them. BindData reads them, and
        /// only a resourceID above zero makes it fetch a doctor.
        /// </summary>
        int locationID = -1;
        int resourceID = -1;
        /// <summary>
        /// Moment the current slot lock runs out, kept together with the two static lock fields
        /// below. MinValue means no lock is held. Because the field is static, a lock taken on one
        /// screen instance is still reused by another until this time passes.
        /// </summary>
        public static DateTime bookingSlotLockEndTime = DateTime.MinValue;

        /// <summary>
        /// Resolved through DependencyService in the constructors and in BindData, and null-checked
        /// before each event is sent.
        /// </summary>
        private IFirebaseAnalytics eventTracker;

        /// <summary>
        /// Set only by the constructor that takes an existing appointment. It makes
        /// SelectRelationForAppointment send a reschedule request instead of opening the relation
        /// picker.
        /// </summary>
        private bool IsRescheduleAppointment = false;

        /// <summary>
        /// The calendar day whose slots are shown. ShowAppointmentType, MonthSelectionCommand and
        /// DaySelectionCommand set it. GetAppointmentDateTime uses only its date part.
        /// </summary>
        public DateTime SelectedDate = DateTime.Now;
        /// <summary>
        /// Date and time last built by GetAppointmentDateTime inside SelectRelationForAppointment.
        /// The lock check, the lock request and the booking request all use this one value.
        /// </summary>
        public DateTime AppointmentDateTime = DateTime.Now;

        DateTime dateTime = DateTime.Now;
        /// <summary>
        /// The appointment being moved. It stays null for new bookings and must be set whenever
        /// IsRescheduleAppointment is true.
        /// </summary>
        private AppointmentModel upcomingAppointmentsModel = null;
        /// <summary>
        /// The last lock request sent. SelectRelationForAppointment stores it before the call
        /// returns. It is compared against the next booking attempt, and it is cleared together
        /// with the response and end time when a lock attempt gets no response.
        /// </summary>
        public static SlotLockRequestModel lockedTimeSlotRequestDetails = null;
        public static SlotLockResponseModel lockedTimeSlotResponseDetails = null;

        public RelativeModel AppointmentBookedFor;
        /// <summary>
        /// Replaced by a featured doctor in ShowAppointmentType when it is null or has no positive
        /// id. Its DoctorID goes into every slot query and lock request, so it must be set before
        /// either runs.
        /// </summary>
        public RegularDoctorModel SelectedDoctor;

        private LocationData _locationData { get; set; }
        /// <summary>
        /// The setter raises a change notification. This is the source of the centre id for every
        /// service call in the class, and of the name in popups and shared text.
        /// </summary>
        public LocationData locationData
        {
            get => _locationData;
            set
            {
                _locationData = value;
                OnPropertyChanged("locationData");
            }
        }

        /// <summary>
        /// Slots grouped by date, as last returned by GetTimeSlotsForSelectedMonth, or null when
        /// the service returned nothing. GetDates, ShowTimeSlotList and ShowLableNoSlotsAvailable
        /// all read it, and a null value disables every day in the day strip.
        /// </summary>
        List<DateSlotModel> dateSlotModelList;
        public List<DateSlotModel> DateSlotModelList
        {
            get { return dateSlotModelList; }
            set
            {
                dateSlotModelList = value;
                OnPropertyChanged("DateSlotModelList");
            }
        }

        /// <summary>
        /// Starts with the placeholder items from BaseViewModel.ShimmerDataList. These are shown
        /// while SlotsShimmerListVisible is true.
        /// </summary>
        private ObservableCollection<ShimmerModel> _SlotsShimmerDataList { get; set; } = BaseViewModel.ShimmerDataList;
        public ObservableCollection<ShimmerModel> SlotsShimmerDataList
        {
            get { return _SlotsShimmerDataList; }
            set
            {
                _SlotsShimmerDataList = value;
                OnPropertyChanged("SlotsShimmerDataList");
            }
        }
        /// <summary>
        /// Set to true while slots are fetched or redrawn, and back to false when the lists are
        /// ready.
        /// </summary>
        private bool _SlotsShimmerListVisible { get; set; } = false;

        public bool SlotsShimmerListVisible
        {
            get { return _SlotsShimmerListVisible; }
            set
            {
                _SlotsShimmerListVisible = value;
                OnPropertyChanged("SlotsShimmerListVisible");
            }
        }

        /// <summary>
        /// Reset to false at the start of each month or day selection.
        /// </summary>
        private bool _lblNoAppointments { get; set; } = false;
        public bool lblNoAppointments
        {
            get { return _lblNoAppointments; }
            set
            {
                _lblNoAppointments = value;
                OnPropertyChanged("lblNoAppointments");
            }
        }
        #endregion


        #region Constructor
        /// <summary>
        /// New-booking constructor. The appointment type is stored first because the slot query in
        /// ShowAppointmentType reads its AppointmentTypeId. ShowAppointmentType is started without
        /// await, so slot loading continues after the constructor returns.
        /// </summary>
        public BookAppointmentViewModel(LocationData locationData, RegularDoctorModel _SelectedDoctor, AppointmentTypeViewModel _selectedAppointmentType)
        {
            selectedAppointmentType = _selectedAppointmentType;


            this.locationData = locationData;
            // The object created here is overwritten on the next line, so SelectedDoctor ends up
            // as the argument itself, which may be null. A null doctor, or one with a non-positive
            // id, makes ShowAppointmentType pick a featured doctor for the centre.
            SelectedDoctor = new RegularDoctorModel();
            SelectedDoctor = _SelectedDoctor;

            SelectedDay = "Today";

            eventTracker = DependencyService.Get<IFirebaseAnalytics>();
            // A doctor counts as chosen only with a name and a positive id. Setting
            // IsAvailableDoctorVisible also flips IsNextAvailableVisible to the opposite value.
            if (SelectedDoctor != null && SelectedDoctor.DoctorName != null && SelectedDoctor.DoctorID > 0)
            {
                IsAvailableDoctorVisible = true;
                DoctorName = SelectedDoctor.DoctorName;
            }
            else
            {
                IsAvailableDoctorVisible = false;
            }
            if (locationData != null)
            {
                MedicalCenterName = locationData.name;
            }
            // Reads locationData.locationID. When locationData is null, the exception lands in the
            // method's catch and the centre shows as not bookmarked.
            IsFavouriteUnfavourite();
            ShowAppointmentType();
        }


        /// <summary>
        /// Reschedule constructor. The centre is rebuilt from the address, id, name and photo held
        /// on the appointment. The doctor and the single appointment type are loaded by
        /// ShowResheduleAppointmentType, which is started without await.
        /// </summary>
        public BookAppointmentViewModel(AppointmentModel upcomingAppointmentsModel)
        {
            IsRescheduleAppointment = true;

            this.upcomingAppointmentsModel = upcomingAppointmentsModel;

            MedicalCenterName = upcomingAppointmentsModel.MedicalCentreName;
            locationData = new LocationData
            {
                address = upcomingAppointmentsModel.MedicalCentreAddress,
                locationID = upcomingAppointmentsModel.MedicalCentreId,
                name = upcomingAppointmentsModel.MedicalCentreName,
                photoData = upcomingAppointmentsModel.LocationPhoto
            };

            SelectedDay = "Today";

            eventTracker = DependencyService.Get<IFirebaseAnalytics>();
            IsFavouriteUnfavourite();
            ShowResheduleAppointmentType(upcomingAppointmentsModel);

        }
        /// <summary>
        /// Id-only constructor. It sets only the two ids; the centre, doctor, types and slots stay
        /// empty until BindData is awaited.
        /// </summary>
        public BookAppointmentViewModel(int locationID, int resourceID)
        {
            this.locationID = locationID;
            this.resourceID = resourceID;

        }


        /// <summary>
        /// Shows the doctor's notes for patients in a popup, but only when they are non-empty. The
        /// push is not awaited, so only exceptions raised before it starts reach the catch and get
        /// logged.
        /// </summary>
        private void ShowDoctorAcceptancePopup()
        {
            try
            {
                if (!string.IsNullOrEmpty(SelectedDoctor.NotesForPatients))
                {
                    PopupNavigation.Instance.PushAsync(new DoctorAcceptanceCriteria(SelectedDoctor.NotesForPatients));
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("BookAppointmentViewModel: ShowDoctorAcceptancePopup" + ex.Message);
            }
        }
        /// <summary>
        /// Fills a view model made by the id-only constructor. The order matters: the centre is
        /// fetched first and a failure ends the method early, then the doctor, then the appointment
        /// types, and last ShowAppointmentType, which needs selectedAppointmentType in place. If
        /// the doctor lookup fails, SelectedDoctor stays null, so ShowAppointmentType later picks a
        /// featured doctor instead.
        /// </summary>
        public async Task BindData()
        {
            await GetLocationData(locationID);
            if (locationData == null)
            {
                return;
            }
            if (resourceID > 0)
            {
                IsAvailableDoctorVisible = true;
                await GetResourceData(resourceID);
            }
            else
            {
                IsAvailableDoctorVisible = false;
                SelectedDoctor = null;
            }
            // If the centre lookup failed, BindData has already returned above.
            MedicalCenterName = locationData.name;

            SelectedDay = "Today";

            eventTracker = DependencyService.Get<IFirebaseAnalytics>();
            if (SelectedDoctor != null && SelectedDoctor.DoctorName != null && SelectedDoctor.DoctorID > 0)
            {
                IsAvailableDoctorVisible = true;
                DoctorName = SelectedDoctor.DoctorName;
            }
            else
            {
                IsAvailableDoctorVisible = false;
            }

            IsFavouriteUnfavourite();
            // Only ids came in, so the types are the doctor's here, or the centre's, and the first
            // is chosen.
            var types = resourceID > 0 ? await BookingService.Instance.GetAppointmentTypeListForLocationAndResource(locationID, resourceID)
                : await BookingService.Instance.GetAppointmentTypeListForLocation(locationID);
            // A null result from the service is treated as an empty list. An empty list leaves
            // both SelectedType and selectedAppointmentType null.
            AppointmentTypeList = new ObservableCollection<AppointmentTypeViewModel>((types ?? new List<AppointmentTypeModel>()).Select(DoctorDetailsViewModel.MapAppointmentType));
            // The chained assignment keeps the bound SelectedType and the field used in queries
            // pointing at the same item.
            selectedAppointmentType = SelectedType = AppointmentTypeList.FirstOrDefault();
            await ShowAppointmentType();
        }

        /// <summary>
        /// Replaces locationData only when the service returns a centre. With no internet, or when
        /// the centre is not found, a popup is shown and locationData keeps its previous value; in
        /// the id-only path that value is null, which BindData checks. Exceptions are logged and
        /// swallowed.
        /// </summary>
        public async Task GetLocationData(int locationID)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    LocationData locationdata = await LocationService.Instance.GetLocationById(locationID);
                    if (locationdata != null)
                    {
                        locationData = locationdata;
                    }
                    else
                    {
                        await Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Application.Current.MainPage.Navigation, new ErrorAlertPopup("Medical Center no longer exists", "OK"));
                    }
                }
                else
                {
                    await Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Application.Current.MainPage.Navigation, new NoInternetConnectionPopup());
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("AppointmentViewModel GetLocationData" + ex.Message);
            }
        }


        /// <summary>
        /// Works like GetLocationData but for the doctor. Only the id and name are filled from the
        /// resource, so other doctor fields, such as the notes read by ShowDoctorAcceptancePopup,
        /// are not taken from it.
        /// </summary>
        public async Task GetResourceData(int resourceID)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    ResourceModel specificDoctor = await ResourceService.Instance.GetResourceDetails(resourceID);
                    if (specificDoctor != null)
                    {
                        SelectedDoctor = new RegularDoctorModel
                        {
                            DoctorID = specificDoctor.resourceId,
                            DoctorName = specificDoctor.name
                        };
                    }
                    else
                    {
                        await Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Application.Current.MainPage.Navigation, new ErrorAlertPopup("Doctor no longer exists", "OK"));
                    }
                }
                else
                {
                    await Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Application.Current.MainPage.Navigation, new NoInternetConnectionPopup());
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("AppointmentViewModel GetResourceData" + ex.Message);
            }
        }

        /// <summary>
        /// Builds a new LocationData by assigning every listed property from the source.
        /// Reference-typed members such as specialities and openingHoursModel end up pointing to
        /// the same objects as the source.
        /// </summary>
        private LocationData CreateLocationDataModel(LocationData locationData)
        {
            return new LocationData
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
                photoData = locationData.photoData,
            };
        }

        /// <summary>
        /// Checks RegularPracticesCarouselViewModel's list for the current centre. Any exception,
        /// including one from a null locationData, falls back to not bookmarked. The IsBookMared
        /// setter swaps the icon to match.
        /// </summary>
        private void IsFavouriteUnfavourite()
        {
            try
            {
                IsBookMared = RegularPracticesCarouselViewModel.IsInRegularList(locationData.locationID);
            }
            catch(Exception ex)
            {
                IsBookMared = false;
                Logger.TraceLog("BookAppointmentViewModel IsFavouriteUnfavourite " + ex.Message);
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// This view model is registered in SettingsImplementation first, because
        /// GetAppointmentDateTime reads SelectedTime through that shared reference.
        /// GetAppointmentDateTime returns MinValue when parsing fails, and MinValue is also earlier
        /// than now. So a missing or malformed time shows the same past-time alert as a slot that
        /// really is in the past.
        /// </summary>
        public ICommand BookAppointmentCommand => new Command(async () =>
        {
            try
            {
                SettingsImplementation.BookAppointmentViewModel = this;
                if (GetAppointmentDateTime() < DateTime.Now)
                {
                    await Application.Current.MainPage.DisplayAlert("", "Time already past. Please select valid time slot.", "OK");
                }
                else
                {
                    // Guest state is recomputed from the login state on every tap.
                    if (UserService.Instance.IsUserLoggedIn())
                    {
                        IsGestUser = false;
                    }
                    else
                    {
                        IsGestUser = true;
                    }

                    if (IsGestUser == false)
                    {
                        SelectRelationForAppointment();
                    }
                    else
                    {
                        // A guest who chose to skip sign-in earlier, so the "SkipUser" preference
                        // is true, gets the guest popup, and "GuestUserNavigation" records which
                        // screen sent them there. Any other signed-out user is sent to sign-in
                        // instead.
                        if(Preferences.ContainsKey("SkipUser") && Preferences.Get("SkipUser", false))
                        {
                            Application.Current.Properties["GuestUserNavigation"] = "BookAppointmentViewModel";
                            await PopupNavigation.Instance.PushAsync(new GuestUserPopup(locationData.name));
                        }
                        else
                        {
                            IsGestUser = false;
                            ShowSignInView();
                        }
                    }

                    // Runs for every tap that passes the time check, whether the user was signed
                    // in, a guest, or sent to sign-in. SelectRelationForAppointment is async void,
                    // so this event can be sent before the slot lock has finished.
                    if (eventTracker != null)
                    {
                        eventTracker.TimeSlotChosenEvent("TimeSlotChosen", locationData?.name, locationData?.locationID.ToString(),
                            selectedAppointmentType?.Title, selectedAppointmentType?.AppointmentTypeId.ToString(), SelectedDoctor?.DoctorName, SelectedDoctor?.DoctorID.ToString(), SelectedTime);
                    }
                }
                
            }
            catch (Exception ex) { Logger.TraceLog("BookAppointmentViewModel :- BookAppointment " + ex.Message); }
        });

        bool IsDefaultPracticeSet()
        {
            return false;
        }
        /// <summary>
        /// Runs as async void, so callers cannot await it or see its errors; exceptions are only
        /// logged. The flow is: build the appointment time, reuse or take a slot lock, then either
        /// reschedule directly or open the relation picker with a prepared booking request.
        /// </summary>
        public async void SelectRelationForAppointment()
        {
            try
            {
                AppointmentDateTime = GetAppointmentDateTime();
                SlotLockResponseModel slotLockResponse = null;
                // The held lock is reused only if it has not expired and it matches the same date
                // and time, centre and doctor. Example: a lock with a ttl of 5 taken at 9:00 ends
                // at 9:05. Booking the same slot again at 9:03 reuses its lock id, while at 9:06,
                // or for another time, a new lock is requested.
                if (DateTime.Now < bookingSlotLockEndTime &&
                    lockedTimeSlotRequestDetails != null &&
                    lockedTimeSlotRequestDetails.DateTime == AppointmentDateTime &&
                    lockedTimeSlotRequestDetails.LocationID == locationData.locationID &&
                    lockedTimeSlotRequestDetails.ResourceID == SelectedDoctor.DoctorID)
                {
                    //Dont do additional lock
                    slotLockResponse = lockedTimeSlotResponseDetails;
                }
                else
                {
                    // The request is stored before the call so the next attempt can be compared
                    // with it. If the response is null, the branch further down clears all three
                    // lock fields.
                    lockedTimeSlotRequestDetails = new SlotLockRequestModel { DateTime = AppointmentDateTime, LocationID = locationData.locationID, ResourceID = SelectedDoctor.DoctorID };
                    slotLockResponse = await BookingService.Instance.BookSlotLock(lockedTimeSlotRequestDetails);
                    if (slotLockResponse != null)
                    {
                        // The response's ttl is counted as minutes from now.
                        bookingSlotLockEndTime = DateTime.Now.AddMinutes(slotLockResponse.ttl);
                        lockedTimeSlotResponseDetails = slotLockResponse;
                    }
                }
                if (slotLockResponse != null)
                {
                    // Built for both branches, but only the new-booking branch passes it on,
                    // carrying the lock id and the appointment type into the relation picker.
                    BookingRequestModel model = new BookingRequestModel();

                    model.DateTime = AppointmentDateTime;
                    model.LocationID = locationData.locationID;
                    model.ResourceID = SelectedDoctor.DoctorID;
                    model.AppointmentTypeId = selectedAppointmentType.AppointmentTypeId;
                    model.LockId = slotLockResponse.lockID;

                    // A reschedule sends the new time, the centre, the lock id and the old
                    // appointment id. No doctor or appointment type goes into this request.
                    if (IsRescheduleAppointment)
                    {
                        RescheduleBookingRequestModel rebook = new RescheduleBookingRequestModel();
                        rebook.DateTime = AppointmentDateTime;
                        rebook.locationId = locationData.locationID;
                        rebook.LockId = slotLockResponse.lockID;
                        rebook.oldAppointmentID = upcomingAppointmentsModel.AppointmentID;
                        bool isBooked = await BookingService.Instance.ReschudleAppointment(rebook);
                        // When the first call fails and the token has been flagged as
                        // unauthorised, the user is revalidated and the call is retried once. If
                        // revalidation fails, ValidateUser runs and the method stops without any
                        // alert.
                        if (!isBooked && Settings.isAPITokenUnAuthorised)
                        {
                            //validate user from api
                            if (!await Settings.Instance.ValidateUserWhenUnAuthorised())
                            {
                                await Settings.Instance.ValidateUser();
                                return;
                            }
                            //attempt to book appointmet after API token updated
                            isBooked = await BookingService.Instance.ReschudleAppointment(rebook);
                        }
                        // On success, appointment lists are told to refresh, the local appointment
                        // takes the new time, and the success page opens. A failed reschedule
                        // shows nothing here.
                        if (isBooked)
                        {
                            Utilities.Notify(EventType.RefreshAppointments);
                            upcomingAppointmentsModel.DateTime = AppointmentDateTime;
                            await Application.Current.MainPage.Navigation.PushModalAsync(new BookingSuccessPage(upcomingAppointmentsModel));
                        }
                    }
                    else
                        await Application.Current.MainPage.Navigation.PushModalAsync(new SelectAppointmentRelation(model, this));
                }
                else
                {
                    // Clears the whole lock state so the next attempt asks for a fresh lock
                    // instead of matching the failed request.
                    lockedTimeSlotRequestDetails = null;
                    lockedTimeSlotResponseDetails = null;
                    bookingSlotLockEndTime = DateTime.MinValue;
                    await Application.Current.MainPage.DisplayAlert("Error", "Time slot already booked, Please select another.", "Ok");
                }
            }
            catch (Exception ex) { Logger.TraceLog("BookAppointmentViewModel: SelectRelationForAppointment" + ex.Message); }
        }

        /// <summary>
        /// Joins the calendar day of SelectedDate with SelectedTime from the registered view model,
        /// then parses the result with the invariant culture. For example, with month 7, day 5 and
        /// time "9:30AM", the text "&lt;year&gt;-7-5 9:30AM" matches the format "yyyy-M-d h:mmtt".
        /// Any parse failure is logged and returns DateTime.MinValue.
        /// </summary>
        public DateTime GetAppointmentDateTime()
        {
            DateTime appointmentDateTime = DateTime.MinValue;
            int _year;
            int _month;
            int _day;
            try
            {
                _year = DateTime.Now.Year;
                _month = DateTime.Now.Month;
                // Both branches take only the year, month and day, so any time of day stored in
                // SelectedDate is ignored. The time comes only from SelectedTime.
                if (SelectedDate.Date == DateTime.Now.Date)
                {
                    _year = DateTime.Now.Year;
                    _month = DateTime.Now.Month;
                    _day = DateTime.Now.Day;
                }
                else
                {
                    _year = SelectedDate.Year;
                    _month = SelectedDate.Month;
                    _day = SelectedDate.Day;
                }
                appointmentDateTime = DateTime.ParseExact($"{_year}-{_month}-{_day} {SettingsImplementation.BookAppointmentViewModel.SelectedTime}", $"yyyy-M-d h:mmtt", CultureInfo.InvariantCulture);
                return appointmentDateTime;
            }
            catch (Exception ex)
            {
                Logger.TraceLog(ex.Message);
                return appointmentDateTime;
            }
        }
        #endregion

        #region Tap Commands

        /// <summary>
        /// Opens the sign-in flow. ShowSignInView acts only when no modal page is open.
        /// </summary>
        public ICommand SignInCommand => new Command(() =>
        {
            ShowSignInView();
        });

        /// <summary>
        /// Turns IsAvailability off before opening the doctor details page for the current
        /// SelectedDoctor.
        /// </summary>
        public ICommand OnDoctorClick => new Command<object>(async (obj) =>
        {
            IsAvailability = false;
            Views.DoctorDetails.DoctorDetailsPage page = new Views.DoctorDetails.DoctorDetailsPage(SelectedDoctor);
            await Application.Current.MainPage.Navigation.PushModalAsync(page);
        });

        /// <summary>
        /// A stored mobile number that is empty or equals "Skip" (ignoring case) counts as having
        /// no account, so the user goes to registration, with the first constructor argument false.
        /// Registration is pushed only when no modal is open, or when the top modal is not already
        /// a registration page and a centre name is set. Signed-up users go to the relation picker.
        /// All exceptions are swallowed.
        /// </summary>
        public ICommand NewPatientCommand => new Command(async() =>
        {
            try
            {
                SettingsImplementation.BookAppointmentViewModel = this;
                SettingsImplementation.IsSign = false;

                if (string.IsNullOrEmpty(SettingsImplementation.LoggedInUserMobileNumber)
                || SettingsImplementation.LoggedInUserMobileNumber.Equals("Skip", StringComparison.CurrentCultureIgnoreCase))
                {
                    await Application.Current.MainPage.Navigation.PopPopupAsync(true);

                    if (Application.Current.MainPage.Navigation.ModalStack.Count == 0
                   || (Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(RegistrationPageNew)
                   && !string.IsNullOrEmpty(SettingsImplementation.BookAppointmentViewModel._medicalCenterName)))
                    {
                        RegistrationPageNew registrationPageNew = new RegistrationPageNew(false, locationData, true, "", 0);
                        await Application.Current.MainPage.Navigation.PushModalAsync(registrationPageNew);
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                    SelectAppointmentRelation selectAppointmentRelation = new SelectAppointmentRelation();
                    await Application.Current.MainPage.Navigation.PushModalAsync(selectAppointmentRelation);
                }
            }
            catch (Exception) { }
        });


        /// <summary>
        /// Same routing as NewPatientCommand, but registration opens with the first argument true.
        /// The lambda is synchronous, so the popup and navigation calls are not awaited. In the
        /// registration branch, the popup is closed only when the registration page is actually
        /// pushed.
        /// </summary>
        public ICommand ExistingPatientCommand => new Command(() =>
        {
            try
            {
                SettingsImplementation.BookAppointmentViewModel = this;
                SettingsImplementation.IsSign = false;
                if (string.IsNullOrEmpty(SettingsImplementation.LoggedInUserMobileNumber)
                || SettingsImplementation.LoggedInUserMobileNumber.Equals("Skip", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (Application.Current.MainPage.Navigation.ModalStack.Count == 0
                        || (Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(RegistrationPageNew)
                        && !string.IsNullOrEmpty(SettingsImplementation.BookAppointmentViewModel._medicalCenterName)))
                    {
                        Application.Current.MainPage.Navigation.PopPopupAsync(true);
                        RegistrationPageNew registrationPageNew = new RegistrationPageNew(true, locationData, true, "", 0);
                        Application.Current.MainPage.Navigation.PushModalAsync(registrationPageNew);
                    }
                }
                else
                {
                    Application.Current.MainPage.Navigation.PopPopupAsync(true);
                    SelectAppointmentRelation selectAppointmentRelation = new SelectAppointmentRelation();
                    Application.Current.MainPage.Navigation.PushModalAsync(selectAppointmentRelation);
                }
            }
            catch (Exception) { }
        });
        #endregion


        #region Properties

        bool _IsGestUser;
        /// <summary>
        /// Recomputed by BookAppointmentCommand from the login state, and set back to false when a
        /// guest without the skip preference is sent to sign-in.
        /// </summary>
        public bool IsGestUser
        {
            get
            {
                return _IsGestUser;
            }
            set
            {
                _IsGestUser = value;
                OnPropertyChanged("IsGestUser");
            }
        }


        /// <summary>
        /// Starts true and is turned off when the doctor details page is opened.
        /// </summary>
        private bool _IsAvailability = true;

        public bool IsAvailability
        {
            get
            {
                return _IsAvailability;
            }
            set
            {
                _IsAvailability = value;
                OnPropertyChanged("IsAvailability");
            }
        }


        ObservableCollection<TimeSlotModel> monthList;
        /// <summary>
        /// Filled by ShowMonthList with entries labelled "&lt;month name&gt; &lt;year&gt;", which
        /// MonthSelectionCommand and DaySelectionCommand split back apart.
        /// </summary>
        public ObservableCollection<TimeSlotModel> MonthList
        {
            get { return monthList; }
            set
            {
                monthList = value;
                OnPropertyChanged("MonthList");
            }
        }

        ObservableCollection<TimeSlotModel> dayList;
        /// <summary>
        /// Rebuilt by GetDates for one month. Each entry holds a day label, a highlight flag and a
        /// flag marking days without slots.
        /// </summary>
        public ObservableCollection<TimeSlotModel> DayList
        {
            get { return dayList; }
            set
            {
                dayList = value;
                OnPropertyChanged("DayList");
            }
        }

        ObservableCollection<TimeSlotModel> timeSlotList;
        /// <summary>
        /// Rebuilt by ShowTimeSlotList with one entry per slot of the selected day.
        /// </summary>
        public ObservableCollection<TimeSlotModel> TimeSlotList
        {
            get { return timeSlotList; }
            set
            {
                timeSlotList = value;
                OnPropertyChanged("TimeSlotList");
            }
        }

        public List<DateTime> dates { get; private set; }

        string _SelectedMonth;
        public string SelectedMonth
        {
            get
            {
                return _SelectedMonth;
            }
            set
            {
                _SelectedMonth = value;
                OnPropertyChanged("SelectedMonth");
            }
        }

        /// <summary>
        /// Default text, replaced by ShowLableNoSlotsAvailable whenever there are no slots at all
        /// or the selected day has none.
        /// </summary>
        string lblNoSlotsAvailable = "No Slots Available";
        public string LblNoSlotsAvailable
        {
            get
            {
                return lblNoSlotsAvailable;
            }
            set
            {
                lblNoSlotsAvailable = value;
                OnPropertyChanged("LblNoSlotsAvailable");
            }
        }

        ObservableCollection<AppointmentTypeViewModel> _AppointmentTypeList;
        public ObservableCollection<AppointmentTypeViewModel> AppointmentTypeList
        {
            get
            {
                return _AppointmentTypeList;
            }
            set
            {
                _AppointmentTypeList = value;
                OnPropertyChanged("AppointmentTypeList");
            }
        }


        AppointmentTypeViewModel _SelectedType;
        public AppointmentTypeViewModel SelectedType
        {
            get
            {
                return _SelectedType;
            }
            set
            {
                _SelectedType = value;
                OnPropertyChanged("SelectedType");
            }
        }


        string _SelectedUser;
        public string SelectedUser
        {
            get
            {
                return _SelectedUser;
            }
            set
            {
                _SelectedUser = value;
                OnPropertyChanged("SelectedUser");
            }
        }


        string _SelectedDay;
        /// <summary>
        /// Each constructor except the id-only one sets this to "Today", and BindData does the
        /// same.
        /// </summary>
        public string SelectedDay
        {
            get
            {
                return _SelectedDay;
            }
            set
            {
                _SelectedDay = value;
                OnPropertyChanged("SelectedDay");
            }
        }


        string _SelectedTime;
        /// <summary>
        /// GetAppointmentDateTime appends this to the date text, so it must match h:mmtt, or the
        /// booking time becomes MinValue and is treated as already past.
        /// </summary>
        public string SelectedTime
        {
            get
            {
                return _SelectedTime;
            }
            set
            {
                _SelectedTime = value;
                OnPropertyChanged("SelectedTime");
            }
        }

        TimeSlotModel monthTimeSlotSelected;
        /// <summary>
        /// The setter copies the entry's Month text into SelectedMonth but raises no change event
        /// for itself. MonthSelectionCommand reads this property rather than its command parameter.
        /// </summary>
        public TimeSlotModel MonthTimeSlotSelected
        {
            get
            {
                return monthTimeSlotSelected;
            }
            set
            {
                monthTimeSlotSelected = value;
                if (monthTimeSlotSelected != null)
                {
                    SelectedMonth = monthTimeSlotSelected.Month;
                }
            }
        }

        TimeSlotModel dayTimeSlotSelected;
        /// <summary>
        /// Read by DaySelectionCommand in place of its command parameter.
        /// </summary>
        public TimeSlotModel DayTimeSlotSelected
        {
            get
            {
                return dayTimeSlotSelected;
            }
            set
            {
                dayTimeSlotSelected = value;
            }
        }

        /// <summary>
        /// The appointment type used in slot queries and booking requests. SelectedType is the
        /// bound copy, and the code always assigns the two together.
        /// </summary>
        public AppointmentTypeViewModel selectedAppointmentType;
        #endregion

        #region Tap Commands


        /// <summary>
        /// Parses the selected "&lt;month name&gt; &lt;year&gt;" label, refetches six months of
        /// slots from the first day to show, then rebuilds the time list and the day strip behind a
        /// loading popup. The slots are fetched before GetDates runs, because GetDates marks days
        /// as disabled from the refreshed DateSlotModelList. Exceptions are swallowed.
        /// </summary>
        public ICommand MonthSelectionCommand => new Command<object>(async (monthData) =>
        {
            try
            {
                lblNoAppointments = false;

                if (MonthTimeSlotSelected is null || string.IsNullOrEmpty(MonthTimeSlotSelected.Month))
                {
                    await Application.Current.MainPage.DisplayAlert("", "Some error occured. Please try again", "OK");
                }
                else
                {
                    List<string> monthAndYear = MonthTimeSlotSelected.Month.Split(' ').ToList();
                    string monthName = monthAndYear[0];
                    string year = monthAndYear[1];
                    // Parsed with the current culture, matching ShowMonthList, which takes its
                    // names from DateTimeFormatInfo.CurrentInfo.
                    int month = DateTime.ParseExact(monthName, "MMMM", CultureInfo.CurrentCulture).Month;
                    int _year = int.Parse(year);
                    int _day = 1;
                    // Only the current month of the current year starts on today. For example,
                    // choosing this month on the 14th starts the query and the highlight at 14,
                    // while any later month starts at 1.
                    if (_year == DateTime.Now.Year)
                    {
                        if (month == DateTime.Now.Month)
                        {
                            _day = DateTime.Now.Day;
                        }
                    }

                    SlotsShimmerListVisible = true;
                    SelectedDate = new DateTime(_year, month, _day);
                    await Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Application.Current.MainPage.Navigation, new LoadingPopup());
                    await GetTimeSlotsForSelectedMonth(new DateTime(_year, month, _day), true);
                    await GetDates(_year, month, _day);
                    await Rg.Plugins.Popup.Extensions.NavigationExtension.PopPopupAsync(Application.Current.MainPage.Navigation);
                    MessagingCenter.Send<BookAppointmentViewModel>(this, "RefreshTimeSlots");
                    SlotsShimmerListVisible = false;
                }
            }
            catch (Exception) { }
        });

        /// <summary>
        /// Switches the day shown using the slots already loaded, with no service call. Days marked
        /// disabled are ignored. The chosen date comes from the day label, and the month and year
        /// come from the highlighted MonthList entry, or from the current month when none is
        /// highlighted.
        /// </summary>
        public ICommand DaySelectionCommand => new Command<object>(async (dayData) =>
        {
            try
            {
                if (DayTimeSlotSelected.isDayDisabled)
                {
                    return;
                }
                lblNoAppointments = false;
                SlotsShimmerListVisible = true;
                if (DayTimeSlotSelected is null || string.IsNullOrEmpty(DayTimeSlotSelected.day))
                {
                    await Application.Current.MainPage.DisplayAlert("", "Some error occured. Please try again", "OK");
                }
                else
                {
                    if (DayTimeSlotSelected.day.Equals("Today"))
                    {
                        ShowTimeSlotList(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day));
                        SelectedDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                        ShowLableNoSlotsAvailable();
                        SlotsShimmerListVisible = false;
                    }
                    else
                    {
                        // Non-today labels are "<short day name> <day>", so the second word is the
                        // day number. For example, a label whose second word is 18 gives day 18.
                        var _day = int.Parse(DayTimeSlotSelected.day.Split(' ').ToList()[1]);
                        var selectedMonth = MonthList.ToList().Find(x => x.IsHeighlighted);
                        int _month = DateTime.Now.Month;
                        var _year = DateTime.Now.Year;
                        if (selectedMonth != null && !(string.IsNullOrEmpty(selectedMonth.Month)))
                        {
                            List<string> monthAndYear = selectedMonth.Month.Split(' ').ToList();
                            string monthName = monthAndYear[0];
                            string year = monthAndYear[1];
                            _month = DateTime.ParseExact(monthName, "MMMM", CultureInfo.CurrentCulture).Month;
                            _year = int.Parse(year);
                        }

                        ShowTimeSlotList(new DateTime(_year, _month, _day));
                        SelectedDate = new DateTime(_year, _month, _day);
                        ShowLableNoSlotsAvailable();
                        SlotsShimmerListVisible = false;
                    }
                }
            }
            catch (Exception) { SlotsShimmerListVisible = false; }
        });

        /// <summary>
        /// Set by ShowLableNoSlotsAvailable: false when there are no slots at all, true when only
        /// the selected day is empty.
        /// </summary>
        bool isNextTDaysDataAvailable = true;
        /// <summary>
        /// Picks the empty-state message. With no slots at all, the user is told to contact the
        /// centre. With slots on other days but none on SelectedDate, the message names today or
        /// the day. When SelectedDate has slots, the label is left unchanged.
        /// </summary>
        private void ShowLableNoSlotsAvailable()
        {
            if (DateSlotModelList == null || DateSlotModelList.Count == 0)
            {
                isNextTDaysDataAvailable = false;
                LblNoSlotsAvailable = "Your doctor has no appointment times available on the selected day, please contact the medical centre";
            }
            else if (DateSlotModelList.FindAll(x => x.date < SelectedDate.AddDays(20)) == null)
            {
                isNextTDaysDataAvailable = false;
                LblNoSlotsAvailable = "Your doctor has no appointment times available on the selected day, please contact the medical centre";
            }
            else
            {
                DateSlotModel dateSlotModel = DateSlotModelList.Find(x => x.date.Date == SelectedDate.Date);
                if (dateSlotModel == null || dateSlotModel.slots == null || dateSlotModel.slots.Count == 0)
                {
                    if (SelectedDate.Date == DateTime.Today.Date)
                    {
                        LblNoSlotsAvailable = "No Slots Available for Today";
                    }
                    else
                    {
                        // For example, with SelectedDate on day 18, the label becomes "No Slots
                        // Available for <short day name> 18", using the name from
                        // CommonServices.GetDayShortName.
                        var day = CommonServices.GetDayShortName(SelectedDate.ToString("dddd"));
                        LblNoSlotsAvailable = $"No Slots Available for {day} {SelectedDate.Day}";
                    }
                    isNextTDaysDataAvailable = true;
                }
            }
        }


        /// <summary>
        /// Registers this view model, then acts only when no modal page is open: it marks the flow
        /// as sign-in, closes the top popup and runs the login. A successful login goes to the home
        /// page on the main thread. With a modal open, nothing happens beyond the registration.
        /// </summary>
        private async void ShowSignInView()
        {
            SettingsImplementation.BookAppointmentViewModel = this;
            if (Application.Current.MainPage.Navigation.ModalStack.Count == 0)
            {
                SettingsImplementation.IsSign = true;
                await Application.Current.MainPage.Navigation.PopPopupAsync(true);


                try
                {
                    if (await Settings.Instance.UserLogin())
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            App.NavigateToHomePage();
                        });
                    }
                }
                catch (Exception es) { Logger.TraceLog("SignIn Click " + es.Message); }
            }
        }


        /// <summary>
        /// Rebuilds DayList for one month. When the month number equals the current month, days
        /// before today are skipped and today is labelled "Today". Example: in a 30-day current
        /// month on the 14th, it adds 17 entries, "Today" first, then days 15 to 30. The day passed
        /// in is highlighted, and days without slots are disabled.
        /// </summary>
        public async Task GetDates(int year, int month, int day)
        {
            try
            {
                DayList = new ObservableCollection<TimeSlotModel>();
                int numberOfDays = DateTime.DaysInMonth(year, month);
                for (int i = 1; i <= numberOfDays; i++)
                {
                    if (month == DateTime.Now.Month && i < DateTime.Now.Day)
                        continue;


                    if (month == DateTime.Now.Month && i == DateTime.Now.Day)
                    {
                        var m = new TimeSlotModel();
                        m.day = "Today";
                        if (day == i)
                        {
                            m.IsHeighlighted = true;
                        }
                        else
                        {
                            m.IsHeighlighted = false;
                        }
                        // Without any slot data, every day is disabled.
                        if (DateSlotModelList == null)
                        {
                            m.isDayDisabled = true;
                        }
                        else
                        {
                            // A day is enabled only when DateSlotModelList has an entry for that
                            // exact date holding at least one slot.
                            DateSlotModel dateSlotModel = DateSlotModelList.Find(x => x.date.Date == new DateTime(year, month, i).Date);
                            if (dateSlotModel == null || dateSlotModel.slots == null || dateSlotModel.slots.Count == 0)
                            {
                                m.isDayDisabled = true;
                            }
                            else
                            {
                                m.isDayDisabled = false;
                            }
                        }
                        DayList.Add(m);

                        continue;
                    }



                    var model = new TimeSlotModel();
                    // Uses the same "<short day name> <day>" shape that DaySelectionCommand splits
                    // on a space.
                    model.day = $"{CommonServices.GetDayShortName(new DateTime(year, month, i).ToString("dddd"))} {new DateTime(year, month, i).Day}";
                    if (day == i)
                    {
                        model.IsHeighlighted = true;
                    }
                    else
                    {
                        model.IsHeighlighted = false;
                    }
                    if (DateSlotModelList == null)
                    {
                        model.isDayDisabled = true;
                    }
                    else
                    {
                        DateSlotModel dateSlotModel = DateSlotModelList.Find(x => x.date.Date == new DateTime(year, month, i).Date);
                        if (dateSlotModel == null || dateSlotModel.slots == null || dateSlotModel.slots.Count == 0)
                        {
                            model.isDayDisabled = true;
                        }
                        else
                        {
                            model.isDayDisabled = false;
                        }
                    }
                    DayList.Add(model);
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error BookAppointmentPage-GetDates" + ex.Message.ToString());
            }
        }


        /// <summary>
        /// Replaces TimeSlotList with the slots of the given date, written in lower-case h:mmtt
        /// form; for example, a slot at 14:05 becomes "2:05pm". A date with no entry, or no slot
        /// data at all, gives an empty list. Every path sends "RefreshTimeSlots" so the page
        /// redraws.
        /// </summary>
        public void ShowTimeSlotList(DateTime dateTime)
        {
            if (DateSlotModelList is null)
            {
                TimeSlotList = new ObservableCollection<TimeSlotModel>();
                MessagingCenter.Send<BookAppointmentViewModel>(this, "RefreshTimeSlots");
            }
            else
            {
                var dateSlotModel = DateSlotModelList.Where(s => s.date.Date == dateTime.Date).FirstOrDefault();
                if (dateSlotModel is not null)
                {
                    List<Slots> slot = new List<Slots>();
                    slot = dateSlotModel.slots;
                    TimeSlotList = new ObservableCollection<TimeSlotModel>();
                    for(int i=0;i < slot.Count;i++)
                    {
                        var timeModel = new TimeSlotModel();
                        timeModel.TimeSlot1 = slot[i].dateTime.ToString("h:mmtt", CultureInfo.InvariantCulture).ToLower();
                        TimeSlotList.Add(timeModel);
                    }
                }
                else
                {
                    TimeSlotList = new ObservableCollection<TimeSlotModel>();
                }
                MessagingCenter.Send<BookAppointmentViewModel>(this, "RefreshTimeSlots");
            }

        }

        public async Task ShowMonthList(DateTime dateTime)
        {
            try
            {
                // DateTimeFormatInfo.MonthNames has 13 entries, the last one empty for
                // twelve-month calendars, so removing the last entry leaves the twelve real names.
                List<string> months = DateTimeFormatInfo.CurrentInfo.MonthNames.ToList();
                months.Remove(months[months.Count - 1]);
                ObservableCollection<TimeSlotModel> items = new ObservableCollection<TimeSlotModel>();
                // This loop adds the current month through December of this year, and the next
                // loop adds January through the current month of next year. Example: with month 5,
                // it lists May to December of this year (8 entries) and January to May of next
                // year (5 entries), 13 in all.
                for (int i = 0; i < months.Count(); i++)
                {
                    var model = new TimeSlotModel();
                    int year = DateTime.Now.Year;
                    if ((i + 1) >= DateTime.Now.Month)
                    {
                        // Only entries from this first loop can be highlighted, matched by name
                        // against the given date formatted with the current culture's "MMMM".
                        if (months[i].Equals(dateTime.ToString("MMMM")))
                        {
                            model.IsHeighlighted = true;
                        }
                        else
                        {
                            model.IsHeighlighted = false;
                        }
                        model.Month = $"{months[i]} {year}";
                        items.Add(model);
                    }
                }

                for (int i = 0; i < months.Count(); i++)
                {
                    var model = new TimeSlotModel();
                    int year = DateTime.Now.Year;
                    if ((i + 1) <= DateTime.Now.Month)
                    {
                        model.Month = $"{months[i]} {year + 1}";
                        model.IsHeighlighted = false;
                        items.Add(model);
                    }
                }
                // The list is replaced only once both loops finish. An exception is swallowed and
                // leaves MonthList as it was.
                MonthList = items;
            }
            catch (Exception ex) { }
        }



        /// <summary>
        /// Converts a resource from the service into the doctor model the screen uses. MPCID comes
        /// from the current centre, not from the resource. A gender value of 1 maps to "Female" and
        /// any other value to "Male". Specialties and languages are each joined with ", ".
        /// </summary>
        private RegularDoctorModel MapDoctorModel(ResourceModel specificDoctor)
        {
            RegularDoctorModel doctorModel = new RegularDoctorModel();
            doctorModel.DoctorName = specificDoctor.name;

            doctorModel.MPCID = locationData.locationID;
            doctorModel.DoctorID = specificDoctor.resourceId;
            doctorModel.Gender = specificDoctor.gender == 1 ? "Female" : "Male";
            doctorModel.PhotoData = specificDoctor.photoData;
            doctorModel.NotesForPatients = specificDoctor.notesForPatients;

            // When the service gives no next slot, the copy of the doctor in the local database is
            // searched by resourceId. Its value is written back into the resource passed in, not
            // only into the result.
            if (specificDoctor.nextAvailableSlot == null)
            {
                //Look for available next slot
                List<ResourceModel> lstLocalDoctorList = LocalDBManager<ResourceModel>.Instance.ReadListOfData();
                if (lstLocalDoctorList != null && lstLocalDoctorList.Count > 0)
                {
                    ResourceModel localResource = lstLocalDoctorList.Find(x => x.resourceId == specificDoctor.resourceId);
                    if (localResource != null)
                        specificDoctor.nextAvailableSlot = localResource.nextAvailableSlot;
                }
            }

            if (specificDoctor.nextAvailableSlot != null)
            {
                DateTime dt = DateTime.Parse(specificDoctor.nextAvailableSlot);
                // Builds the text "<weekday>, <day>" followed by the suffix from
                // CommonServices.GetDateSuffix, then " <short month> - <h:mmtt time>". The parsed
                // value is also kept as NextAvailableDateTime.
                string dateInFormat = dt.ToString("dddd, d") + CommonServices.GetDateSuffix(dt.Day) + dt.ToString(" MMM - h:mmtt");
                doctorModel.NextAvailableTime = dateInFormat;
                doctorModel.NextAvailableDateTime = dt;
            }


            var Specialities = specificDoctor.specialties.Select(s => s.name);
            string specialitiesString = string.Join(", ", Specialities);
            doctorModel.Specialisation = specialitiesString;

            var LanguagesSpoken = specificDoctor.languages.Select(s => s.name);
            doctorModel.Languages = string.Join(", ", LanguagesSpoken);
            doctorModel.ResourceAppointmentTypes = specificDoctor.resourceAppointmentTypes;
            return doctorModel;
        }

        public ImageSource Image
        {
            get { return _Image; }
            set
            {
                _Image = value;
                OnPropertyChanged("Image");
            }
        }

        #endregion

        /// <summary>
        /// Makes sure a doctor is set, shows the doctor's acceptance notes, then loads six months
        /// of slots from today. SelectedDate becomes the first slot of the first date that has any
        /// slots, keeping that slot's time. With no slots at all, it becomes now. The month list,
        /// day strip and time list are then built for that date. If the centre has no featured
        /// doctor, an error popup is shown and nothing is loaded.
        /// </summary>
        public async Task ShowAppointmentType()
        {
            if (SelectedDoctor == null || SelectedDoctor.DoctorID <= 0)
            {
                var FeaturedResource = await BookingService.Instance.GetRandomResource(locationData.locationID);
                if (FeaturedResource != null)
                {
                    SelectedDoctor = MapDoctorModel(FeaturedResource);
                    IsAvailableDoctorVisible = true;
                    DoctorName = SelectedDoctor.DoctorName;
                }
                else
                {
                    await Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Application.Current.MainPage.Navigation, new ErrorAlertPopup(string.Empty, true));
                    return;
                }
            }

            // Runs after the doctor is settled so the notes come from the doctor actually shown,
            // including a featured one chosen just above.
            ShowDoctorAcceptancePopup();//Do this after doctor details

            SlotsShimmerListVisible = true;

            List<DateSlotModel> dateSlotModels = await GetTimeSlotsForSelectedMonth(DateTime.Today, false);

            if (dateSlotModels is null || dateSlotModels.Count == 0)
            {
                SelectedDate = DateTime.Now;
            }
            else
            {
                // A list that is non-empty but has no date with slots leaves SelectedDate at its
                // previous value.
                for (int i = 0; i < dateSlotModels.Count; i++)
                {
                    if (dateSlotModels[i] is not null && dateSlotModels[i].slots.Count > 0)
                    {
                        SelectedDate = dateSlotModels[i].slots[0].dateTime;
                        break;
                    }
                }
            }

            await ShowMonthList(SelectedDate);
            await GetDates(SelectedDate.Year, SelectedDate.Month, SelectedDate.Day);
            ShowTimeSlotList(SelectedDate);
            MessagingCenter.Send<BookAppointmentViewModel>(this, "RefreshTimeSlots");

            SlotsShimmerListVisible = false;
        }

        /// <summary>
        /// Reschedule variant of ShowAppointmentType. The doctor is fetched by the appointment's
        /// DoctorId, and the type list holds only the appointment's own type, so the user can move
        /// the time but cannot change the type. The slot search and list building then follow the
        /// same steps as ShowAppointmentType.
        /// </summary>
        public async Task ShowResheduleAppointmentType(AppointmentModel upcomingAppointmentsModel)
        {
            ResourceModel specificDoctor = await ResourceService.Instance.GetResourceDetails(upcomingAppointmentsModel.DoctorId);
            if (specificDoctor != null)
            {
                SelectedDoctor = MapDoctorModel(specificDoctor);
                if (SelectedDoctor != null && SelectedDoctor.DoctorName != null && SelectedDoctor.DoctorID > 0)
                {
                    IsAvailableDoctorVisible = true;
                    DoctorName = SelectedDoctor.DoctorName;
                }
                else
                {
                    IsAvailableDoctorVisible = false;
                }
            }
            // Stays false with an empty URL unless the doctor's own appointment types include one
            // with the appointment's type id. In that case its criteria page settings are copied
            // onto the single list entry.
            bool criteriaWebPageRequired = false;
            string criteriaWebPageUrl = "";
            if (SelectedDoctor != null && SelectedDoctor.ResourceAppointmentTypes != null && SelectedDoctor.ResourceAppointmentTypes.Count > 0)
            {
                var appointmentTypeModel = SelectedDoctor.ResourceAppointmentTypes.Find(x => x.apptTypeID == upcomingAppointmentsModel.AppointmentTypeId);
                if (appointmentTypeModel != null)
                {
                    criteriaWebPageRequired = appointmentTypeModel.criteriaWebPageRequired;
                    criteriaWebPageUrl = appointmentTypeModel.criteriaWebPageUrl;
                }
            }

            ObservableCollection<AppointmentTypeViewModel> items = new ObservableCollection<AppointmentTypeViewModel>();
            items.Add(new AppointmentTypeViewModel
            {
                Title = upcomingAppointmentsModel.AppointmentType,
                IsHeighlighted = false,
                AppointmentTypeId = upcomingAppointmentsModel.AppointmentTypeId,
                telehealthType = 0,
                Description = string.Empty,
                criteriaWebPageRequired = criteriaWebPageRequired,
                criteriaWebPageUrl = criteriaWebPageUrl
            });

            // The list holds only the item built just above from the same id, so that item is
            // highlighted and becomes both SelectedType and selectedAppointmentType.
            AppointmentTypeViewModel selectedValue = items.Where(s => s.AppointmentTypeId.Equals(upcomingAppointmentsModel.AppointmentTypeId)).FirstOrDefault();
            if (selectedValue != null)
            {
                selectedValue.IsHeighlighted = true;
                AppointmentTypeList = items;
                SelectedType = selectedValue;
                selectedAppointmentType = selectedValue;
            }
            else
            {
                items[0].IsHeighlighted = true;
                AppointmentTypeList = items;
                SelectedType = items[0];
                selectedAppointmentType = items[0];
            }

            SlotsShimmerListVisible = true;

            List<DateSlotModel> dateSlotModels = await GetTimeSlotsForSelectedMonth(DateTime.Today, false);
            if (dateSlotModels is null || dateSlotModels.Count == 0)
            {
                SelectedDate = DateTime.Now;
            }
            else
            {
                for (int i = 0; i < dateSlotModels.Count; i++)
                {
                    if (dateSlotModels[i] is not null && dateSlotModels[i].slots.Count > 0)
                    {
                        SelectedDate = dateSlotModels[i].slots[0].dateTime;
                        break;
                    }
                }
            }

            await ShowMonthList(SelectedDate);
            await GetDates(SelectedDate.Year, SelectedDate.Month, SelectedDate.Day);
            ShowTimeSlotList(SelectedDate);
            MessagingCenter.Send<BookAppointmentViewModel>(this, "RefreshTimeSlots");

            SlotsShimmerListVisible = false;
        }

        /// <summary>
        /// Despite the name, this asks for slots from the given date up to six months later, for
        /// the current centre, doctor and appointment type, so all three must be set.
        /// DateSlotModelList is replaced, or set to null when nothing comes back. When asked, it
        /// redraws the time list for SelectedDate rather than for the date passed in. It always
        /// refreshes the empty-state label and returns the new list.
        /// </summary>
        public async Task<List<DateSlotModel>> GetTimeSlotsForSelectedMonth(DateTime dateTime, bool showTimeSlotList)
        {
            List<DateSlotModel> availableTimeSlotForLocationAndResource = await BookingService.Instance.GetAvailableTimeSlotsForLocationAndResource(locationData.locationID, SelectedDoctor.DoctorID, selectedAppointmentType.AppointmentTypeId, dateTime, dateTime.AddMonths(6));
            if (availableTimeSlotForLocationAndResource != null)
            {
                DateSlotModelList = null;
                DateSlotModelList = availableTimeSlotForLocationAndResource;
            }
            else
            {
                DateSlotModelList = null;
            }
            if (showTimeSlotList)
            {
                ShowTimeSlotList(SelectedDate);
            }
            ShowLableNoSlotsAvailable();
            return DateSlotModelList;
        }

        #region images tap commands
        /// <summary>
        /// Opens the call popup with the centre name and phone only when a phone number is present.
        /// </summary>
        public ICommand CallButtonCommand => new Xamarin.Forms.Command<object>(async (s) =>
        {
            if (locationData != null && !string.IsNullOrEmpty(locationData.phone))
            {
                await PopupNavigation.Instance.PushAsync(new CustomDisplayActionSheetPopup(locationData.name, string.Empty, locationData.phone, null));
            }
        });

        /// <summary>
        /// A signed-out user with an empty or "Skip" mobile number gets the guest popup. Any other
        /// signed-out user falls through, and nothing is shared. A signed-in user shares an invite
        /// whose link ends in "?" plus the centre id and "/3", plus "/" and the doctor id when a
        /// doctor is set. For example, centre 12 and doctor 40 give "?12/3/40".
        /// </summary>
        public ICommand ShareButtonCommand => new Command<object>(async (s) =>
        {
            try
            {
                string inviteText = string.Empty;
                if (!UserService.Instance.IsUserLoggedIn())
                {
                    if (string.IsNullOrEmpty(SettingsImplementation.LoggedInUserMobileNumber)
                    || SettingsImplementation.LoggedInUserMobileNumber.Equals("Skip", StringComparison.CurrentCultureIgnoreCase))
                    {
                        Application.Current.Properties["GuestUserNavigation"] = "BookAppointmentViewModel";
                        await PopupNavigation.Instance.PushAsync(new GuestUserPopup("", 0, 0));
                        return;
                    }
                }
                else if (locationData != null)
                {
                    inviteText = $"See your GP, easily! Download and book your appointment at {locationData.name} with the FentaRia App.\n{SettingsImplementation.AppDynamicLink}";
                    if (SelectedDoctor != null)
                    {
                        ShareTextRequest doctorRequest = new ShareTextRequest
                        {
                            Title = "Medical Centre Details",
                            Text = inviteText + "?" + locationData.locationID.ToString() + "/3/" + SelectedDoctor.DoctorID.ToString()
                        };
                        await Xamarin.Essentials.Share.RequestAsync(doctorRequest);
                        return;
                    }
                    ShareTextRequest request = new ShareTextRequest
                    {
                        Title = "Medical Centre Details",
                        Text = inviteText + "?" + locationData.locationID.ToString() + "/3"
                    };
                    await Xamarin.Essentials.Share.RequestAsync(request);
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("BookAppointmentViewModel: ShareButtonCommand");
            }
        });

        /// <summary>
        /// Toggles the centre's favourite state based on whether it is already in the
        /// regular-practices list, behind a loading popup. A failed call flagged as unauthorised
        /// triggers one revalidation and a single retry, as in SelectRelationForAppointment. On
        /// success, the bookmark icon and the local database copy are updated. Afterwards, regular
        /// practices are told to refresh and all popups are closed; this also happens on an
        /// exception.
        /// </summary>
        public ICommand BookMarkClickCommand => new Command<object>(async (s) =>
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    if (!UserService.Instance.IsUserLoggedIn())
                    {
                        await PopupNavigation.Instance.PushAsync(new GuestUserPopup(locationData.name, 0, 0));
                        return;
                    }
                    else
                    {
                        await Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Application.Current.MainPage.Navigation, new LoadingPopup());
                        if (!RegularPracticesCarouselViewModel.IsInRegularList(locationData.locationID))
                        {
                            var isMarked = await LocationService.Instance.MarkLocationAsFavourite(locationData.locationID);
                            if (!isMarked && Settings.isAPITokenUnAuthorised)
                            {
                                //validate user from api
                                if (!await Settings.Instance.ValidateUserWhenUnAuthorised())
                                {
                                    await Settings.Instance.ValidateUser();
                                    return;
                                }
                                isMarked = await LocationService.Instance.MarkLocationAsFavourite(locationData.locationID);
                            }

                            if (isMarked)
                            {
                                IsBookMared = true;
                                // The local database keeps its own copy of each favourite centre.
                                // Adding saves it, and removing deletes it by location id.
                                LocalDBManager<LocationData>.Instance.SaveData(locationData);
                            }
                            else
                            {
                                await Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Application.Current.MainPage.Navigation, new ErrorAlertPopup(string.Empty));
                            }
                        }
                        else
                        {
                            var isUnMarked = await LocationService.Instance.MarkLocationAsUnFavourite(locationData.locationID);
                            if (!isUnMarked && Settings.isAPITokenUnAuthorised)
                            {
                                //validate user from api
                                if (!await Settings.Instance.ValidateUserWhenUnAuthorised())
                                {
                                    await Settings.Instance.ValidateUser();
                                    return;
                                }
                                isUnMarked = await LocationService.Instance.MarkLocationAsUnFavourite(locationData.locationID);
                            }

                            if (isUnMarked)
                            {
                                IsBookMared = false;
                                LocalDBManager<LocationData>.Instance.DeleteData(locationData.locationID);
                            }
                            else
                            {
                                await Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Application.Current.MainPage.Navigation, new ErrorAlertPopup(string.Empty));
                            }
                        }
                        Utilities.Notify(EventType.RefreshRegularPractices);
                        await Rg.Plugins.Popup.Extensions.NavigationExtension.PopAllPopupAsync(Application.Current.MainPage.Navigation);
                    }
                }
                else
                {
                    await Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Application.Current.MainPage.Navigation, new NoInternetConnectionPopup());
                }
            }
            catch (Exception ex)
            {
                await Rg.Plugins.Popup.Extensions.NavigationExtension.PopAllPopupAsync(Application.Current.MainPage.Navigation);
                Logger.TraceLog("Error MedicalCenterDetails - BtnMedicalCentreBookmark_Tapped " + ex.Message.ToString());
            }
        });


        /// <summary>
        /// Default icon, kept in step with IsBookMared by that property's setter.
        /// </summary>
        private Xamarin.Forms.ImageSource _imgBookAppointmentBookmarkImageSource = "bookmark.png";
        public ImageSource ImgBookAppointmentBookmarkImageSource
        {
            get { return _imgBookAppointmentBookmarkImageSource; }
            set
            {
                _imgBookAppointmentBookmarkImageSource = value;
                OnPropertyChanged("ImgBookAppointmentBookmarkImageSource");
            }
        }
        private bool _isBookMared = false;
        /// <summary>
        /// The setter swaps the icon before storing the value, so bindings to the image and to the
        /// flag agree after each change.
        /// </summary>
        public bool IsBookMared
        {
            get { return _isBookMared; }
            set
            {
                if (value)
                {
                    ImgBookAppointmentBookmarkImageSource = "bookmark_filled.png";
                }
                else
                {
                    ImgBookAppointmentBookmarkImageSource = "bookmark.png";
                }
                _isBookMared = value;
                OnPropertyChanged("IsBookMared");
            }
        }

        private bool _IsNextAvailableVisible = false;
        public bool IsNextAvailableVisible
        {
            get { return _IsNextAvailableVisible; }
            set
            {
                _IsNextAvailableVisible = value;
                OnPropertyChanged("IsNextAvailableVisible");
            }
        }
        private bool _IsAvailableDoctorVisible = false;
        /// <summary>
        /// The setter keeps IsNextAvailableVisible as the opposite of this value, so the page shows
        /// either the chosen doctor or the next-available area.
        /// </summary>
        public bool IsAvailableDoctorVisible
        {
            get { return _IsAvailableDoctorVisible; }
            set
            {
                if (value)
                {
                    IsNextAvailableVisible = false;
                }
                else
                {
                    IsNextAvailableVisible = true;
                }
                _IsAvailableDoctorVisible = value;
                OnPropertyChanged("IsAvailableDoctorVisible");
            }
        }
        private string _DoctorName = string.Empty;
        /// <summary>
        /// Set only when a doctor has both a name and a positive id, or when a featured doctor is
        /// chosen.
        /// </summary>
        public string DoctorName
        {
            get { return _DoctorName; }
            set
            {
                _DoctorName = value;
                OnPropertyChanged("DoctorName");
            }
        }
        private ImageSource _Image;
        #endregion
        /// <summary>
        /// New/ExistingPatientCommand read this backing field directly through
        /// SettingsImplementation.BookAppointmentViewModel. When it is empty and another
        /// non-registration modal is already open, registration is not opened.
        /// </summary>
        private string _medicalCenterName = string.Empty;
        public string MedicalCenterName
        {
            get { return _medicalCenterName; }
            set
            {
                _medicalCenterName = value;
                OnPropertyChanged("MedicalCenterName");
            }
        }
    }
}
