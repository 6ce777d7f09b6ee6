/*
 * Backs a profile screen with two tabs: an editable form for the signed-in user's own details and
 * a list of that user's family members. Tab commands swap the highlight colours and visibility
 * flags the view binds to, and the family tab reloads the list from UserService through
 * ShowFamilyMemberList. FetchUserDetails fills the form from the cached user, and
 * UpdateProfileCommand validates and sends it. A changed mobile number sends the request to an OTP
 * page instead of saving directly. Service calls that fail while the API token is unauthorised
 * revalidate the user once and retry.
 */
using System;
using Xamarin.Forms;
using FentaRia.GenericControls.Behaviors;
using FentaRia.GenericControls.Interfaces;
using FentaRia.GenericControls.Models;
using TextType = FentaRia.GenericControls.Models.TextType;
using FentaRia.Helpers;
using FentaRia.Models;
using System.Windows.Input;
using FentaRia.Services;
using FentaRia.APIServices;
using FentaRia.UtilityClasses;
using FentaRia.Views.AccountProfile;
using FentaRia.Views.PopupPages;
using FentaRia.Views.Login;
using Rg.Plugins.Popup.Extensions;
using System.Text.RegularExpressions;
using FentaRia.SQLiteDB;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FentaRia.Views.AddFamilymember;
using Newtonsoft.Json;

namespace FentaRia.ViewModels.Login
{
    /// <summary>
    /// Every bindable property raises change notification through SetProperty from BaseViewModel,
    /// so the view refreshes when a command or load step assigns it.
    /// </summary>
    public class MainUserViewModel : BaseViewModel
    {
        /// <summary>
        /// Tab highlight colours start in the "My Profile selected" state, matching
        /// _isMyProfileVisible starting true; MyProfileTabCommand writes the same pair back.
        /// </summary>
        private string _MyProfileBg = "#5705D8";
        public string MyProfileBg
        {
            get => _MyProfileBg;
            set => SetProperty(ref _MyProfileBg, value);
        }

        private string _FamilyBg = "#F6F6F9";
        public string FamilyBg
        {
            get => _FamilyBg;
            set => SetProperty(ref _FamilyBg, value);
        }

        private string _MyProfileTextColor;
        public string MyProfileTextColor
        {
            get => _MyProfileTextColor;
            set => SetProperty(ref _MyProfileTextColor, value);
        }

        /// <summary>
        /// Holds the text colour of the family tab label; it starts null until a tab command
        /// assigns it.
        /// </summary>
        private string _FamityTextColor;
        public string FamityTextColor
        {
            get => _FamityTextColor;
            set => SetProperty(ref _FamityTextColor, value);
        }


        /// <summary>
        /// The family area uses three flags: IsFamilyVisible shows the tab's content, and
        /// IsFamilyListVisible and IsNoFamilyVisible choose between the list and the empty message,
        /// set by the load result.
        /// </summary>
        private bool _IsFamilyListVisible;
        public bool IsFamilyListVisible
        {
            get => _IsFamilyListVisible;
            set => SetProperty(ref _IsFamilyListVisible, value);
        }


        private bool _IsNoFamilyVisible;
        public bool IsNoFamilyVisible
        {
            get => _IsNoFamilyVisible;
            set => SetProperty(ref _IsNoFamilyVisible, value);
        }


        private bool _IsFamilyVisible;
        public bool IsFamilyVisible
        {
            get => _IsFamilyVisible;
            set => SetProperty(ref _IsFamilyVisible, value);
        }
        /// <summary>
        /// Set by FetchUserDetails to the cached user, or null when none could be loaded.
        /// </summary>
        public UserModel user;
        /// <summary>
        /// Created empty in the constructor so ShowFamilyMemberList can call Clear on it before the
        /// first load; a load then replaces it with a new collection.
        /// </summary>
        private ObservableCollection<UserFamilyMember> _FamilyMembernewList;
        public ObservableCollection<UserFamilyMember> FamilyMembernewList
        {
            get => _FamilyMembernewList;
            set => SetProperty(ref _FamilyMembernewList, value);
        }

