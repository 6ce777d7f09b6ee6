/*
 * Backs a side menu: bindable labels show a greeting, account and profile status, a login or
 * logout label and the app version, and commands handle the menu items. GetUserDetails fills the
 * labels from UserService, and AccountStatusTappedCommand later branches on the AccountStatus text
 * it set. Most item commands first pop the topmost popup and then check login state and
 * connectivity. Then they either push a modal page or show a popup. Guest paths store a
 * destination key in Application.Current.Properties["GuestUserNavigation"] before showing
 * GuestUserPopup. Version-label taps are counted across calls in two private fields, and three
 * quick taps open an environment popup.
 */
using FentaRia.APIServices;
using FentaRia.Helpers;
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.UtilityClasses;
using FentaRia.Views.AccountProfile;
using FentaRia.Views.Default_Medical_Practice;
using FentaRia.Views.DoctorDetails;
using FentaRia.Views.Home;
using FentaRia.Views.Login;
using FentaRia.Views.PopupPages;
using Refit;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FentaRia.ViewModels.Home
{
    public class DrawerPageViewModel : BaseViewModel
    {
        #region PropertyRegion
        private string _UserName;
        /// <summary>
        /// Greeting text: "Welcome" for guests, or "Hi " plus the user's first name once
        /// GetUserDetails finds a logged-in user.
        /// </summary>
        public string UserName
        {
            get { return _UserName; }
            set { SetProperty(ref _UserName, value); }
        }

        private string _AccountStatus;
        /// <summary>
        /// Holds "Register Now" for guests and "Account Profile" for logged-in users, and
        /// AccountStatusTappedCommand compares against the exact "Register Now" text to choose its
        /// route.
        /// </summary>
        public string AccountStatus
        {
            get { return _AccountStatus; }
            set { SetProperty(ref _AccountStatus, value); }
        }

        private string _ProfileStatus;
        public string ProfileStatus
        {
            get { return _ProfileStatus; }
            set { SetProperty(ref _ProfileStatus, value); }
        }

        private double _Progress;
        /// <summary>
        /// Profile completion fraction set by GetUserDetails: 0 for guests, 0.5 when logged in
        /// without a Medicare number, 1 when one is present.
        /// </summary>
        public double Progress
        {
            get { return _Progress; }
            set { SetProperty(ref _Progress, value); }
        }

        private string _LblRegister;
        /// <summary>
        /// Reads "Login" for guests and "Logout" for logged-in users, which matches the two
        /// branches of LogOut_TappedCommand.
        /// </summary>
        public string LblRegister
        {
            get { return _LblRegister; }
            set { SetProperty(ref _LblRegister, value); }
        }

        private string _LblAppVersion;
        /// <summary>
        /// Version text such as "v 2.3", with " UAT" appended when production is not enabled.
        /// </summary>
        public string LblAppVersion
        {
            get { return _LblAppVersion; }
            set { SetProperty(ref _LblAppVersion, value); }
        }

        public UserModel currentUser;
        /// <summary>
        /// Time of the previous version-label tap. It starts at DateTime.MinValue, so the first tap
        /// always falls outside the two-second window and starts the count at 1.
        /// </summary>
        private DateTime LastVersionLabelTapTime ;
        /// <summary>
        /// Number of version-label taps made with no gap over two seconds between them, and it is
        /// reset to 0 once the popup opens.
        /// </summary>
        private int VersionLabelTapCount ;
        #endregion

        #region commandRegion
        /// <summary>
        /// Each read of this and the other command getters below builds a new Command, so a binding
        /// gets a fresh instance whenever it reads the property.
        /// </summary>
        public ICommand AccountStatusTappedCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        // Pops only when a popup is present, so it never pops from an empty popup
                        // stack.
                        if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
                        {
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                        }

                        // Guests see "Register Now" because GetUserDetails set it, so if that
                        // method has not run or the text changes there, this branch stops
                        // matching.
                        if (AccountStatus == "Register Now")
                        {
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new GuestUserPopup(string.Empty, 0, 0));
                        }
                        else
                        {
                            // Pushes the profile page only when the modal stack is empty or its
                            // top page is a different type, so repeated taps do not stack
                            // duplicate copies.
                            if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(ViewProfileWithFamilyPage))
                            {
                                var page = new ViewProfileWithFamilyPage();
                                await Application.Current.MainPage.Navigation.PushModalAsync(page);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog($"Drawer AccountStatus_Tapped() {ex.Message} {ex.StackTrace}");
                    }
                });
            }
        }

        /// <summary>
        /// Refreshes the home page, closes the top popup, then sends a "setIcon" message with the
        /// App as sender for any subscriber to react to.
        /// </summary>
        public ICommand Home_TappedCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        App.RefreshHomePage();
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                        MessagingCenter.Send(((App)Application.Current), "setIcon");
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog($"Drawer Home_Tapped() {ex.Message} {ex.StackTrace}");
                    }
                });
            }
        }

        /// <summary>
        /// Closes the top popup first. Guests get the guest popup with "Appointment" recorded as
        /// the destination, while logged-in users open the appointments page only when online.
        /// </summary>
        public ICommand Appointment_TappedCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();

                        if (!UserService.Instance.IsUserLoggedIn())
                        {
                            // Records where to go after the guest signs in. The guest popup's
                            // handling of this key is not in this class.
                            Application.Current.Properties["GuestUserNavigation"] = "Appointment";
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new GuestUserPopup("", 0, 0));
                        }
                        else
                        {
                            if (Settings.Instance.IsInternetAvailable())
                            {                                
                                // Same duplicate guard as the other modal pushes: skip when the
                                // appointments page is already on top.
                                if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(UpcomingAndPastAppointmentsTabbedPage))
                                {
                                    await Application.Current.MainPage.Navigation.PushModalAsync(new UpcomingAndPastAppointmentsTabbedPage());
                                }
                            }
                            else
                            {
                                await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog(ex.Message);
                    }
                });
            }
        }

        /// <summary>
        /// For guests this only closes the popup. For logged-in users the popup closes only after a
        /// default practice is found, so if none can be loaded the menu stays open.
        /// </summary>
        public ICommand DefaultPractice_TappedCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        if (!UserService.Instance.IsUserLoggedIn())
                        {
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                        }
                        else
                        {
                            LocationData medicalCentre = await UserService.Instance.GetUserDefaultPractice();
                            // A null result together with the unauthorised-token flag means the
                            // token was rejected. A second fetch is attempted only after
                            // revalidation succeeds.
                            if (medicalCentre == null && Settings.isAPITokenUnAuthorised == true)
                            {
                                var status = await Settings.Instance.ValidateUserWhenUnAuthorised();
                                // Revalidation failed, so ValidateUser takes over and this command
                                // stops without navigating.
                                if (status == false)
                                {
                                    await Settings.Instance.ValidateUser();
                                    return;
                                }
                                else
                                {
                                    medicalCentre = await UserService.Instance.GetUserDefaultPractice();
                                }
                            }
                            if (medicalCentre != null)
                            {
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                                if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(SelectionOfDefaultPractice))
                                {
                                    // The "Menu" argument tells the selection page which entry
                                    // point opened it.
                                    var page = new SelectionOfDefaultPractice(medicalCentre, "Menu");
                                    await Application.Current.MainPage.Navigation.PushModalAsync(page);
                                }
                            }
                            
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog($"Drawer DefaultPractice_Tapped() {ex.Message} {ex.StackTrace}");
                    }
                });
            }
        }        

        /// <summary>
        /// Unlike the appointments command, connectivity is checked before login state here, so
        /// offline guests see the no-internet popup instead of the guest popup.
        /// </summary>
        public ICommand Settings_TappedCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                        if (Settings.Instance.IsInternetAvailable())
                        {
                            if (!UserService.Instance.IsUserLoggedIn())
                            {
                                // Records "Settings" as the destination for the guest sign-in
                                // flow.
                                Application.Current.Properties["GuestUserNavigation"] = "Settings";
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new GuestUserPopup("", 0, 0));
                            }
                            else
                            {
                                if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(SettingsPage))
                                {
                                    await Application.Current.MainPage.Navigation.PushModalAsync(new SettingsPage());
                                }
                            }
                        }
                        else
                        {
                            await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog(ex.Message);
                    }
                });
            }
        }

        /// <summary>
        /// One menu item serves both login and logout. Guests start login, and logged-in users go
        /// through token revocation and logout behind a loading popup.
        /// </summary>
        public ICommand LogOut_TappedCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                        if (Settings.Instance.IsInternetAvailable())
                        {
                            if (!UserService.Instance.IsUserLoggedIn())
                            {
                                // LoginUser is async void and is not awaited, so this command
                                // returns at once and any error is handled inside LoginUser.
                                LoginUser();                                
                            }
                            else
                            {
                                // The loading popup stays on screen while the revoke and logout
                                // calls run, and every path after it, the catch included, pops it
                                // before showing anything else.
                                await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup(), true);
                                await UserService.Instance.RevokeToken();
                                Preferences.Get("Token", null);
                                // The logout result decides between resetting to the login screen
                                // and showing an error popup.
                                var status = await UserService.Instance.Logout();
                                if (status == true)
                                {
                                    await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                                    // Replacing MainPage with a new NavigationPage drops the whole
                                    // existing navigation and modal history, so Back cannot return
                                    // to signed-in pages.
                                    Application.Current.MainPage = new NavigationPage(new LoginRegistrationPage());
                                }
                                else
                                {
                                    await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                                    await Application.Current.MainPage.Navigation.PushAsync(new ErrorAlertPopup(string.Empty));
                                }
                            }
                        }
                        else
                        {
                            await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The catch pops a popup only when the loading popup is on top of the
                        // popup stack.
                        if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.LastOrDefault() is LoadingPopup)
                        {
                            await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                        }
                        // The message is logged twice, once alone and once with the command name
                        // and stack trace.
                        Logger.TraceLog(ex.Message);
                        Logger.TraceLog($"Drawer LogOut_Tapped() {ex.Message} {ex.StackTrace}");
                    }
                });
            }
        }

        /// <summary>
        /// Does not close the top popup first, so the help popup is pushed on top of whatever popup
        /// is showing.
        /// </summary>
        public ICommand RequestHelp_TappedCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        if (Settings.Instance.IsInternetAvailable())
                        {
                            await Application.Current.MainPage.Navigation.PushPopupAsync(new RequestHelpPopup(), true);
                        }
                        else
                        {
                            await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup(), true);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog(ex.Message);
                    }
                });
            }
        }

        /// <summary>
        /// Opens the platform share sheet with fixed text plus the app's dynamic link, and it
        /// leaves the popup stack alone.
        /// </summary>
        public ICommand ShareApp_TappedCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        // The message ends with SettingsImplementation.AppDynamicLink after a
                        // newline, so the link appears on its own line.
                        var request = new ShareTextRequest
                        {
                            Title = "FentaRia",
                            Text = $"See your GP, easily! Download and book your appointment with the FentaRia App.\n{SettingsImplementation.AppDynamicLink}"
                        };
                        await Share.RequestAsync(request);
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog($"Drawer ShareApp_Tapped() {ex.Message} {ex.StackTrace}");
                    }
                });
            }
        }

        /// <summary>
        /// After closing the popup, only guests are sent anywhere: MainPage is replaced by the
        /// default-practice page using the default coordinates and the "AppIntro" mode. Logged-in
        /// users stay where they were.
        /// </summary>
        public ICommand FentaRiaIcon_TappedCommand
        {
            get
            {
                return new Command(async (obj) =>
            {
                try
                {
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();

                    if (!UserService.Instance.IsUserLoggedIn())
                    {
                        Application.Current.MainPage = new DefaultPracticePage(false, Logger.DefaultLatitude, Logger.DefaultLongitude, "AppIntro", null);
                    }
                }
                catch (Exception ex)
                {
                    Logger.TraceLog($"Drawer FentaRiaIcon_Tapped() {ex.Message} {ex.StackTrace}");
                }
            });
            }
        }

        /// <summary>
        /// Logged-in users go home unless HomePage is already the top modal page. Guests get the
        /// guest popup only when no mobile number is stored or it equals "Skip".
        /// </summary>
        public ICommand Health_sum_TappedCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                        if (UserService.Instance.IsUserLoggedIn())
                        {
                            if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(HomePage))
                            {
                                App.NavigateToHomePage();
                            }
                        }
                        else
                        {
                            // A guest with a stored mobile number other than "Skip" (compared
                            // ignoring case) falls through, so the tap just closes the popup.
                            if (string.IsNullOrEmpty(SettingsImplementation.LoggedInUserMobileNumber) || SettingsImplementation.LoggedInUserMobileNumber.Equals("Skip", StringComparison.CurrentCultureIgnoreCase))
                            {
                                Application.Current.Properties["GuestUserNavigation"] = "HealthSum";
                                GuestUserPopup dialog = new GuestUserPopup("", 0, 0);                             
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(dialog);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog(ex.Message);
                    }
                });
            }
        }

        /// <summary>
        /// Same pattern as the health summary command, but for the specialist referrals list and
        /// the "SpecialistReferrals" destination key.
        /// </summary>
        public ICommand SpecialistReferrals_TappedCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                        if (UserService.Instance.IsUserLoggedIn())
                        {
                            if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(SpecialistReferralsList))
                            {
                                var page = new SpecialistReferralsList();
                                await Application.Current.MainPage.Navigation.PushModalAsync(page);
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(SettingsImplementation.LoggedInUserMobileNumber) || SettingsImplementation.LoggedInUserMobileNumber.Equals("Skip", StringComparison.CurrentCultureIgnoreCase))
                            {
                                Application.Current.Properties["GuestUserNavigation"] = "SpecialistReferrals";
                                GuestUserPopup dialog = new GuestUserPopup("", 0, 0);                                
                                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(dialog);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog(ex.Message);
                    }
                });
            }
        }

        /// <summary>
        /// Dials a fixed help number through Call, which closes the top popup before opening the
        /// dialer.
        /// </summary>
        public ICommand HelpMobileNumber_Tapped
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        string phoneNumber = "1800 000 000";
                        if (!string.IsNullOrEmpty(phoneNumber))
                        {
                            await Call(phoneNumber);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog($"Drawer AccountStatus_Tapped() {ex.Message} {ex.StackTrace}");
                    }
                });
            }
        }
        /// <summary>
        /// Closes the top popup, then hands the number to the platform dialer. Each failure type is
        /// logged and swallowed, so callers never see an exception.
        /// </summary>
        async Task Call(string phoneNumber)
        {
            try
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                PhoneDialer.Open(phoneNumber);
            }
            catch (ArgumentNullException anEx)
            {
                Logger.TraceLog("CallIpnPopup-Call Now click " + anEx.Message);
                // Number was null or white space
            }
            catch (FeatureNotSupportedException ex)
            {
                Logger.TraceLog("CallIpnPopup-Call Now click " + ex.Message);
                // Phone Dialer is not supported on this device.
            }
            catch (Exception ex)
            {
                Logger.TraceLog("CallIpnPopup-Call Now click " + ex.Message);
                // Other error has occurred.
            }
        }

        /// <summary>
        /// Builds a mailto URI from a fixed address and lets the OS open its mail handler.
        /// </summary>
        public ICommand HelpEmailID_Tapped
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        string mailId = "support@helpdesk.example";
                        await Launcher.OpenAsync(new Uri("mailto:" + mailId));
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog($"Drawer AccountStatus_Tapped() {ex.Message} {ex.StackTrace}");
                    }
                });
            }
        }
        #endregion

        /// <summary>
        /// Wires the version-label command to the tap-counting method. The other commands are built
        /// on demand by their getters.
        /// </summary>
        public DrawerPageViewModel()
        {
            OpenAppEnvironmentChangePopup = new AsyncCommand(() => ExecuteOpenAppEnvironmentChangePopup());
        }

        /// <summary>
        /// Runs the sign-in flow from Settings and, on success, pushes the account status page as a
        /// modal.
        /// </summary>
        private async void LoginUser()
        {
            try
            {
                var status = await Settings.Instance.UserLogin();

                if (status == true)
                {
                    // The modal push is posted to the main thread because the code after the
                    // awaited login call is not guaranteed to resume there.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Application.Current.MainPage.Navigation.PushModalAsync(new AccountStatusPage(true, "", 0,0));
                    });
                }
            }
            catch (Exception ex)
            {
                // A failed login pops a popup before logging, on the assumption that one is on
                // screen.
                await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                Logger.TraceLog("SignIn Click " + ex.Message);
            }
        }

        /// <summary>
        /// Fills every menu label. It is async void, so callers cannot await it and the labels
        /// update when the possible user reload finishes.
        /// </summary>
        public async void GetUserDetails()
        {
            try
            {
                string sAppVersion = DependencyService.Get<IAppVersion>().GetVersionNumber();
                LblAppVersion = "v " + sAppVersion;
                // With version "2.3" and production off, this yields "v 2.3 UAT", and with
                // production on it stays "v 2.3".
                if (!Settings.ProdEnabled)
                {
                    LblAppVersion = LblAppVersion + " UAT";
                }

                UserModel userModel = UserService.Instance.GetUser();
                // The user may not be cached even though the session is logged in, so details are
                // loaded once and the cache is read again.
                if (userModel == null && UserService.Instance.IsUserLoggedIn())
                {
                    await Settings.Instance.LoadUserDetails();
                    userModel = UserService.Instance.GetUser();
                }

                // Guests get fixed labels and zero progress with "2 steps left", which is one more
                // step than the logged-in case without a Medicare number.
                if (UserService.Instance.IsUserLoggedIn() == false)
                {
                    UserName = "Welcome";
                    AccountStatus = "Register Now";
                    LblRegister = "Login";
                    ProfileStatus = "2 steps left";
                    Progress = 0;
                }
                else
                {
                    // If the user is logged in but still null after the reload, the labels keep
                    // their previous values.
                    if (userModel != null)
                    {
                        UserName = "Hi " + userModel.firstName;
                        AccountStatus = "Account Profile";
                        LblRegister = "Logout";
                        // A non-empty Medicare number is the only thing that separates a complete
                        // profile (1, "Complete") from a half-complete one (0.5, "1 step left").
                        if (!string.IsNullOrEmpty(userModel.medicareNumber))
                        {
                            Progress = 1;
                            ProfileStatus = "Complete";
                        }
                        else
                        {
                            Progress = 0.5;
                            ProfileStatus = "1 step left";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("GetUserDetails" + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Bound to version-label taps, and set in the constructor to run
        /// ExecuteOpenAppEnvironmentChangePopup.
        /// </summary>
        public ICommand OpenAppEnvironmentChangePopup { get; set; }
        /// <summary>
        /// Opens the environment popup after three taps with no gap over two seconds. For example,
        /// taps at 0 s, 1 s and 1.5 s count 1, 2, 3 and open it, while taps at 0 s, 3 s and 4 s
        /// count 1, 1, 2 and do nothing.
        /// </summary>
        public async Task ExecuteOpenAppEnvironmentChangePopup()
        {
            // A tap more than two seconds after the previous one starts a new run at 1 rather than
            // 0, because that tap itself counts.
            if (LastVersionLabelTapTime < DateTime.Now.AddSeconds(-2))
            {
                VersionLabelTapCount = 1;
            }
            else
            {
                VersionLabelTapCount++;
            }
            LastVersionLabelTapTime = DateTime.Now;

            // Resetting to 0 before the popup work means the next run needs three taps again.
            if (VersionLabelTapCount == 3)
            {
                VersionLabelTapCount = 0;
                // The top popup is popped before the environment popup is pushed, so the two are
                // not stacked.
                await Application.Current.MainPage.Navigation.PopPopupAsync(true);
                await Application.Current.MainPage.Navigation.PushPopupAsync(new AppEnvironmentChangePopup(), true);
            }
        }
    }
}
