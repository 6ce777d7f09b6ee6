/*
 * Drives a registration form that collects personal, contact, password and optional Medicare
 * details, then starts mobile verification with a one-time code. The constructor builds a
 * GenericForm from the field objects and attaches cross-field checks. The create-account command
 * validates that form, copies the values into a RegisterUserRequestModel, asks UserService for a
 * code for the mobile number, and on a response opens the OTP page. It passes that page the model
 * and the booking context kept in the read-only fields. Whether the user already exists changes
 * only the button text and whether the Medicare fields show.
 */
using FentaRia.APIServices;
using FentaRia.GenericControls.Behaviors;
using FentaRia.GenericControls.Interfaces;
using FentaRia.GenericControls.Models;
using TextType = FentaRia.GenericControls.Models.TextType;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.UtilityClasses;
using FentaRia.Views.Login;
using FentaRia.Views.PopupPages;
using System;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Xamarin.Forms;
using PopupNavigation = Rg.Plugins.Popup.Services.PopupNavigation;

namespace FentaRia.ViewModels.Login
{
    public class RegistrationPageNewViewModel : BaseViewModel
    {
        /// <summary>
        /// These four values are fixed at construction and only passed on to OtpSendPage or into
        /// the request model.
        /// </summary>
        private readonly int resourceID;
        private readonly bool userExists;
        private readonly bool IsUserBooking;
        private readonly LocationData locationData;
        private string _Buttontxt;

        public string RegistrationButtonText
        {
            get => _Buttontxt;
            set => SetProperty(ref _Buttontxt, value);
        }
        public GenericForm Form { get; }
        public TextField FirstNameField { get; }
        public TextField LastNameField { get; }
        public DropDownListField<Gender?> GenderField { get; }
        public DropDownListField<string> IdentityField { get; }
        public DateField DateOfBirthField { get; }
        public TextField MobileNumberField { get; }
        public TextField EmailField { get; }
        public TextField ConfirmEmailField { get; }
        public TextField PasswordField { get; }
        public TextField ConfirmPasswordField { get; }
        public TextField MedicareNumberField { get; }
        public TextField MedicareReferenceNumberField { get; }
        public TextField MedicareExpiryField { get; }

        private bool medicareFieldsVisibility;
        public bool MedicareFieldsVisibility
        {
            get => medicareFieldsVisibility;
            set => SetProperty(ref medicareFieldsVisibility, value);
        }

        /// <summary>
        /// Each read of this property builds a new Command; the Medicare fields keep the instance
        /// they read in the constructor.
        /// </summary>
        public ICommand MedicareInfoCommand
        {
            get
            {
                return new Command(async (e) =>
                {
                    await Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Application.Current.MainPage.Navigation, new MedicareCardInfoPopup());
                });
            }
        }

        /// <summary>
        /// Any exception inside the command, including from the service call or navigation, is
        /// caught and only logged, so the user stays on this page with no message in that case.
        /// </summary>
        public ICommand CreateAccountCommand
        {
            get
            {
                return new Command(async (e) =>
                {
                    try
                    {
                        // Nothing is built or sent when form validation fails.
                        if (!await Form.Validate(true))
                            return;

                        // The mobile number loses all spaces and is trimmed, names are trimmed,
                        // and email and password are kept as typed. Gender is cast from a nullable
                        // value, so an empty selection would throw and end up in the catch below.
                        // For example, "0412 345 678" becomes "0412345678".
                        var userModel = new RegisterUserRequestModel
                        {
                            locationID = locationData.locationID,
                            email = EmailField.Value,
                            secondaryemail = ConfirmEmailField.Value,
                            mobile = MobileNumberField.Value.Replace(" ", "").Trim(),
                            dateOfBirth = (DateTime)DateOfBirthField.Value,
                            firstName = FirstNameField.Value.Trim(),
                            lastName = LastNameField.Value.Trim(),
                            gender = (int)GenderField.Value,
                            identifiesAsGender = CommonServices.GetIdentifiedAsIDFromName(IdentityField.Value),
                            password = PasswordField.Value,
                        };

                        // Medicare data is sent only when a Medicare number was entered; the
                        // reference number and expiry are added only if they too have values.
                        if (MedicareNumberField.HasValue)
                        {
                            userModel.medicareNumber = MedicareNumberField.Value;
                            // The reference number is checked to be a single digit 1 to 9 only
                            // when it has a value, so it is converted only when it has a value.
                            if (MedicareReferenceNumberField.HasValue)
                                userModel.medicareIRN = Convert.ToInt32(MedicareReferenceNumberField.Value);
                            // The expiry text in MM/YYYY form is turned into a date by
                            // DateFormat.GetDate before it is stored.
                            if (MedicareExpiryField.HasValue)
                                userModel.medicareExpiry = DateFormat.GetDate(MedicareExpiryField.Value);
                        }

                        // The code request strips spaces from the number but does not trim it,
                        // unlike the mobile value stored in the request model.
                        var otpSendResponse = await UserService.Instance.GenerateOTP(MobileNumberField.Value.Replace(" ", ""));
                        // A null response means no code was sent, which shows an error popup with
                        // an empty message instead of moving on.
                        if (otpSendResponse != null)
                        {
                            var mobileNumber = MobileNumberField.Value.Replace(" ", "");
                            // The OTP page receives everything it needs to finish registration:
                            // the built model, the stripped number, the location name and ID, the
                            // booking flag, the resource ID and the code response.
                            var otpSendView = new OtpSendPage(userExists, mobileNumber, false, userModel, null, locationData.name, IsUserBooking, false, otpSendResponse, resourceID, locationData.locationID);

                            await Application.Current.MainPage.Navigation.PushModalAsync(otpSendView);
                        }
                        else
                            await Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(Application.Current.MainPage.Navigation, new ErrorAlertPopup(string.Empty));
                    }

                    catch (Exception ex)
                    {
                        Logger.TraceLog("Error RegistrationPageNew CreateAccountCommand" + ex.Message);
                    }
                });
            }
        }