        /// <summary>
        /// No code here fills this collection; only MemberShimmerListVisible is toggled around a
        /// family load.
        /// </summary>
        private ObservableCollection<ShimmerModel> _MemberShimmerDataList;

        public ObservableCollection<ShimmerModel> MemberShimmerDataList
        {
            get => _MemberShimmerDataList;
            set => SetProperty(ref _MemberShimmerDataList, value);
        }

        private bool _MemberShimmerListVisible;
        public bool MemberShimmerListVisible
        {
            get => _MemberShimmerListVisible;
            set => SetProperty(ref _MemberShimmerListVisible, value);
        }


        /// <summary>
        /// Subscribes to the static EditFamilyMemberProfile.CallEditback so that when the edit page
        /// raises it, Updatedata reloads the family list. The handler stays attached to this
        /// instance after the screen closes.
        /// </summary>
        public MainUserViewModel()
        {
            EditFamilyMemberProfile.CallEditback += Updatedata;
            FamilyMembernewList = new ObservableCollection<UserFamilyMember>();
            // Builds the profile form. Every field except the three Medicare fields is mandatory,
            // and the Medicare fields share one help popup through MedicareInfo_Tapped.
            Form = new GenericForm(new IField[]
            {
                 FirstNameField = new TextField
                 {
                     Label = "First Name",
                     Mandatory = true,
                     TextType = TextType.PersonName
                 },
                LastNameField = new TextField
                {
                    Label = "Last Name",
                    Mandatory = true,
                    TextType = TextType.PersonName
                },
                GenderField = new DropDownListField<Gender?>
                {
                    Label = "Birth Gender",
                    Mandatory = true,
                    ItemsSource = Enums.Genders
                },
                IdentityField = new DropDownListField<string>
                {
                    Label = "Identity as",
                    Mandatory = true,
                    ItemsSource = Enums.IdentityGenders
                },
                DateOfBirthField = new DateField
                {
                    Label = "Date of Birth",
                    Mandatory = true
                },
                MobileNumberField = new TextField
                {
                    Label = "Mobile",
                    Mandatory = true,
                    TextType = TextType.MobileNumber,
                    AutoAddMaskCharacter = true
                },
                EmailField = new TextField
                {
                    Label = "Email",
                    Mandatory = true,
                    TextType = TextType.Email
                },
                ConfirmEmailField = new TextField
                {
                    Label = "Confirm Email",
                    Mandatory = true,
                    TextType = TextType.Email
                },
                MedicareNumberField = new TextField
                {
                    Label = "Medicare Number",
                    Placeholder = "Medicare Number (Optional)",
                    TextType = TextType.MedicareNumber,
                    HelpIconTapped = MedicareInfo_Tapped
                },
                MedicareRefNumberField = new TextField
                {
                    Label = "Reference Number",
                    MaxLength = 1,
                    HelpIconTapped = MedicareInfo_Tapped
                },
                MedicareExpiryDateField = new TextField
                {
                    Label = "Expiry Date",
                    Placeholder = "Expiry MM/YYYY",
                    TextType = TextType.MedicareExpiry,
                    HelpIconTapped = MedicareInfo_Tapped
                }
            });
            // Clearing the Medicare number also clears the reference number and expiry, so the
            // Medicare fields stay empty or filled as a group.
            MedicareNumberField.ReformatValue += (f) =>
            {
                if (string.IsNullOrEmpty(MedicareNumberField.Value))
                {
                    MedicareRefNumberField.Value = null;
                    MedicareExpiryDateField.Value = null;
                }
            };

            // Email Verification
            var compareCustomValidation = new CustomValidationBehavior(() =>
            {
                return EmailField.Value?.ToLower() == ConfirmEmailField.Value?.ToLower();
            }, $"{ConfirmEmailField.Label} should be same as Email.");
            ConfirmEmailField.AddValidationBehavior(compareCustomValidation);

            // Ref Number Validation
            var refCustomValidation = new CustomValidationBehavior(() =>
            {
                // An empty reference number passes; otherwise it must be one digit from 1 to 9, so
                // "0" fails and "7" passes. This matters because UpdateProfile_Clicked parses the
                // value with int.Parse.
                return !MedicareRefNumberField.HasValue || Regex.IsMatch(MedicareRefNumberField.Value, "^([1-9])$");
            }, $"Please enter valid number between 1-9.");
            MedicareRefNumberField.AddValidationBehavior(refCustomValidation);
        }

