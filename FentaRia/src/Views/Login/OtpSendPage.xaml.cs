/*
 * Verifies a five-digit SMS one-time password for a mobile number, then registers the user, signs
 * them in, updates their profile or continues into booking, depending on how the page was reached.
 * The constructor stores the caller's flags and request models. OtpEntry_TextChanged moves focus
 * across five single-character entries and spreads a pasted code over them. ConfirmClicked joins
 * the entries and checks them against the otpGuid in MobileOTPDataResponse, which ResendOTPCommand
 * can replace. That same guid is later attached to registration and profile-update requests as
 * completedOtpGuid.
 */
using FentaRia.APIServices;
using FentaRia.CustomControl;
using FentaRia.Helpers;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.UtilityClasses;
using FentaRia.Views.BookAppointment;
using FentaRia.Views.PopupPages;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OtpSendPage : ContentPage
    {
        /// <summary>
        /// Holds the same value as MobileNumber, since the constructor sets both from mobileNo.
        /// ConfirmClicked saves and copies this field, while ResendOTPCommand sends the property,
        /// so a later change to one is not seen by the other.
        /// </summary>
        public string mobileNumber;
        readonly bool userExists;
        /// <summary>
        /// Chooses which half of ConfirmClicked runs: the booking branch when true, the
        /// profile-update, registration and sign-in branches when false.
        /// </summary>
        readonly bool IsUserBooking;
        /// <summary>
        /// Default 0. Passed with locationID to AccountStatusPage after sign-in; a locationID above
        /// 0 also makes OpenSignInScreen set it as the default practice first.
        /// </summary>
        readonly int resourceID;
        readonly int locationID;
        readonly bool isComeFromSignIn;
        readonly string medicalCenterName;
        /// <summary>
        /// Registration request used by RegisterUserForMedicalPractice and as the source of the
        /// name, email and birth date saved after a confirmed code; may be null, in which case
        /// those settings are saved as empty strings.
        /// </summary>
        readonly RegisterUserRequestModel localUsers;
        readonly UpdateUserRequestModel updateUser;

        /// <summary>
        /// Its otpGuid names the pending code on the server and must be set, by the constructor or
        /// by ResendOTPCommand, before ConfirmClicked or either request method reads it.
        /// </summary>
        public OTPDataResponse MobileOTPDataResponse { get; set; }
        public string MobileNumber { get; set; }
        readonly bool fromUpdateProfile;
        /// <summary>
        /// List order is entry order: index 0 is entryOtp1 and index 4 is entryOtp5, and
        /// OtpEntry_TextChanged moves focus by stepping this index.
        /// </summary>
        readonly List<BorderlessEntry> entries = new List<BorderlessEntry>();

        public OtpSendPage(bool userExists, string mobileNo, bool isComeFromSignIn, RegisterUserRequestModel users, UpdateUserRequestModel updateUser, string medicalCenter, bool IsUserBooking, bool fromUpdateProfile, OTPDataResponse oTPDataResponse = null, int resourceID = 0, int locationID = 0)
        {
            try
            {
                // Must run before the field assignments below, because the named controls
                // (otpScreenSubTitle, entryOtp1 to entryOtp5) are created by it.
                InitializeComponent();
                StatusBar.SetStatusBarStyle(this, UtilityClasses.StatusBarStyle.DarkText);
                MobileNumber = mobileNo;
                MobileOTPDataResponse = oTPDataResponse;
                this.fromUpdateProfile = fromUpdateProfile;
                this.userExists = userExists;
                this.updateUser = updateUser;
                this.IsUserBooking = IsUserBooking;
                this.isComeFromSignIn = isComeFromSignIn;
                this.resourceID = resourceID;
                this.locationID = locationID;
                mobileNumber = mobileNo;
                this.medicalCenterName = medicalCenter;
                this.localUsers = users;
                // The same flag later decides in ConfirmClicked whether a confirmed code leads to
                // AccountStatusPage instead of registration.
                if (isComeFromSignIn)
                {
                    otpScreenSubTitle.Text = "Enter the 5 digit OTP sent via SMS to sign in to the fentaria app.";

                }
                else
                {
                    otpScreenSubTitle.Text = "Enter the 5 digit OTP sent via SMS for verification of your mobile phone.";

                }
                entries.Add(entryOtp1);
                entries.Add(entryOtp2);
                entries.Add(entryOtp3);
                entries.Add(entryOtp4);
                entries.Add(entryOtp5);
                // Any App instance that sends "GoBackotp" closes the top modal page through the
                // newest of these pages: an earlier page's subscription is removed first.
                MessagingCenter.Unsubscribe<App>(Xamarin.Forms.Application.Current, "GoBackotp");
                MessagingCenter.Subscribe<App>(Xamarin.Forms.Application.Current, "GoBackotp", (sender) =>
                {
                    BackButtonClickedotp();

                });


            }
            catch (Exception ex)
            {
                Logger.TraceLog($"OTPSendPage Constructor " + ex.Message);
            }
        }
        /// <summary>
        /// Pops whatever modal is on top of MainPage's navigation, which is reached through the
        /// message subscribed in the constructor.
        /// </summary>
        private async void BackButtonClickedotp()
        {
            try
            {
                await Application.Current.MainPage.Navigation.PopModalAsync();

            }
            catch (Exception ex)
            {
                Logger.TraceLog("OTPSendPage back press " + ex.Message);
            }
        }

        /// <summary>
        /// Keeps each entry to one digit. For example, typing "7" into entryOtp2 (index 1) moves
        /// focus to entryOtp3, and clearing entryOtp3 moves it back to entryOtp2. Setting Text
        /// inside this handler raises TextChanged again on that entry, so every assignment below
        /// runs this method again for the changed entry.
        /// </summary>
        private void OtpEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {

                BorderlessEntry entry = (BorderlessEntry)sender;
                if (entry!=null)
                {
                    // Only the first character is tested. Pasting "12a45" passes here, the paste
                    // branch puts "a" into entryOtp3, and entryOtp3's own TextChanged then clears
                    // it while focus ends on entryOtp5.
                    if (!String.IsNullOrEmpty(e.NewTextValue) && !char.IsDigit(e.NewTextValue[0]))
                    {
                        entry.Text = "";
                        return;
                    }

                    if (!string.IsNullOrEmpty(e.NewTextValue) && e.NewTextValue.Length > 0)
                    {
                        //Handle case when its pasting
                        if (e.NewTextValue.Length == 5)
                        {
                            // Each entry gets one character of the five-character value, whichever
                            // entry received the paste.
                            entryOtp1.Text = e.NewTextValue[0].ToString();
                            entryOtp2.Text = e.NewTextValue[1].ToString();
                            entryOtp3.Text = e.NewTextValue[2].ToString();
                            entryOtp4.Text = e.NewTextValue[3].ToString();
                            entryOtp5.Text = e.NewTextValue[4].ToString();
                            entryOtp5.Focus();
                            entryOtp5.CursorPosition = 1;
                            return;
                        }

                        //Handle case when User return to 5th entry from others
                        if (e.NewTextValue.Length == 1 && !string.IsNullOrEmpty(e.OldTextValue) && e.OldTextValue.Length == 5)
                        {
                            entryOtp5.Focus();
                            entryOtp5.CursorPosition = 1;
                            return;
                        }
                        // A second keystroke into a filled entry gives a two-character value. Only
                        // its first character is kept, so the earlier digit stays when the new one
                        // is typed after it.
                        entry.Text = e.NewTextValue[0].ToString();

                        // An index below 4 advances focus one entry; index 4 is the last entry, so
                        // focus stays on entryOtp5.
                        var index = entries.IndexOf(entry);
                        if (index < 4)
                        {
                            index++;
                            entries[index].Focus();
                            return;
                        }
                        else
                        {
                            if (index == 4)
                            {
                                entryOtp5.Focus();
                                return;
                            }
                        }


                    }
                    else
                    {
                        // Clearing an entry steps focus back one place. Clearing entryOtp1 (index
                        // 0) leaves focus where it is.
                        if (e.NewTextValue.Length == 0)
                        {
                            var index = entries.IndexOf(entry);

                            if (index > 0)
                            {
                                index--;
                                entries[index].Focus();
                                return;

                            }
                            else
                            {
                                if (index == 0)
                                {
                                    entryOtp1.Focus();
                                    return;

                                }

                            }

                        }
                    }
                }



            }
            catch (Exception ex)
            {
                Logger.TraceLog("OtpSendPage - OtpEntry_TextChanged :-> " + ex.Message);
            }
        }
        /// <summary>
        /// Property getter builds a new Command on each read. It pops the top modal page, then
        /// closes the topmost Rg popup if one is open.
        /// </summary>
        public ICommand BackPressCommand => new Command(async () =>
        {
            try
            {
                await Application.Current.MainPage.Navigation.PopModalAsync();
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await PopupNavigation.Instance.PopAsync();
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("OtpSendPageViewModel BackPressCommand " + ex.Message);
            }
        });
        /// <summary>
        /// Requests a fresh code for MobileNumber. On success the new response replaces
        /// MobileOTPDataResponse, so the next ConfirmClicked sends the new otpGuid; on a null
        /// result the old response is kept and an error popup shows.
        /// </summary>
        public ICommand ResendOTPCommand => new Command(async () =>
        {
            try
            {
                var result = await UserService.Instance.GenerateOTP(MobileNumber);
                if (result != null)
                {
                    MobileOTPDataResponse = result;
                    await Application.Current.MainPage.DisplayAlert("Success", "OTP resend successfully", "Ok");
                    return;
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));
                }
            }
            catch (Exception ex)
            {

                Logger.TraceLog("OtpSendPageViewModel ResendOTPCommand " + ex.Message);
            }
        });
        /// <summary>
        /// Focuses the first entry each time the page appears. On Android it also starts the SMS
        /// retriever listener through CommonServices.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            entryOtp1.Focus();

            try
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    CommonServices.ListenToSmsRetriever();
                }

            }
            catch (Exception ex)
            {
                Logger.TraceLog("OtpSendPage - OnAppearing :-> " + ex.Message);
            }
        }

        private async void ConfirmClicked(object sender, EventArgs e)
        {
            try
            {
                // A null Text adds nothing to the joined string, so the blank check below is what
                // stops a short code from being sent.
                var otpToConfirm = entryOtp1.Text + entryOtp2.Text + entryOtp3.Text + entryOtp4.Text + entryOtp5.Text;
                if (string.IsNullOrWhiteSpace(entryOtp1.Text) || string.IsNullOrWhiteSpace(entryOtp2.Text) || string.IsNullOrWhiteSpace(entryOtp3.Text) || string.IsNullOrWhiteSpace(entryOtp4.Text) || string.IsNullOrWhiteSpace(entryOtp5.Text))
                {
                    errorOtp.IsVisible = true;
                    errorOtp.Text = "Please enter the 5 digits one-time password";
                    return;
                }
                // A false result only shows the error text below; the entries keep their contents
                // so the user can correct them.
                var result = await UserService.Instance.ConfirmOTP(new ConfirmOTPRequest { otpGuid = MobileOTPDataResponse.otpGuid, otp = otpToConfirm });
                if (result)
                {
                    // These settings are saved on every confirmed path before any branch is
                    // chosen, including the profile-update and sign-in paths.
                    SettingsImplementation.LoggedInUserMobileNumber = mobileNumber;
                    SettingsImplementation.UserName = localUsers != null ? localUsers.firstName : string.Empty;
                    SettingsImplementation.UserEmail = localUsers != null ? localUsers.email : string.Empty;
                    // ToShortDateString formats with the device's current culture.
                    SettingsImplementation.DateOfBirth = localUsers != null ? localUsers.dateOfBirth.ToShortDateString() : string.Empty;
                    SettingsImplementation.LastName = localUsers != null ? localUsers.lastName : string.Empty;
                    if (localUsers != null)
                    {
                        localUsers.mobile = mobileNumber;
                    }

                    if (!IsUserBooking)
                    {
                        // UpdateUserDetails is async void and not awaited, so this branch returns
                        // as soon as the update has started.
                        if (fromUpdateProfile)
                        {
                            SettingsImplementation.LoggedInUserMobileNumber = mobileNumber;
                            ToastMessage.Toast("Mobile number verified successfully");
                            UpdateUserDetails(updateUser);
                            return;
                        }
                        //Existing user For login
                        if (userExists && !isComeFromSignIn)
                        {
                            var isResgistered = await RegisterUserForMedicalPractice();
                            if (isResgistered)
                            {
                                // MainPage is replaced with a NavigationPage before
                                // OpenSignInScreen runs, because that method pushes
                                // AccountStatusPage with PushAsync onto MainPage's navigation
                                // stack.
                                Application.Current.MainPage = new NavigationPage(new LoginRegistrationPage());
                                await OpenSignInScreen();
                                return;
                            }
                            else
                            {
                                await Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));
                            }


                        }
                        else
                        {
                            if (!isComeFromSignIn)
                            {
                                if (!userExists)
                                {
                                    if (!IsUserBooking)
                                    {
                                        var isResgistered = await RegisterUserForMedicalPractice();
                                        if (isResgistered)
                                        {
                                            // Unlike the existing-user path, MainPage is not
                                            // replaced here, so the push in OpenSignInScreen goes
                                            // onto the current MainPage's stack.
                                            await OpenSignInScreen();
                                            return;
                                        }
                                        else
                                        {
                                            await Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));
                                        }

                                    }


                                }
                            }
                            else
                            {
                                // Skips the push when AccountStatusPage is already the top modal,
                                // for example after a second tap on confirm.
                                if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(AccountStatusPage))
                                {
                                    var page = new AccountStatusPage(userExists, medicalCenterName, 0, 0);
                                    await Navigation.PushModalAsync(page);
                                }
                            }
                        }

                    }
                    else
                    {

                        // A new user who did not come from sign-in is registered first; a failed
                        // registration shows an error popup, but the steps below still run.
                        if (!isComeFromSignIn && !userExists)
                        {
                            var isResgistered = await RegisterUserForMedicalPractice();
                            if (!isResgistered)
                            {
                                await Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));
                            }
                        }
                        //For Mobile number registered user
                        if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(SelectAppointmentRelation))
                        {
                            bool isResgistered;
                            // Registration here depends only on a medical centre name being
                            // passed, separately from the call above.
                            if (!string.IsNullOrEmpty(medicalCenterName))
                            {
                                isResgistered = await RegisterUserForMedicalPractice();
                                if (!isResgistered)
                                {
                                    await Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));
                                }
                            }
                            // The relation-selection page is pushed whatever the outcome of the
                            // registrations above.
                            var page = new SelectAppointmentRelation(true);
                            await Navigation.PushModalAsync(page);
                        }
                    }

                }
                else
                {
                    errorOtp.IsVisible = true;
                    errorOtp.Text = "The one-time password is incorrect.";
                }
            }

            catch (Exception ex)
            {
                Logger.TraceLog("OtpSendPage On Confirm " + ex.Message);
            }
        }
        /// <summary>
        /// Sends the profile update with the confirmed otpGuid and MobileVerified set to "true". A
        /// null result with the unauthorised-token flag set triggers one token revalidation and one
        /// retry; if revalidation fails, ValidateUser runs and the method returns. On success the
        /// local profile copy and settings are rewritten, RefreshView is sent, and the loading
        /// popup and the top modal are closed.
        /// </summary>
        public async void UpdateUserDetails(UpdateUserRequestModel updateUser)
        {
            try
            {
                await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());
                updateUser.completedOtpGuid = MobileOTPDataResponse.otpGuid;
                updateUser.MobileVerified = "true";
                var result = await UserService.Instance.UpdateUserProfileDetails(updateUser);
                // Only one retry is made; a second null result falls through to the return below.
                if (result == null && Settings.isAPITokenUnAuthorised)
                {
                    var tokenSuccess = await Settings.Instance.ValidateUserWhenUnAuthorised();
                    if (!tokenSuccess)
                    {
                        await Settings.Instance.ValidateUser();
                        return;
                    }
                    result = await UserService.Instance.UpdateUserProfileDetails(updateUser);
                }
                if (result == null)
                    return;

                // A profile without a Medicare card has no expiry to parse.
                var user = new UserModel
                {
                    firstName = updateUser.firstName,
                    lastName = updateUser.lastName,
                    dateOfBirth = DateTime.Parse(updateUser.dateOfBirth),
                    email = updateUser.email,
                    mobile = updateUser.Mobile,
                    gender = updateUser.gender,
                    identifiesAsGender = updateUser.identifiesAsGender,
                    defaultLocationID = updateUser.defaultLocationID,
                    guid = UserService.Instance.GetUser()?.guid,
                    medicareNumber = updateUser.medicareNumber?.ToString(),
                    medicareIRN = updateUser.medicareIRN?.ToString(),
                    medicareExpiry = updateUser.medicareExpiry == null ? null : DateTime.Parse(updateUser.medicareExpiry)
                };
                var jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(user);
                // The stored JSON under "UserString" replaces the earlier profile copy with what the
                // update sent and the guid the copy had; the settings below mirror its fields.
                Xamarin.Essentials.Preferences.Set("UserString", jsonString);
                SettingsImplementation.UserName = user.firstName;
                SettingsImplementation.LastName = user.lastName;
                SettingsImplementation.UserEmail = user.email;
                SettingsImplementation.DateOfBirth = user.dateOfBirth.ToString();

                // Subscribers receive this page as sender and the update request as the argument.
                MessagingCenter.Send(this, "RefreshView", updateUser);
                await Application.Current.MainPage.Navigation.PopPopupAsync();
                await Application.Current.MainPage.Navigation.PopModalAsync();

            }
            catch (Exception ex)
            {

                Logger.TraceLog("OtpSendPage UpdateUserDetails " + ex.Message);
            }
        }
        /// <summary>
        /// Logs the user in through Settings, then posts the navigation to the main thread and
        /// returns true before that posted work runs. A false return means the login did not
        /// succeed or threw.
        /// </summary>
        async Task<bool> OpenSignInScreen()
        {
            try
            {
                var success = await Settings.Instance.UserLogin();
                if (success)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (locationID > 0) //book Again
                        {
                            // SetDefaultMedicalCentre is async void and not awaited, so
                            // AccountStatusPage is pushed while the default-practice request and
                            // its loading popup may still be in progress.
                            SetDefaultMedicalCentre();
                        }
                        await Application.Current.MainPage.Navigation.PushAsync(new AccountStatusPage(true, medicalCenterName, locationID, resourceID));
                    });
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("OtpSendPage SignIn Click " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Shows a loading popup, sends locationID as the new default practice and closes the
        /// popup. The request's result is not read.
        /// </summary>
        async void SetDefaultMedicalCentre()
        {
            try
            {
                await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());
                var bookingRequest = new UpdateDefaultPracticeRequestModel
                {
                    LocationID = locationID,
                };
                await UserService.Instance.UpdateUserDefaultPractice(bookingRequest);
                await Application.Current.MainPage.Navigation.PopPopupAsync();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("OtpSendPage SetDefaultMedicalCentre " + ex.Message);
            }
        }

        /// <summary>
        /// Sets completedOtpGuid on the registration request and returns the RegisterUser task
        /// itself. Only exceptions raised before that task is returned, such as reading otpGuid
        /// with no response stored, become a false result here. Failures inside the task surface at
        /// the caller's await, where ConfirmClicked's catch logs them.
        /// </summary>
        Task<bool> RegisterUserForMedicalPractice()
        {
            try
            {
                localUsers.completedOtpGuid = MobileOTPDataResponse.otpGuid;
                return UserService.Instance.RegisterUser(localUsers);
            }
            catch (Exception ex)
            {
                Logger.TraceLog("OtpSendPage RegisterUserForMedicalPractice " + ex.Message);
                return Task.FromResult(false);
            }
        }
    }
}