        public ICommand BackCommand
        {
            get
            {
                return new Command(async (e) =>
                {
                    try
                    {
                        // The modal page is popped first, then the topmost popup if one is open,
                        // so a popup still showing over this page is closed as well.
                        await Application.Current.MainPage.Navigation.PopModalAsync();

                        if (PopupNavigation.Instance.PopupStack.Count > 0)
                            await PopupNavigation.Instance.PopAsync();
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Error RegistrationPageNew RegistrationPageNew Back press " + ex.Message);
                    }
                });
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public RegistrationPageNewViewModel(bool userExists, LocationData locationData, bool IsUserBooking, int resourceID = 0)
        {
            this.locationData = locationData;
            this.resourceID = resourceID;
            this.IsUserBooking = IsUserBooking;
            this.userExists = userExists;

            // An existing user sees "Verify with Centre" and the Medicare fields; a new user sees
            // "Create Account" with those fields hidden.
            if (!userExists)
            {
                RegistrationButtonText = "Create Account";
                MedicareFieldsVisibility = false;
            }
            else
            {
                RegistrationButtonText = "Verify with Centre";
                MedicareFieldsVisibility = true;
            }

            // Each field is assigned to its get-only property inside the array initializer, so the
            // same object is both a form member and reachable by name in the commands and checks
            // below.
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
                    ItemsSource = Enums.Genders,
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
                    Mandatory = true,
                },
                MobileNumberField = new TextField
                {
                    Label = "Mobile Number",
                    Mandatory = true,
                    TextType = TextType.MobileNumber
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
                PasswordField = new TextField
                {
                    Label = "Password",
                    Mandatory = true,
                    TextType = TextType.Password
                },
                ConfirmPasswordField = new TextField
                {
                    Label = "Confirm Password",
                    Mandatory = true,
                    TextType = TextType.Password
                },
                MedicareNumberField = new TextField
                {
                    Label = "Medicare Number",
                    Placeholder = "Medicare Number (Optional)",
                    TextType = TextType.MedicareNumber,
                    HelpIconTapped = MedicareInfoCommand
                },
                MedicareReferenceNumberField = new TextField
                {
                    Label = "Reference Number",
                    MaxLength = 1,
                    HelpIconTapped = MedicareInfoCommand
                },
                MedicareExpiryField = new TextField
                {
                    Label = "Expiry Date",
                    Placeholder = "Expiry MM/YYYY",
                    TextType = TextType.MedicareExpiry,
                    HelpIconTapped = MedicareInfoCommand
                }
            });

            // Add value change event on Medicare number
            MedicareNumberField.ReformatValue += (f) =>
            {
                // Clearing the Medicare number also clears the reference number and expiry, so
                // stale values cannot pass validation or be sent.
                if (string.IsNullOrEmpty(MedicareNumberField.Value))
                {
                    MedicareReferenceNumberField.Value = null;
                    MedicareExpiryField.Value = null;
                }
            };

            // Validation for Password-Confirm Password
            var passwordConfirmPassword = new CustomValidationBehavior(() =>
            {
                // The password comparison is exact and case-sensitive, unlike the email check
                // below.
                return PasswordField.Value == ConfirmPasswordField.Value;
            }, ConfirmPasswordField.Label + " should be same as Password.");
            ConfirmPasswordField.AddValidationBehavior(passwordConfirmPassword);

            // Validation for Email-Confirm Email
            var emailConfirmEmail = new CustomValidationBehavior(() =>
            {
                return EmailField.Value?.ToLower() == ConfirmEmailField.Value?.ToLower();
            }, ConfirmEmailField.Label + " should be same as Email.");
            ConfirmEmailField.AddValidationBehavior(emailConfirmEmail);

            // An empty reference number passes; otherwise it must be one digit 1 to 9, so "0"
            // fails and "7" passes. MaxLength 1 keeps the input to one character.
            var validateReferenceNumber = new CustomValidationBehavior(() =>
                !MedicareReferenceNumberField.HasValue || Regex.IsMatch(MedicareReferenceNumberField.Value, @"^([1-9])$"),
                "Please enter valid number between 1-9.");
            MedicareReferenceNumberField.AddValidationBehavior(validateReferenceNumber);
        }

        /// <summary>
        /// No form is built on this path; Form and every field property stay null.
        /// </summary>
        public RegistrationPageNewViewModel()
        {
        }
    }
}