        #region Commands
        public TextField FirstNameField { get; set; }
        public TextField LastNameField { get; set; }
        public DropDownListField<Gender?> GenderField { get; set; }
        public DropDownListField<string> IdentityField { get; set; }
        public DateField DateOfBirthField { get; set; }
        public TextField MobileNumberField { get; set; }
        public TextField EmailField { get; set; }
        public TextField ConfirmEmailField { get; set; }
        public TextField MedicareNumberField { get; set; }
        public TextField MedicareRefNumberField { get; set; }
        public TextField MedicareExpiryDateField { get; set; }

        /// <summary>
        /// Form.Validate runs the validation of every field above, including the custom email and
        /// reference number rules added in the constructor.
        /// </summary>
        public GenericForm Form { get; }

        /// <summary>
        /// Each expression-bodied command property builds a new Command on every read. This one
        /// closes the current modal without animation, then shows the drawer as a popup.
        /// </summary>
        public ICommand BackProfileCommand => new Command(async obj =>
        {
            try
            {
                await Application.Current.MainPage.Navigation.PopModalAsync(false);
                await Application.Current.MainPage.Navigation.PushPopupAsync(new DrawerPage());
            }
            catch (Exception ex)
            {
                Logger.TraceLog($"Drawer Home_Tapped() {ex.Message} {ex.StackTrace}");
            }
        });

        /// <summary>
        /// Runs the same sequence as FamilyTabCommand so a return from the edit page refreshes the
        /// list. It is async void, so the raiser of CallEditback does not wait for the reload.
        /// </summary>
        public async void Updatedata()
        {
            MyProfileBg = "#F6F6F9";
            MyProfileTextColor = "#5705D8";
            FamilyBg = "#ff6804";
            FamityTextColor = "#FFFFFF";
            IsFamilyListVisible = true;
            IsFamilyVisible = true;
            IsMyProfileVisible = false;
            // The shimmer placeholder shows only while ShowFamilyMemberList is awaited.
            MemberShimmerListVisible = true;
            var familydetail = await ShowFamilyMemberList();
            MemberShimmerListVisible = false;
            // A null result covers a failed call, an exception, or a user who could not be
            // revalidated. Each of these shows the empty state, the same as a list with zero
            // members.
            if (familydetail != null)
            {
                FamilyMembernewList = familydetail;
                if (FamilyMembernewList.Count < 1)
                {
                    IsFamilyListVisible = false;
                    IsNoFamilyVisible = true;
                }
                else
                {
                    IsFamilyListVisible = true;
                    IsNoFamilyVisible = false;
                }
            }
            else
            {
                IsFamilyListVisible = false;
                IsNoFamilyVisible = true;
            }
        }
        /// <summary>
        /// Selects the family tab, then loads the list. During the await, FamilyMembernewList is
        /// cleared inside ShowFamilyMemberList, so the bound list is empty until the new collection
        /// is assigned.
        /// </summary>
        public ICommand FamilyTabCommand => new Command(async obj =>
        {
            MyProfileBg = "#F6F6F9";
            MyProfileTextColor = "#5705D8";
            FamilyBg = "#ff6804";
            FamityTextColor = "#FFFFFF";
            IsFamilyListVisible = true;
            IsFamilyVisible = true;
            IsMyProfileVisible = false;
            MemberShimmerListVisible = true;
            var familydetail = await ShowFamilyMemberList();
            MemberShimmerListVisible = false;
            if (familydetail != null)
            {
                FamilyMembernewList = familydetail;
                if (FamilyMembernewList.Count < 1)
                {
                    IsFamilyListVisible = false;
                    IsNoFamilyVisible = true;
                }
                else
                {
                    IsFamilyListVisible = true;
                    IsNoFamilyVisible = false;
                }
            }
            else
            {
                IsFamilyListVisible = false;
                IsNoFamilyVisible = true;
            }
        });
        public ICommand BackButtonCommand => new Command(async obj =>
        {
            await Application.Current.MainPage.Navigation.PopModalAsync();
        });

