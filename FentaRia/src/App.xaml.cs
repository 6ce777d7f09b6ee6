/*
 * Boots the Xamarin.Forms app and routes the user to a first page, then keeps routing on
 * notification taps and deep links. The constructor builds the shared HomePage and deletes an old
 * local database file when one exists. It then chooses between the login, home and
 * notification-driven pages using launch arguments, stored notifications and login state. After
 * that it subscribes to local-notification taps and publishes a FullScreenWidth resource. OnStart
 * posts device info, may show an update popup, clears stored near-me locations and logs an
 * app-open event. Both deep-link handlers parse the URI query into ids and first reset the app to
 * the home page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Refit;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FentaRia.APIServices;
using FentaRia.Helpers;
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.Persistence;
using FentaRia.SQLiteDB;
using Plugin.LocalNotification;
using NotificationEventArgs = Plugin.LocalNotification.NotificationEventArgs;
using FentaRia.Services;
using FentaRia.UtilityClasses;
using FentaRia.Views.Default_Medical_Practice;
using FentaRia.Views.DoctorDetails;
using FentaRia.Views.Home;
using FentaRia.Views.Login;
using FentaRia.Views.Notifications;
using FentaRia.Views.PopupPages;
[assembly: XamlCompilation(XamlCompilationOptions.Compile)]

namespace FentaRia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// One HomePage instance, built in the constructor, is reused by NavigateToHomePage and
        /// RefreshHomePage, so its state survives page swaps; it is null until an App has been
        /// constructed.
        /// </summary>
        public static HomePage HomePage { get; set; }

        public static bool ismapperinitialze = false;
        public static double DisplayScreenWidth;
        public static double DisplayScreenHeight;
        public static float DisplayScaleX;
        public static float DisplayScaleY;
        public static float DisplayScale;
        public static double DisplayDensity;
        public static double BarHeight;
        /// <summary>
        /// Replaced with a new Helpers.Context each time an App is constructed.
        /// </summary>
        public static Context Context;
        /// <summary>
        /// Re-entry guard for LblSearch_Tapped, held true while its awaits are pending so repeated
        /// taps are ignored.
        /// </summary>
        private bool IsBusy;
        //STAT-36 event tracker
        private readonly IFirebaseAnalytics eventTracker;

        public static void NavigateToHomePage()
        {
            // Marshalled to the main thread because callers include background and notification
            // callbacks, and page swaps must happen on the UI thread; on the main thread it runs at
            // once, so a caller's next push lands on the home page.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (Current.MainPage != null)
                {
                    // Only the first pop is animated; the flag drops to false after one pass so
                    // further pops happen without extra transitions.
                    bool animate = true;
                    while (Current.MainPage.Navigation.ModalStack.LastOrDefault() != null)
                    {
                        Current.MainPage.Navigation.PopModalAsync(animate);
                        animate = false;
                    }
                }
                // Assigning MainPage drops whatever navigation stack was shown, leaving the shared
                // HomePage as the root.
                Current.MainPage = HomePage;
            });
        }

        /// <summary>
        /// Does nothing when HomePage is still null, so it is safe to call before the constructor
        /// has run.
        /// </summary>
        public static void RefreshHomePage()
        {
            if (HomePage != null)
            {
                HomePage.Refresh();
            }
        }


        /// <summary>
        /// appointmentID above zero marks a launch from a notification, appointmentTypeID picks the
        /// page to open, fireDate and localnotificaitonstr drive the title lookup further down.
        /// </summary>
        public App(DateTime fireDate, int appointmentID, int appointmentTypeID, string localnotificaitonstr)
        {
            //STAT-36 event tracker
            eventTracker = DependencyService.Get<IFirebaseAnalytics>();
            InitializeComponent();

            // The login stack is set first so MainPage is never null while the branches below
            // decide whether to replace it.
            MainPage = new NavigationPage(new LoginRegistrationPage());


            Settings.ProdEnabled = true;
            Context = new Helpers.Context();
            // HomePage must exist before any branch calls NavigateToHomePage or assigns it as
            // MainPage.
            HomePage = new HomePage();

            try
            {
                // Runs before any login check because it may log the user out, which changes every
                // IsUserLoggedIn result below.
                UpdateLiteDB();

                if (appointmentID > 0)
                {
                    List<UserNotification> getAllNotifications = LocalDBManager<UserNotification>.Instance.ReadListOfData();
                    // Stored notifications only gate this path; their contents are not read here,
                    // and with none stored the choice falls back to login state.
                    if (getAllNotifications != null && getAllNotifications.Count > 0)
                    {
                        UserNotification notificationData = null;

                        // On Android the booking page replaces MainPage outright; elsewhere
                        // MainPage already holds the login NavigationPage from above, so the push
                        // branch stacks the booking page onto that login stack.
                        if (appointmentTypeID == (int)NotificationType.ComeNowForEarlyCheckIn)
                        {
                            if (Device.RuntimePlatform == "Android")
                            {
                                MainPage = new BookingSuccessPage(appointmentID, "Notification");
                            }
                            else
                            {
                                try
                                {
                                    if (MainPage == null)
                                    {
                                        MainPage = new BookingSuccessPage(appointmentID, "Notification");
                                    }
                                    else
                                    {
                                        Current.MainPage.Navigation.PushAsync(new BookingSuccessPage(appointmentID, "Notification"));
                                    }
                                }
                                catch (Exception e)
                                {
                                    // A failure here is only logged with a timestamp; the
                                    // constructor continues with the remaining setup.
                                    Settings.SetLogText(DateTime.Now.ToString() + " APP class appoinmentType Catch " + e.Message);
                                }
                            }
                        }
                        else if (appointmentTypeID == (int)NotificationType.CheckInAvailable)
                        {
                            if (Device.RuntimePlatform == "Android")
                            {
                                // notificationData is still null at this point, so the page
                                // receives only the appointment id.
                                MainPage = new CheckInNotificationPage(notificationData, appointmentID);
                            }
                            else
                            {
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    MainPage = new CheckInNotificationPage(notificationData, appointmentID);
                                });
                            }
                        }
                        else if (UserService.Instance.IsUserLoggedIn())
                        {
                            MainPage = HomePage;
                        }


                    }
                    else if (UserService.Instance.IsUserLoggedIn())
                    {
                        MainPage = HomePage;
                    }
                    else
                    {
                        MainPage = new NavigationPage(new LoginRegistrationPage());
                    }
                }
                else if (UserService.Instance.IsUserLoggedIn())
                {
                    NavigateToHomePage();
                }
                else
                {
                    MainPage = new NavigationPage(new LoginRegistrationPage());
                }

                // Cleared on every launch, so the property never carries over from an earlier run.
                Current.Properties["GuestUserNavigation"] = null;


                // From here, taps on local notifications are routed through
                // NotificationTappedClick.
                NotificationCenter.Current.NotificationTapped += NotificationTappedClick;


                // Runs only when the launch string is exactly "notification"; fireDate is passed
                // as text formatted with the current culture by ToString.
                if (!string.IsNullOrWhiteSpace(localnotificaitonstr) && localnotificaitonstr == "notification")
                {

                    UserNotification notification = new UserNotification();
                    string strDate = fireDate.ToString();
                    notification.GetAllTitleNotification(strDate);

                }
            }
            catch (Exception e)
            {
                // Any startup failure falls back to login or home by login state, so the app never
                // stays on a half-chosen page.
                if (!UserService.Instance.IsUserLoggedIn())
                {
                    MainPage = new NavigationPage(new LoginRegistrationPage());
                }
                else
                {
                    NavigateToHomePage();
                }
                Logger.TraceLog("Error App-DirectLogin " + e.Message.ToString());
            }



            // Convert pixels to device independant pixels
            var mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
            // Runs after the try/catch, so the resource is added whichever page was chosen; for
            // example, 1080 pixels at density 3 gives 360 device-independent units.
            var width = mainDisplayInfo.Width;
            var density = mainDisplayInfo.Density;
            var fullScreenWidth = width / density;
            Resources.Add("FullScreenWidth", fullScreenWidth);
        }
        /// <summary>
        /// Routes by the first stored UserNotification, not by the tapped payload; the payload only
        /// has to be non-empty. ConfirmYourVisit, CancellationMedicalCenter and NumberInLine leave
        /// the current page as is, and unmatched types open NotificationPage. With no payload, a
        /// missing or "Skip" mobile number (any case) is cleared and leads to login; otherwise the
        /// user goes home. Platforms other than iOS and Android do nothing.
        /// </summary>
        private void NotificationTappedClick(NotificationEventArgs e)
        {
            try
            {
                if (Device.RuntimePlatform == "iOS" || Device.RuntimePlatform == "Android")
                {
                    if (!string.IsNullOrEmpty(e.Request?.ReturningData))
                    {

                        UserNotification lastNotification = new UserNotification();
                        // If the list read returns null, FirstOrDefault throws
                        // ArgumentNullException and the catch below sends the user to the login
                        // page.
                        lastNotification = LocalDBManager<UserNotification>.Instance.ReadListOfData().FirstOrDefault();
                        if (lastNotification == null)
                        {
                            return;
                        }


                        if (lastNotification.NotificationType == (int)Enums.NotificationType.AppointmentScheduling)
                        {
                            NavigateToHomePage();
                        }
                        else if (lastNotification.NotificationType == (int)Enums.NotificationType.CheckInGo)
                        {

                            MainPage = new CheckInNotificationPage(lastNotification, lastNotification.AppointmentId);

                        }

                        else if (lastNotification.NotificationType == (int)Enums.NotificationType.BehindAlert)
                        {
                            MainPage = new BehindNotificationPage(lastNotification);
                        }
                        else if (lastNotification.NotificationType == (int)Enums.NotificationType.OwnTurnConfirmation)
                        {
                            MainPage = new QueueNotification(lastNotification);
                        }
                        else if (lastNotification.NotificationType == (int)Enums.NotificationType.ComeNowForEarlyCheckIn)
                        {
                            MainPage = new CheckInNotificationPage(lastNotification, lastNotification.AppointmentId);
                        }
                        else if (lastNotification.NotificationType == (int)Enums.NotificationType.ConfirmYourVisit || lastNotification.NotificationType == (int)Enums.NotificationType.CancellationMedicalCenter)
                        {

                        }
                        else if (lastNotification.NotificationType == (int)Enums.NotificationType.OtherGeneralNotification)
                        {
                            NavigateToHomePage();
                        }
                        else if (lastNotification.NotificationType == (int)NotificationType.NumberInLine)
                        {

                        }
                        else
                        {
                            MainPage = new NotificationPage();
                        }

                    }
                    else if (string.IsNullOrEmpty(SettingsImplementation.LoggedInUserMobileNumber) || SettingsImplementation.LoggedInUserMobileNumber.Equals("Skip", StringComparison.CurrentCultureIgnoreCase))
                    {
                        SettingsImplementation.LoggedInUserMobileNumber = "";
                        MainPage = new NavigationPage(new LoginRegistrationPage());
                    }
                    else
                    {
                        NavigateToHomePage();
                    }
                }
            }
            catch (Exception ex)
            {
                // On any error the stored mobile number is cleared and the login stack is shown,
                // so the next launch starts unauthenticated.
                SettingsImplementation.LoggedInUserMobileNumber = "";
                MainPage = new NavigationPage(new LoginRegistrationPage());
                Logger.TraceLog("Error App-DirectLogin " + ex.Message.ToString());
            }
        }

        void LoadPageFromNotification(NotificationEventArgs e)
        {

        }

        /// <summary>
        /// async void, so every failure must be caught here; offline launches return at once,
        /// skipping the update check, the location cleanup and the analytics event.
        /// </summary>
        protected override async void OnStart()
        {
            try
            {
                if (!Settings.Instance.IsInternetAvailable())
                    return;

                FirstConnectResponseModel firstConnectResponse =
                    await UserService.Instance.PostUsersDeviceInfoAndGetBeconId();
                // The popup is shown only when the server response flags that an update is needed;
                // a null response skips it.
                if (firstConnectResponse != null && firstConnectResponse.isUpdateNeeded)
                {
                    await PopupNavigation.Instance.PushAsync(new UpdateAppPopup(), true);
                }

                // The deletion runs on a worker thread but is awaited, so the analytics event is
                // logged only after it finishes.
                await Task.Run(async () =>
                {
                    SearchLocationDataNearMe searchLocationDataNearMe = new SearchLocationDataNearMe();
                    searchLocationDataNearMe.DeleteAllLocations();
                });

                // Missing preferences come back as empty strings, which are sent to analytics
                // unchanged.
                string userDefinedPracticeName = Preferences.Get("DefaultPracticeName", string.Empty);
                string userDefinedPracticeId = Preferences.Get("DefaultPracticeId", string.Empty);

                // The null-conditional skips the event when DependencyService resolved no
                // IFirebaseAnalytics implementation.
                eventTracker?.AppOpenedEvent("AppOpened", userDefinedPracticeName, userDefinedPracticeId);
            }
            catch (Exception e)
            {
                Logger.TraceLog("Error App OnStart" + e.Message.ToString());
            }
        }


        protected override void OnSleep()
        {

        }

        /// <summary>
        /// Each resume writes the location log and raises EventType.AppResume through
        /// Utilities.Notify for whatever listeners are registered.
        /// </summary>
        protected override async void OnResume()
        {
            Logger.GetLatLog();
            Utilities.Notify(EventType.AppResume);
        }

        #region Click Events

        async void OnMenuClick(object sender, EventArgs e)
        {
            try
            {
                // Opens DrawerPage as an Rg popup over the current main page; failures are only
                // logged.
                await Current.MainPage.Navigation.PushPopupAsync(new DrawerPage(), true);
            }
            catch (Exception ex)
            {
                Logger.TraceLog("OnMenuClick" + ex.Message.ToString());
            }
        }

        void OnBackClick(object sender, EventArgs e)
        {

        }

        void OnBackClickotp(object sender, EventArgs e)
        {

        }

        void imgBackTapped(object sender, EventArgs e)
        {

        }

        private async void NotificationTapped(object sender, EventArgs e)
        {
            try
            {
                // A tap from a bell Image that has no Source is ignored; senders that are not
                // Images go on to open the page.
                Image imgBell = sender as Image;
                if (imgBell != null)
                {
                    if (imgBell.Source == null)
                    {
                        return;
                    }
                }

                // Opens NotificationPage only if it is not already the top modal, so repeated taps
                // do not stack copies of it.
                if (Current.MainPage.Navigation.ModalStack.Count == 0 || Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(NotificationPage))
                {
                    var notificationPage = new NotificationPage();

                    await Current.MainPage.Navigation.PushModalAsync(notificationPage);
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog(ex.Message);
            }

        }

        private async void LblSearch_Tapped(object sender, EventArgs e)
        {
            if (IsBusy)//Conditon added to avoid reentrency
                return;
            IsBusy = true;

            try
            {
                // Near-me locations are loaded before the search page is pushed, so the page opens
                // with data already in place.
                await LocationService.LoadLocationsNearMeData(true);
                await Current.MainPage.Navigation.PushModalAsync(new SearchingForPractice("Home"));
            }
            catch (Exception ex)
            {
                Logger.TraceLog("AppointmentDetailsPage - LblSearch_Tapped" + ex.Message);
            }
            // Reset after the catch, so a failed load or push does not leave the guard stuck at
            // true.
            IsBusy = false;
        }

        #endregion

        /// <summary>
        /// When the platform reports an older database file, it is deleted and any signed-in user
        /// is logged out, so the startup branches then see a logged-out state.
        /// </summary>
        private void UpdateLiteDB()
        {
            if (DependencyService.Get<IDataBaseAccess>().CheckOlderFileExists())
            {
                DependencyService.Get<IDataBaseAccess>().DeleteOlderDBFile();
                if (UserService.Instance.IsUserLoggedIn())
                    UserService.Instance.Logout();
            }
        }

        /// <summary>
        /// The query is split on "/": "?12/3/45" gives locationId 12, event type 3 and doctor id
        /// 45. The event type is compared with DeepLinkType, and every branch first resets to home,
        /// then may push a detail modal. A query with no number leaves an empty first piece,
        /// Convert.ToInt32 throws FormatException, and the catch only logs, so nothing navigates.
        /// </summary>
        protected override void OnAppLinkRequestReceived(Uri uri)
        {
            base.OnAppLinkRequestReceived(uri);


            try
            {
                if (uri.Segments != null)
                {
                    string patientId = string.Empty;
                    int locationId = 0;
                    int eventType = 0;
                    int selectedDoctorId = 0;

                    if (uri.Segments.Count() > 0)
                    {
                        string[] locPatientId = uri.Query.Split("/");

                        if (locPatientId != null && locPatientId.Count() > 0)
                        {
                            // Only the leading "?" is stripped from the first piece; later pieces
                            // are converted as they are.
                            locPatientId[0] = locPatientId[0].Replace("?", string.Empty);
                            locationId = Convert.ToInt32(locPatientId[0]);
                        }

                        if (locPatientId.Count() > 1)
                        {
                            patientId = locPatientId[1];
                            // The second piece is stored in patientId but is used only as the
                            // event type; an empty piece gives 0.
                            eventType = !string.IsNullOrEmpty(patientId) ? Convert.ToInt32(patientId) : 0;
                        }
                        if(locPatientId.Count() > 2)
                        {
                            selectedDoctorId = Convert.ToInt32(locPatientId[2]);
                        }
                    }

                    // Each branch requires a non-null MainPage, so a link arriving before any page
                    // exists is ignored here.
                    if (eventType == (int)DeepLinkType.PracticeSwitch && MainPage != null)
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            NavigateToHomePage();
                            // The modal is pushed after NavigateToHomePage has swapped in
                            // HomePage, so it lands on top of the home page.
                            await Current.MainPage.Navigation.PushModalAsync(new MedicalCenterDetails(locationId, false));
                        });
                    }
                    else if (eventType == (int)DeepLinkType.MyAppointments && MainPage != null)
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            NavigateToHomePage();
                        });
                    }
                    else if (eventType == (int)DeepLinkType.Booking && MainPage != null)
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            NavigateToHomePage();
                            await Current.MainPage.Navigation.PushModalAsync(new BookAppointmentPage(locationId, selectedDoctorId));
                        });
                    }
                    else if (eventType == (int)DeepLinkType.Doctors && MainPage != null)
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            NavigateToHomePage();
                            await Current.MainPage.Navigation.PushModalAsync(new DoctorDetailsPage(locationId));
                        });
                    }
                    else
                    {
                        // Unknown event types, including 0 when the query has one piece, just
                        // return the user to the home page.
                        if (MainPage != null)
                        {
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                NavigateToHomePage();
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.SetLogText(" Inside Catch");
                Logger.TraceLog(ex.Message);
            }
        }

        /// <summary>
        /// Same parsing and routing as OnAppLinkRequestReceived, but it can be called directly,
        /// skips the base call, and never uses Settings.SetLogText in its catch.
        /// </summary>
        public void AppLinkRequestReceived(Uri uri)
        {
            try
            {
                if (uri.Segments != null)
                {
                    string patientId = string.Empty;
                    int locationId = 0;
                    int eventType = 0;
                    int selectedDoctorId = 0;

                    if (uri.Segments.Count() > 0)
                    {
                        string[] locPatientId = uri.Query.Split("/");

                        if (locPatientId != null && locPatientId.Count() > 0)
                        {
                            locPatientId[0] = locPatientId[0].Replace("?", string.Empty);
                            locationId = Convert.ToInt32(locPatientId[0]);
                        }

                        if (locPatientId.Count() > 1)
                        {
                            patientId = locPatientId[1];
                            eventType = !string.IsNullOrEmpty(patientId) ? Convert.ToInt32(patientId) : 0;
                        }

                        if (locPatientId.Count() > 2)
                        {
                            selectedDoctorId = Convert.ToInt32(locPatientId[2]);
                        }
                    }

                    // Unlike the override, this creates an empty NavigationPage when none exists,
                    // so the routing branches below always run.
                    if (MainPage == null)
                    {
                        MainPage = new NavigationPage();
                    }

                    if (eventType == (int)DeepLinkType.PracticeSwitch && MainPage != null)
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            NavigateToHomePage();
                            await Current.MainPage.Navigation.PushModalAsync(new MedicalCenterDetails(locationId, false));
                        });
                    }
                    else if (eventType == (int)DeepLinkType.MyAppointments && MainPage != null)
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            NavigateToHomePage();
                        });
                    }
                    else if (eventType == (int)DeepLinkType.Booking && MainPage != null)
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            NavigateToHomePage();
                            await Current.MainPage.Navigation.PushModalAsync(new BookAppointmentPage(locationId, selectedDoctorId));
                        });
                    }
                    else if (eventType == (int)DeepLinkType.Doctors && MainPage != null)
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            NavigateToHomePage();
                            await Current.MainPage.Navigation.PushModalAsync(new DoctorDetailsPage(locationId));
                        });
                    }
                    else
                    {
                        if (MainPage != null)
                        {
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                NavigateToHomePage();
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                Logger.TraceLog(ex.Message);

            }

        }



    }
}
