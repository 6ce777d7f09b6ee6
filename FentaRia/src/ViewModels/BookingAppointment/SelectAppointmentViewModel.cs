/*
 * View model for the step where the user picks who an appointment is for and then confirms it.
 * Either constructor fills RelativeModelList with a "Myself" entry (id 0), the user's family
 * members and an "Add Family Member" entry (id -1). The two-argument constructor loads them from
 * UserService in the background; the parameterless one reads them synchronously from the local
 * SQLite tables. BookerRelationCommand restyles every entry, writes the chosen person into the
 * shared bookingRequestModel and bookAppointmentViewModel, and opens either the add-member page or
 * the disclaimer popup, passing each this view model. DisclaimerCommand sends that request through
 * BookingService, marks the location and doctor as favourites and raises refresh notifications.
 * Each remote call that fails with an unauthorised token gets one retry after revalidation, or
 * stops after ValidateUser if revalidation fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using FentaRia.APIServices;
using FentaRia.Helpers;
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.SQLiteDB;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.DoctorDetails;
using FentaRia.Views.AddFamilymember;
using FentaRia.Views.Home;
using FentaRia.Views.PopupPages;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FentaRia.ViewModels.BookingAppointment
{
    public class SelectAppointmentViewModel : BaseViewModel
    {
        /// <summary>
        /// Resolved through DependencyService and may be null, so every use below checks it first.
        /// </summary>
        private IFirebaseAnalytics eventTracker;

        /// <summary>
        /// Appearance values copied onto RelativeModel entries. Despite their names, the frame
        /// values the constructors assign are image file names, not colours.
        /// </summary>
        private string lblMyselfTextBGColor;
        private string lblMyselfTextBorderColor;
        private string lblUnSelectedBorderColor;
        private string lblSelectedBorderColor;
        /// <summary>
        /// Both sizes are set to 20 by the constructors, so selecting an entry changes only its
        /// frame image and font family, not its text size.
        /// </summary>
        private double unSelectedRelationTextSize;
        private double selectedRelationTextSize;
        private string unSelectedRelationTextFont;
        private string selectedRelationTextFont;
        /// <summary>
        /// Re-entry guards that make a second tap ignored while the matching command is still
        /// awaiting navigation or network calls.
        /// </summary>
        private bool isFamilyMemberClicked;
        private bool isDisclaimerButtonClicked;

        /// <summary>
        /// outline color
        /// </summary>
        Color _OutLineColor = Color.Red;
        /// <summary>
        /// Bindable outline colour that starts as red; nothing in this class changes it.
        /// </summary>
        public Color OutLineColor
        {
            set
            {
                _OutLineColor = value;
                OnPropertyChanged("OutLineColor");
            }
            get { return _OutLineColor; }
        }

        string _MedicalCenter;
        /// <summary>
        /// Medical center name shown on the page, taken from the shared BookAppointmentViewModel
        /// when the view model is built.
        /// </summary>
        public string MedicalCenter
        {
            get { return _MedicalCenter; }
            set
            {
                _MedicalCenter = value;
                OnPropertyChanged("MedicalCenter");
            }
        }

        /// <summary>
        /// Builds the selectable list from the server and replaces RelativeModelList in one
        /// assignment. It is async void and runs without being awaited from the constructor, so the
        /// list fills in later through the property change notification. Any exception is only
        /// logged.
        /// </summary>
        async void GetFamilyMembers()
        {
            try
            {
                var _tempRelativeModelList = new List<RelativeModel>();
                var familyMembers = await UserService.Instance.GetFamilyMembersList();
                // A null result together with the unauthorised flag means the token expired. The
                // token is revalidated and the call is retried once; if revalidation fails,
                // ValidateUser runs and the current list is left unchanged.
                if (familyMembers == null && Settings.isAPITokenUnAuthorised)
                {
                    var isValid = await Settings.Instance.ValidateUserWhenUnAuthorised();
                    if (!isValid)
                    {
                        await Settings.Instance.ValidateUser();
                        return;
                    }
                    else
                    {
                        familyMembers = await UserService.Instance.GetFamilyMembersList();
                    }
                }
                if (familyMembers != null)
                {
                    try
                    {
                        // "Myself" always comes first with id 0 and the selected style, so the
                        // booker starts out as the user. BookerRelationCommand matches entries by
                        // these ids and picks its branch by the names.
                        _tempRelativeModelList.Add(new RelativeModel()
                        {
                            RelativeName = "Myself",
                            FamilyMemberId = 0,
                            BookerFrameColor = lblMyselfTextBGColor,
                            lblRelativeFontAttribute = selectedRelationTextSize,
                            BookerNameColor = Color.FromHex("#5705D8"),
                            FontFamilys = selectedRelationTextFont,
                        });
                        foreach (var family in familyMembers)
                        {
                            // Family members take their server id and relationship. A missing
                            // first name becomes an empty string so the label never binds to null.
                            var relativeModel = new RelativeModel()
                            {
                                BookerFrameColor = lblUnSelectedBorderColor,
                                BookerNameColor = Color.FromHex("#00A8B6"),
                                lblRelativeFontAttribute = unSelectedRelationTextSize,
                                RelativeName = string.IsNullOrEmpty(family.familyMember.firstName)? "" : family.familyMember.firstName,
                                FamilyMemberId = family.familyMemberId,
                                RelationId = family.relationship
                            };
                            _tempRelativeModelList.Add(relativeModel);
                        }
                        // The trailing action entry uses id -1 so it can never match a real member
                        // id that comes from the server.
                        _tempRelativeModelList.Add(new RelativeModel()
                        {
                            RelativeName = "Add Family Member",
                            FamilyMemberId = -1,
                            BookerFrameColor = lblUnSelectedBorderColor,
                            lblRelativeFontAttribute = unSelectedRelationTextSize,
                            BookerNameColor = Color.FromHex("#FF6600")
                        });
                    }
                    catch (Exception e)
                    {
                        Logger.TraceLog("GetFamilyMembers" + e.Message);
                    }
                }
                else
                {
                    // When no member list can be fetched, the page still offers "Myself" and "Add
                    // Family Member", the same two entries that bracket the members above.
                    _tempRelativeModelList.Add(new RelativeModel()
                    {
                        RelativeName = "Myself",
                        FamilyMemberId = 0,
                        BookerFrameColor = lblMyselfTextBGColor,
                        lblRelativeFontAttribute = selectedRelationTextSize,
                        BookerNameColor = Color.FromHex("#5705D8"),
                        FontFamilys = selectedRelationTextFont,
                    });
                    _tempRelativeModelList.Add(new RelativeModel()
                    {
                        RelativeName = "Add Family Member",
                        FamilyMemberId = -1,
                        BookerFrameColor = lblUnSelectedBorderColor,
                        lblRelativeFontAttribute = unSelectedRelationTextSize,
                        BookerNameColor = Color.FromHex("#FF6600")
                    });
                }
                // Clears the previous list instance, which the page may still hold, before the new
                // list is assigned and the change is raised.
                RelativeModelList.Clear();
                RelativeModelList = _tempRelativeModelList;
                _tempRelativeModelList = null;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("SelectAppointmentViewModel GetFamilyMembers" + ex.Message);
            }
        }

        /// <summary>
        /// Online constructor. It keeps the caller's request and BookAppointmentViewModel, which
        /// later selections write into, and starts the background load.
        /// </summary>
        public SelectAppointmentViewModel(FentaRia.Models.BookingRequestModel bookingRequestModel, BookAppointmentViewModel bookAppointmentViewModel)
        {
            lblMyselfTextBGColor = "Rectangle1244.png";
            lblMyselfTextBorderColor = "#5705DB";
            lblUnSelectedBorderColor = "rectangleBg.png";
            lblSelectedBorderColor = "Rectangle1245.png";
            // The float literals widen to double.
            unSelectedRelationTextSize = 20.0f;
            selectedRelationTextSize = 20.0f;
            // iOS takes the PostScript font name, while other platforms take the "file#family"
            // form that Xamarin.Forms uses for bundled font files.
            unSelectedRelationTextFont = Device.RuntimePlatform == Device.iOS ? "Poppins-Medium" : "Poppins-Medium.ttf#Poppins Medium";
            selectedRelationTextFont = Device.RuntimePlatform == Device.iOS ? "Poppins-Bold" : "Poppins-Bold.ttf#Poppins Bold";
            // Written to the backing field, so no change is raised; none is needed before the page
            // binds.
            _MedicalCenter = SettingsImplementation.BookAppointmentViewModel?.MedicalCenterName;
            eventTracker = DependencyService.Get<IFirebaseAnalytics>();
            this.bookingRequestModel = bookingRequestModel;
            this.bookAppointmentViewModel = bookAppointmentViewModel;
            // Starts as an empty list so the page binds to a non-null value and the Clear in
            // GetFamilyMembers has something to act on.
            RelativeModelList = new List<RelativeModel>();
            GetFamilyMembers();
        }

        /// <summary>
        /// Offline constructor that builds the list from the local SQLite tables. The request is
        /// the booking the current BookAppointmentViewModel holds, with its slot lock if any.
        /// </summary>
        public SelectAppointmentViewModel()
        {
            lblMyselfTextBGColor = "Rectangle1244.png";
            lblMyselfTextBorderColor = "#5705DB";
            lblUnSelectedBorderColor = "rectangleBg.png";
            lblSelectedBorderColor = "Rectangle1245.png";
            unSelectedRelationTextSize = 20.0f;
            selectedRelationTextSize = 20.0f;
            unSelectedRelationTextFont = Device.RuntimePlatform == Device.iOS ? "Poppins-Medium" : "Poppins-Medium.ttf#Poppins Medium";
            selectedRelationTextFont = Device.RuntimePlatform == Device.iOS ? "Poppins-Bold" : "Poppins-Bold.ttf#Poppins Bold";
            _MedicalCenter = SettingsImplementation.BookAppointmentViewModel?.MedicalCenterName;
            eventTracker = DependencyService.Get<IFirebaseAnalytics>();
            // Uses the shared view model from SettingsImplementation in place of a caller-supplied
            // one, so both commands act on the same object the rest of the booking flow holds.
            bookAppointmentViewModel = SettingsImplementation.BookAppointmentViewModel;
            // Any part that is missing falls back to 0, or to DateTime.MinValue for the time, so
            // building the request never throws on a null chain.
            bookingRequestModel = new BookingRequestModel
            {
                DateTime = bookAppointmentViewModel?.GetAppointmentDateTime() ?? DateTime.MinValue,
                LocationID = bookAppointmentViewModel?.locationData?.locationID ?? 0,
                ResourceID = bookAppointmentViewModel?.SelectedDoctor?.DoctorID ?? 0,
                AppointmentTypeId = bookAppointmentViewModel?.selectedAppointmentType?.AppointmentTypeId ?? 0,
                LockId = BookAppointmentViewModel.lockedTimeSlotResponseDetails?.lockID ?? 0
            };
            RelativeModelList = new List<RelativeModel>()
            {
                new RelativeModel()
                {
                    RelativeName = "Myself",
                    FamilyMemberId = 0,
                    BookerFrameColor = lblMyselfTextBGColor,
                    lblRelativeFontAttribute = selectedRelationTextSize,
                    BookerNameColor = Color.FromHex("#5705D8"),
                    FontFamilys = selectedRelationTextFont,
                }
            };
            // TblUser is created only to call GetCurrentUser; a null user skips the member rows
            // but still appends the add entry.
            var userFamilyMember = new UserFamilyMember();
            var currentUser = new TblUser();
            currentUser = currentUser.GetCurrentUser();
            if (currentUser != null)
            {
                var familyMembers = userFamilyMember.GetUserSpecificFamilyMembers(currentUser.UserId);
                // A null member result returns here, before the "Add Family Member" entry below is
                // appended, which leaves "Myself" as the only entry.
                if (familyMembers == null)
                {
                    return;
                }
                for (int index = 0; index < familyMembers.Count; index++)
                {
                    // Offline entries take UserFamilyMemberID as their id and get no RelationId,
                    // unlike the entries the server path builds.
                    var relativeModel = new RelativeModel()
                    {
                        FamilyMemberId = familyMembers[index].UserFamilyMemberID,
                        BookerFrameColor = lblUnSelectedBorderColor,
                        BookerNameColor = Color.FromHex("#00A8B6"),
                        lblRelativeFontAttribute = unSelectedRelationTextSize,
                        RelativeName = string.IsNullOrEmpty(familyMembers[index].FirstName) ? "" : familyMembers[index].FirstName
                    };
                    // RelativeModelList is a plain List, so these additions raise no notification.
                    // They are seen only because they happen before the page binds.
                    RelativeModelList.Add(relativeModel);
                }
            }
            var addFamilyMemberModel = new RelativeModel()
            {
                RelativeName = "Add Family Member",
                FamilyMemberId = -1,
                BookerFrameColor = lblUnSelectedBorderColor,
                lblRelativeFontAttribute = unSelectedRelationTextSize,
                BookerNameColor = Color.FromHex("#FF6600")
            };
            RelativeModelList.Add(addFamilyMemberModel);
        }

        bool _isSelfBooking;
        /// <summary>
        /// Set by BookerRelationCommand from the tapped entry: false only when "Add Family Member"
        /// was tapped, and true otherwise.
        /// </summary>
        public bool IsSelfBooking
        {
            set
            {
                _isSelfBooking = value;
                OnPropertyChanged("IsSelfBooking");
            }
            get
            {
                return _isSelfBooking;
            }
        }

        List<RelativeModel> relativeModelslist;
        /// <summary>
        /// Only assigning a new list notifies the page; changing items inside it relies on
        /// RelativeModel itself.
        /// </summary>
        public List<RelativeModel> RelativeModelList
        {
            set
            {
                relativeModelslist = value;
                OnPropertyChanged("RelativeModelList");
            }
            get
            {
                return relativeModelslist;
            }
        }
        /// <summary>
        /// Public so the add-member page and the disclaimer popup that receive this view model can
        /// reach the request and the shared booking state.
        /// </summary>
        public BookingRequestModel bookingRequestModel;
        public BookAppointmentViewModel bookAppointmentViewModel;
        /// <summary>
        /// The expression body builds a new Command every time the property is read. The command
        /// expects the tapped RelativeModel as its parameter.
        /// </summary>
        public ICommand BookerRelationCommand
         => new Command(async (obj) =>
        {
            // The connectivity check runs before the guard, so an offline tap only shows the popup
            // and leaves the guard untouched.
            if (!Settings.Instance.IsInternetAvailable())
            {
                await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
            }
            else
            {
                if (!isFamilyMemberClicked)
                {
                    isFamilyMemberClicked = true;
                    var familyModel = obj as RelativeModel;
                    var isCreateMemberRequest = false;
                    // The tapped name is stored on the shared view model before anything else;
                    // DisclaimerCommand reads it back later.
                    SettingsImplementation.BookAppointmentViewModel.SelectedUser = familyModel.RelativeName;
                    // Every entry is restyled. The entry whose id matches the tap gets the
                    // selected style and all others get the unselected one. For example, tapping a
                    // member with id 12 gives that entry the selected frame image and bold font,
                    // while "Myself" (0) and the add entry (-1) revert to the plain frame image
                    // and medium font.
                    foreach (var item in RelativeModelList)
                    {
                        /// conditions for selection
                        if (item.FamilyMemberId == familyModel.FamilyMemberId)
                        {
                            var family = obj as RelativeModel;
                            // The branch is chosen by the tapped entry's name, compared without
                            // regard to case, not by its id.
                            if (family.RelativeName.Equals("Myself", StringComparison.CurrentCultureIgnoreCase))
                            {
                                IsSelfBooking = true;
                                item.BookerFrameColor = lblMyselfTextBGColor;
                                item.lblRelativeFontAttribute = selectedRelationTextSize;
                                item.FontFamilys = selectedRelationTextFont;
                                // A null FamilyMemberId books the appointment for the user; the
                                // booked-for model is cleared to match.
                                bookingRequestModel.FamilyMemberId = null;
                                bookAppointmentViewModel.AppointmentBookedFor = null;
                                isCreateMemberRequest = false;
                            }
                            else if (family.RelativeName.Equals("Add Family Member", StringComparison.CurrentCultureIgnoreCase))
                            {
                                // The add entry changes only styling and does not modify the
                                // request, so the earlier booker choice stays in place while the
                                // add page is shown.
                                IsSelfBooking = false;
                                item.lblRelativeFontAttribute = selectedRelationTextSize;
                                item.BookerFrameColor = lblSelectedBorderColor;
                                item.FontFamilys = selectedRelationTextFont;
                                isCreateMemberRequest = true;
                            }
                            else
                            {
                                IsSelfBooking = true;
                                item.BookerFrameColor = lblSelectedBorderColor;
                                item.lblRelativeFontAttribute = selectedRelationTextSize;
                                item.FontFamilys = selectedRelationTextFont;
                                // Booking for a member stores that member's id in the request and
                                // the whole entry as AppointmentBookedFor.
                                bookingRequestModel.FamilyMemberId = familyModel.FamilyMemberId;
                                bookAppointmentViewModel.AppointmentBookedFor = familyModel;
                                isCreateMemberRequest = false;
                            }
                        }
                        else
                        {
                            // Non-matching entries only revert to the unselected style.
                            // IsSelfBooking still follows the tapped entry, so every pass through
                            // the loop writes the same value.
                            var family = obj as RelativeModel;
                            if (family.RelativeName.Equals("Myself", StringComparison.CurrentCultureIgnoreCase))
                            {
                                IsSelfBooking = true;
                                item.BookerFrameColor = lblUnSelectedBorderColor;
                                item.lblRelativeFontAttribute = unSelectedRelationTextSize;
                                item.FontFamilys = unSelectedRelationTextFont;
                            }
                            else if (family.RelativeName.Equals("Add Family Member", StringComparison.CurrentCultureIgnoreCase))
                            {
                                IsSelfBooking = false;
                                item.BookerFrameColor = lblUnSelectedBorderColor;
                                item.lblRelativeFontAttribute = unSelectedRelationTextSize;
                                item.FontFamilys = unSelectedRelationTextFont;
                            }
                            else
                            {
                                IsSelfBooking = true;
                                item.BookerFrameColor = lblUnSelectedBorderColor;
                                item.lblRelativeFontAttribute = unSelectedRelationTextSize;
                                item.FontFamilys = unSelectedRelationTextFont;
                            }
                        }
                    }
                    // The add entry opens the add-member page as a modal; any other entry goes
                    // straight to the disclaimer popup. Both receive this view model.
                    if (isCreateMemberRequest)
                    {
                        await Application.Current.MainPage.Navigation.PushModalAsync(new AddFamilyMember(this));
                    }
                    else
                    {
                        await Application.Current.MainPage.Navigation.PushPopupAsync(new BookingDisclaimerPopup(this));
                    }
                    // The guard is released once the push completes, not when the opened page
                    // closes.
                    isFamilyMemberClicked = false;
                    if (eventTracker != null)
                    {
                        // The final argument reports only "Myself" or "Other", never a member's
                        // name.
                        eventTracker.PatientDetailsEnteredEvent("PatientDetailsEntered", bookAppointmentViewModel.MedicalCenterName, bookAppointmentViewModel.locationData?.locationID.ToString(), bookAppointmentViewModel?.selectedAppointmentType?.Title, bookAppointmentViewModel?.selectedAppointmentType?.AppointmentTypeId.ToString(), bookAppointmentViewModel?.SelectedDoctor?.DoctorName, bookAppointmentViewModel?.SelectedDoctor?.DoctorID.ToString(), familyModel.RelativeName == "Myself" ? "Myself" : "Other");
                    }
                }
            }
        });
        /// <summary>
        /// Books the appointment held in bookingRequestModel. The guard flag is cleared on every
        /// exit path, including the catch, so the button cannot stay locked.
        /// </summary>
        public ICommand DisclaimerCommand
         => new Command(async (obj) =>
         {
             try
             {
                 if (!isDisclaimerButtonClicked)
                 {
                     isDisclaimerButtonClicked = true;
                     // When offline, the guard is released straight away so the user can retry
                     // once the connection is back.
                     if (!Settings.Instance.IsInternetAvailable())
                     {
                         await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
                         isDisclaimerButtonClicked = false;
                     }
                     else
                     {
                         var patientName = SettingsImplementation.BookAppointmentViewModel.SelectedUser;
                         // A false result with the unauthorised flag set gets one retry after
                         // revalidation. If revalidation fails, the user is sent through
                         // ValidateUser and the command ends.
                         var successResult = await BookingService.Instance.BookAppointment(bookingRequestModel);
                         if (!successResult)
                         {
                             if (Settings.isAPITokenUnAuthorised)
                             {
                                 var isValid = await Settings.Instance.ValidateUserWhenUnAuthorised();
                                 if (!isValid)
                                 {
                                     await Settings.Instance.ValidateUser();
                                     isDisclaimerButtonClicked = false;
                                     return;
                                 }
                                 else
                                 {
                                     successResult = await BookingService.Instance.BookAppointment(bookingRequestModel);
                                 }
                             }
                         }

                         // On success, appointment lists are refreshed first. The topmost popup is
                         // then closed before the success page is pushed, so that page is not left
                         // underneath it.
                         if (successResult)
                         {
                             Utilities.Notify(EventType.RefreshAppointments);
                             await Application.Current.MainPage.Navigation.PopPopupAsync(true);

                             await Application.Current.MainPage.Navigation.PushModalAsync(new FentaRia.Views.Home.BookingSuccessPage(bookAppointmentViewModel));

                             // The favourite calls run only after the success page is shown, so a
                             // failure here does not affect the booking that was made.
                             var isSuccessMarkAsFavourite = await LocationService.Instance.MarkLocationAsFavourite(bookingRequestModel.LocationID);

                             // Same expired-token pattern as the booking. A failed revalidation
                             // returns here, so the doctor favourite, the refresh notifications
                             // and the analytics event are all skipped.
                             if (!isSuccessMarkAsFavourite && Settings.isAPITokenUnAuthorised)
                             {
                                 var isValid = await Settings.Instance.ValidateUserWhenUnAuthorised();
                                 if (!isValid)
                                 {
                                     await Settings.Instance.ValidateUser();
                                     isDisclaimerButtonClicked = false;
                                     return;
                                 }
                                 else
                                 {
                                     isSuccessMarkAsFavourite = await LocationService.Instance.MarkLocationAsFavourite(bookingRequestModel.LocationID);
                                 }
                             }
                             // The doctor is marked as a favourite by ResourceID with the same
                             // single retry.
                             var isSuccessResourceMarkAsFavourite = await ResourceService.Instance.MarkResourceAsFavourite(bookingRequestModel.ResourceID);
                             if (!isSuccessResourceMarkAsFavourite && Settings.isAPITokenUnAuthorised)
                             {
                                 var isValid = await Settings.Instance.ValidateUserWhenUnAuthorised();
                                 if (!isValid)
                                 {
                                     await Settings.Instance.ValidateUser();

                                     isDisclaimerButtonClicked = false;
                                     return;
                                 }
                                 else
                                 {
                                     isSuccessResourceMarkAsFavourite = await ResourceService.Instance.MarkResourceAsFavourite(bookingRequestModel.ResourceID);
                                 }
                             }

                             // Each refresh notification fires only for a favourite call that
                             // finally succeeded.
                             if (isSuccessMarkAsFavourite)
                             {
                                 Utilities.Notify(EventType.RefreshRegularPractices);
                             }
                             if (isSuccessResourceMarkAsFavourite)
                             {
                                 Utilities.Notify(EventType.RefreshRegularDoctors);
                             }
                         }
                         // The guard is released and the analytics event is sent after both a
                         // failed and a successful booking; only the early returns skip them.
                         isDisclaimerButtonClicked = false;
                         if (eventTracker != null)
                         {
                             eventTracker.BookingConfirmedAndRescheduleEvent("BookingConfirmed", SettingsImplementation.BookAppointmentViewModel?.locationData?.name, SettingsImplementation.BookAppointmentViewModel?.locationData?.locationID.ToString(), SettingsImplementation.BookAppointmentViewModel?.selectedAppointmentType?.Title, SettingsImplementation.BookAppointmentViewModel?.selectedAppointmentType?.AppointmentTypeId.ToString(), SettingsImplementation.BookAppointmentViewModel?.DoctorName, SettingsImplementation.BookAppointmentViewModel?.SelectedDoctor?.DoctorID.ToString());
                         }
                     }
                 }
             }
             catch (Exception ex)
             {
                 // Any exception releases the guard, shows a generic error popup with an empty
                 // message and logs the text.
                 isDisclaimerButtonClicked = false;
                 await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty), true);
                 Logger.TraceLog("DisclaimerCommand" + ex.Message);
             }
         });

        /// <summary>
        /// Builds the chosen slot's DateTime from the shared view model's day, month and time
        /// strings, and returns null if any part fails to split or parse.
        /// </summary>
        DateTime? GetAppointmentDateTime()
        {
            try
            {
                // The current year and month are defaults that stay in place when SelectedMonth is
                // null or empty.
                var year = DateTime.Now.Year;
                var month = DateTime.Now.Month;
                int day;
                // "Today" takes today's year, month and day, so only the time string still has to
                // parse.
                if (SettingsImplementation.BookAppointmentViewModel.SelectedDay.Equals("Today"))
                {
                    year = DateTime.Now.Year;
                    month = DateTime.Now.Month;
                    day = DateTime.Now.Day;
                }
                else
                {
                    // The day text is split on spaces and its second word is the day number; for
                    // example, "Fri 7" gives day 7.
                    var selectedDayArray = SettingsImplementation.BookAppointmentViewModel.SelectedDay.Split(' ').ToList();
                    var selectedDay = selectedDayArray[0];
                    day = int.Parse(selectedDayArray[1]);
                    var selectedMonthString = SettingsImplementation.BookAppointmentViewModel.SelectedMonth;
                    if (selectedMonthString != null && !string.IsNullOrEmpty(selectedMonthString))
                    {
                        // The month text is a full month name and a year separated by a space. The
                        // name is parsed in the current culture, so "March" followed by a year
                        // gives month 3 and that year.
                        var selectedMonthArray = selectedMonthString.Split(' ').ToList();
                        var selectedMonth = selectedMonthArray[0];
                        var selectedYear = selectedMonthArray[1];
                        month = DateTime.ParseExact(selectedMonth, "MMMM", CultureInfo.CurrentCulture).Month;
                        year = int.Parse(selectedYear);
                    }
                }
                // The parts are joined without zero padding, for example "<year>-3-7 9:30AM",
                // which is why the format uses single M, d and h. SelectedTime must be an hour and
                // minutes with AM or PM directly attached; anything else throws and makes the
                // method return null.
                var fullDate = string.Format("{0}-{1}-{2} {3}", year, month, day, SettingsImplementation.BookAppointmentViewModel.SelectedTime);
                return DateTime.ParseExact(fullDate, "yyyy-M-d h:mmtt", CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