        #region Add Edit Delete Family Member
        /// <summary>
        /// Opens the add-member page as a modal. Nothing here reloads the list when that page
        /// closes.
        /// </summary>
        public ICommand AddFamilyMember => new Command(async obj =>
        {
            await Application.Current.MainPage.Navigation.PushModalAsync(new AddFamilyMember());
        });

        public ICommand MedicareInfo_Tapped => new Command(async obj =>
        {
            await Application.Current.MainPage.Navigation.PushPopupAsync(new MedicareCardInfoPopup());
        });

        /// <summary>
        /// Pushes the edit page only when the top modal is not already an EditFamilyMemberProfile,
        /// so a second tap while it is opening does not stack a duplicate page.
        /// </summary>
        public ICommand MemberEditCommand => new Command(async obj =>
        {
            var selecteditem = obj as UserFamilyMember;

            if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(EditFamilyMemberProfile))
            {
                var editPage = new EditFamilyMemberProfile(selecteditem);
                await Application.Current.MainPage.Navigation.PushModalAsync(editPage);
            }
        });

        /// <summary>
        /// Deletes the tapped member on the server. If the call fails while the token is
        /// unauthorised, the user is revalidated and the call retried once. If revalidation fails,
        /// ValidateUser runs and the command ends without changing the list.
        /// </summary>
        public ICommand MemberDeletedCommand => new Command(async obj =>
        {
            UserFamilyMember selecteditem = obj as UserFamilyMember;
            bool status = await UserService.Instance.DeleteFamilyMember(selecteditem.UserFamilyMemberID);
            if (!status && Settings.isAPITokenUnAuthorised)
            {
                bool isValidated = await Settings.Instance.ValidateUserWhenUnAuthorised();
                if (!isValidated)
                {
                    await Settings.Instance.ValidateUser();
                    return;
                }
                status = await UserService.Instance.DeleteFamilyMember(selecteditem.UserFamilyMemberID);
            }
            // The member is removed from the displayed collection only after the server reports
            // success. No full reload happens, so IsArrow flags and the empty state are not
            // recomputed.
            if (status)
            {
                var index = FamilyMembernewList.IndexOf(selecteditem);
                FamilyMembernewList.RemoveAt(index);

                UserDialogs.Instance.Toast(new ToastConfig("Family member deleted successfully").SetDuration(2000).SetBackgroundColor(Color.Gray));
            }
        });

        /// <summary>
        /// Fetches the family members, retrying once after an unauthorised token is revalidated,
        /// and maps each server item to a display model. Gender and relationship become display
        /// text, and the birth date uses "dd MMM yyyy", for example "05 Mar 1990". Returns null
        /// when the call or revalidation fails or any exception occurs.
        /// </summary>
        public async Task<ObservableCollection<UserFamilyMember>> ShowFamilyMemberList()
        {
            try
            {
                var familymemberslist = await UserService.Instance.GetFamilyMembersList();
                if (familymemberslist == null && Settings.isAPITokenUnAuthorised)
                {
                    bool isValidated = await Settings.Instance.ValidateUserWhenUnAuthorised();
                    if (!isValidated)
                    {
                        await Settings.Instance.ValidateUser();
                        return null;
                    }
                    familymemberslist = await UserService.Instance.GetFamilyMembersList();
                }
                if (familymemberslist != null)
                {
                    // Empties the currently bound collection before the new one is built. Callers
                    // assign the returned collection, not this one.
                    FamilyMembernewList.Clear();

                    var memberlist = new ObservableCollection<UserFamilyMember>();

                    foreach (var item in familymemberslist)
                    {
                        var member = new UserFamilyMember
                        {
                            FirstName = item.familyMember.firstName,
                            LastName = item.familyMember.lastName,
                            UserFamilyMemberID = item.familyMemberId,
                            Gender = Enums.GetDisplayValue(Enums.Genders, (Gender?)(Gender)item.familyMember.gender),
                            Relation = Enums.GetDisplayValue(Enums.Relationships, (Relationship?)(Relationship)item.relationship),
                            DOB = item.familyMember.dateOfBirth.ToString("dd MMM yyyy")
                        };
                        // Only the element that equals the last entry of the server list gets
                        // IsArrow true; every other member gets false.
                        if (item == familymemberslist[familymemberslist.Count - 1])
                        {
                            member.IsArrow = true;
                        }
                        else
                        {
                            member.IsArrow = false;
                        }

                        memberlist.Add(member);
                    }
                    return memberlist;
                }
                return null;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("UserFamilyMember " + ex.Message);
                return null;
            }
        }

        #endregion

        #region My Profile / Family Tab
        /// <summary>
        /// Starts true so the profile form is the visible tab when the page first appears.
        /// </summary>
        private bool _isMyProfileVisible = true;
        public bool IsMyProfileVisible { get { return _isMyProfileVisible; } set { SetProperty(ref _isMyProfileVisible, value); } }

        /// <summary>
        /// Restores the profile tab's colours and hides both family states. Unlike the family tab,
        /// it does no loading.
        /// </summary>
        public ICommand MyProfileTabCommand => new Command(obj =>
        {
            try
            {
                MyProfileBg = "#5705D8";
                MyProfileTextColor = "#FFFFFF";
                FamilyBg = "#F6F6F9";
                FamityTextColor = "#5705D8";
                IsFamilyListVisible = false;
                IsNoFamilyVisible = false;
                IsMyProfileVisible = true;
                IsFamilyVisible = false;
            }
            catch (Exception ex)
            {
                Logger.TraceLog($"ViewProfileWithFamilyPage MyProfileTabCommand {ex.Message}");
            }
        });

        #endregion


        #region UpdateProfile

        /// <summary>
        /// Wraps UpdateProfile_Clicked so that an exception thrown outside that method's own try
        /// block, such as during form validation, is logged rather than surfacing from the command.
        /// </summary>
        public ICommand UpdateProfileCommand => new Command(async obj =>
        {
            try
            {
                await UpdateProfile_Clicked();
            }
            catch (Exception ex)
            {
                Logger.TraceLog($"ViewProfileWithFamilyPage UpdateProfileCommand {ex.Message}");
            }
        });

        /// <summary>
        /// Fills the form from the cached user. If there is no cached user, it loads the details
        /// once and reads the cache again. ConfirmEmailField is set to the same email so the
        /// comparison rule passes without retyping. Async void, so callers cannot await the form
        /// being filled.
        /// </summary>
        public async void FetchUserDetails()
        {
            try
            {
                var value = UserService.Instance.GetUser();
                if (value == null)
                {
                    await Settings.Instance.LoadUserDetails();
                    value = UserService.Instance.GetUser();
                }

                user = value;
                if (value != null)
                {
                    FirstNameField.Value = value.firstName;
                    LastNameField.Value = value.lastName;
                    // The stored integer gender is cast straight to the Gender enum used by the
                    // dropdown.
                    GenderField.Value = (Gender)value.gender;
                    IdentityField.Value = CommonServices.GetIdentifiedAsNameFromID(value.identifiesAsGender);
                    DateOfBirthField.Value = value.dateOfBirth;
                    MobileNumberField.Value = value.mobile;
                    EmailField.Value = value.email;
                    ConfirmEmailField.Value = value.email;
                    MedicareNumberField.Value = value.medicareNumber;
                    MedicareRefNumberField.Value = value.medicareIRN;

                    // A missing expiry shows as an empty field. A present date is formatted for
                    // the expiry field's MM/YYYY input.
                    if (value.medicareExpiry == null)
                    {
                        MedicareExpiryDateField.Value = string.Empty;
                    }
                    else
                    {
                        MedicareExpiryDateField.Value = DateFormat.GetMedicareExpiryDateString(value.medicareExpiry.Value);
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("ViewProfileWithFamilyPage FetchUserDetails " + ex.Message);
            }
        }

        /// <summary>
        /// Validates the form, checks connectivity and builds the update request under a loading
        /// popup. A changed mobile number is sent to OTP verification instead of being saved here.
        /// Otherwise the profile is saved with a single unauthorised retry, then cached locally and
        /// copied into SettingsImplementation. Any exception closes the loading popup if it is open
        /// and shows an error popup.
        /// </summary>
        async Task UpdateProfile_Clicked()
        {
            // Validation runs before the try block, so its failures end here without a popup.
            var isValid = await Form.Validate(true);
            if (!isValid) return;

            try
            {
                if (!Settings.Instance.IsInternetAvailable())
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                    return;
                }
                await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());


                // This local user hides the user field set by FetchUserDetails and is read fresh
                // from the service cache. Its guid and defaultLocationID are copied into the
                // request.
                var user = UserService.Instance.GetUser();

                var updateUser = new UpdateUserRequestModel
                {
                    firstName = FirstNameField.Value,
                    middleName = null,
                    lastName = LastNameField.Value,
                    dateOfBirth = DateFormat.GetDateString(DateOfBirthField.Value),
                    Mobile = MobileNumberField.Value,
                    MobileVerified = "false",
                    email = EmailField.Value,
                    EmailVerified = true,
                    address1 = null,
                    address2 = null,
                    suburb = null,
                    postCode = null,
                    secondaryemail = ConfirmEmailField.Value,
                    SecondaryEmailVerified = true,
                    gender = (int)GenderField.Value,
                    completedOtpGuid = user.guid,
                    defaultLocationID = user.defaultLocationID,
                    defaultResourceID = null,
                    optOutOfHealthHub = false,
                    identifiesAsGender = CommonServices.GetIdentifiedAsIDFromName(IdentityField.Value)
                };
                // Spaces are stripped from the number, so "2123 45670 1" is sent as "2123456701".
                updateUser.medicareNumber = MedicareNumberField.HasValue ? MedicareNumberField.Value.Replace(" ", "") : null;
                // Expiry and IRN are sent only when a Medicare number is also present. An expiry
                // or reference entered without a number is dropped.
                updateUser.medicareExpiry = (MedicareNumberField.HasValue && MedicareExpiryDateField.HasValue ? DateFormat.GetMedicareExpiryDateString(MedicareExpiryDateField.Value) : null);
                if (MedicareNumberField.HasValue && MedicareRefNumberField.HasValue)
                {
                    updateUser.medicareIRN = int.Parse(MedicareRefNumberField.Value);
                }
                else
                {
                    updateUser.medicareIRN = null;
                }

                // Mobile numbers are compared after GetTrimMobileNumber normalises both sides, so
                // formatting differences alone do not count as a change.
                if (MobileNumberValidationBehavior.GetTrimMobileNumber(MobileNumberField.Value) != MobileNumberValidationBehavior.GetTrimMobileNumber(user.mobile))
                {
                    // The loading popup is closed before the OTP request, and this branch always
                    // returns without calling UpdateUserProfileDetails. The built updateUser is
                    // handed to OtpSendPage together with the OTP response so that page can carry
                    // the update forward.
                    await Application.Current.MainPage.Navigation.PopPopupAsync();

                    OTPDataResponse value = await UserService.Instance.GenerateOTP(MobileNumberField.Value);
                    if (value != null)
                    {
                        var mobileNumber = MobileNumberField.Value;
                        OtpSendPage otpSendPage = new OtpSendPage(true, mobileNumber, false, new RegisterUserRequestModel(), updateUser, "", false, true, value);
                        await Application.Current.MainPage.Navigation.PushModalAsync(otpSendPage);
                    }
                    else
                    {
                        // A null OTP response shows the generic error popup and leaves the profile
                        // unchanged.
                        await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));
                    }
                    return;
                }

                // Saves with the same pattern as the other service calls here: one retry after a
                // successful revalidation of an unauthorised token, and an early return if
                // revalidation fails.
                var response = await UserService.Instance.UpdateUserProfileDetails(updateUser);
                if (response == null && Settings.isAPITokenUnAuthorised)
                {
                    bool isValidated = await Settings.Instance.ValidateUserWhenUnAuthorised();
                    if (!isValidated)
                    {
                        await Settings.Instance.ValidateUser();
                        return;
                    }
                    response = await UserService.Instance.UpdateUserProfileDetails(updateUser);
                }
                // A null after the retry ends here: UpdateUserProfileDetails has already replaced
                // the loading popup with its error popup, or ValidateUserWhenUnAuthorised has
                // closed it.
                if (response == null) return;

                //To store updated user profile details
                var user1 = new UserModel
                {
                    firstName = FirstNameField.Value.Trim(),
                    lastName = LastNameField.Value.Trim(),
                    gender = updateUser.gender,
                    dateOfBirth = DateOfBirthField.Value.Value,
                    email = EmailField.Value,
                    secondaryemail = ConfirmEmailField.Value,
                    mobile = MobileNumberField.Value,
                    identifiesAsGender = updateUser.identifiesAsGender
                };

                // Medicare fields are kept or cleared together, following medicareNumber. When a
                // number is present, a missing expiry is stored as null.
                if (updateUser.medicareNumber != null)
                {
                    // medicareIRN is cached as the raw field text rather than the parsed int sent
                    // to the server.
                    user1.medicareNumber = updateUser.medicareNumber.ToString();
                    user1.medicareIRN = MedicareRefNumberField.Value;
                    // The expiry string produced by GetMedicareExpiryDateString is parsed back
                    // with DateTime.Parse, so its format must stay parseable under the current
                    // culture.
                    user1.medicareExpiry = updateUser.medicareExpiry != null ? DateTime.Parse(updateUser.medicareExpiry) : (DateTime?)null;
                }
                else
                {
                    user1.medicareNumber = null;
                    user1.medicareIRN = null;
                    user1.medicareExpiry = null;
                }

                // Replaces the locally cached user JSON under the "UserString" preference key with
                // the updated values.
                var json1 = JsonConvert.SerializeObject(user1);
                Xamarin.Essentials.Preferences.Set("UserString", json1);

                // Pops the top popup only when a LoadingPopup is somewhere on the popup stack, so
                // reaching this point with no loading popup open does not close an unrelated page.
                var popupPages = Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Where(p => p is LoadingPopup).ToList();
                if (popupPages != null && popupPages.Count > 0)
                {
                    await Application.Current.MainPage.Navigation.PopPopupAsync();
                }

                ToastMessage.Toast("Profile updated successfully.");
                // Copies the saved values into SettingsImplementation. The date of birth is stored
                // with DateTime.ToString, so its text depends on the current culture.
                SettingsImplementation.UserName = user1.firstName.Trim();
                SettingsImplementation.LastName = user1.lastName.Trim();
                SettingsImplementation.UserEmail = user1.email;
                SettingsImplementation.UserSecondaryEmail = user1.secondaryemail;
                SettingsImplementation.DateOfBirth = user1.dateOfBirth.ToString();
            }
            catch (Exception ex)
            {
                // Applies the same LoadingPopup check as the success path, so an exception thrown
                // before the loading popup was pushed does not pop some other popup.
                var popupPages = Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Where(p => p is LoadingPopup).ToList();
                if (popupPages != null && popupPages.Count > 0)
                {
                    await Application.Current.MainPage.Navigation.PopPopupAsync();
                }
                await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));
                Logger.TraceLog("ViewProfileWithFamilyPage UpdateProfile_Clicked" + ex.Message);
            }
        }
        #endregion
        #endregion

    }
}
