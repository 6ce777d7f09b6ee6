/*
 * Holds the bindable state of a family member edit profile screen: name, date of birth,
 * relationship, birth gender and identity, plus the colours and visibility flags the view binds
 * to. The gender and identity setters switch their picker text colour between grey and black by
 * comparing the new value with placeholder text. The mobile number checks read MobileNumber, and
 * checkMobileValidity reports a failure by filling the error label properties. isValidMobileNumber
 * can also shorten MobileNumber through its property. The commands close the modal along with any
 * popup above it, open the Medicare card popup, or log in and go to the home page.
 */
using FentaRia.APIServices;
using FentaRia.Helpers;
using FentaRia.Models;
using FentaRia.UtilityClasses;
using FentaRia.Views.Login;
using FentaRia.Views.PopupPages;
using Plugin.Settings;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using System.Drawing;
using System.Windows.Input;
using Xamarin.Forms;
using Color = System.Drawing.Color;
using Application = Xamarin.Forms.Application;
using ToastMessage = FentaRia.UtilityClasses.ToastMessage;
using FentaRia.Views.Home;
using FentaRia.GenericControls.Models;
using System.Collections.Generic;

namespace FentaRia.ViewModels.Login
{
    /// <summary>
    /// Edit profile view model for a family member; it also holds the mobile number check with its
    /// error label state.
    /// </summary>
    class EditFamilyMemberProfileViewModel : BaseViewModel
    {
        public string _MobileNumber;
        /// <summary>
        /// Backing fields for the first name label, frame, image and colour properties further
        /// down; the view reaches them only through those properties.
        /// </summary>
        public bool _LblFirstNameIsVisible;
        public Color _FirstNameFrameBackgroundColor;
        public bool _FirstNameImgIsVisible;
        public Color _FirstNameLblTextColor;
        public Color _PlaceHolderColor;
        string mobileNumber;

        /// <summary>
        /// Set only by the three argument constructor; the parameterless constructor leaves them
        /// false and null.
        /// </summary>
        bool IsBookingUser;
        String MedicalCenterName;
        /// <summary>
        /// Working copy used by checkMobileValidity. Its edits (a dropped "0" or an added "+61 ")
        /// stay in this field, and MobileNumber keeps the text as typed.
        /// </summary>
        String numberString;

        private bool _IsSeeMore;
        public bool IsSeeMore
        {
            get
            {
                return _IsSeeMore;
            }
            set
            {
                _IsSeeMore = value;
                // The change notice uses a literal name, so renaming the property means changing
                // this string too, or bindings stop updating.
                OnPropertyChanged("IsSeeMore");
            }
        }

        /// <summary>
        /// Holds the relationship as display text, not as the Relationship enum used when adding a
        /// member.
        /// </summary>
        public String _Relationship;
        public String Relationship
        {
            get
            {
                return _Relationship;
            }
            set
            {
                _Relationship = value;
                OnPropertyChanged("Relationship");
            }
        }

        /// <summary>
        /// Until it is set, this is DateTime.MinValue, the default for a DateTime field.
        /// </summary>
        public DateTime _DOB;
        public DateTime DOB
        {
            get
            {
                return _DOB;
            }
            set
            {
                _DOB = value;
                OnPropertyChanged("DOB");
            }
        }

        /// <summary>
        /// Written only by the Gender and Identity setters below, which pick grey or black.
        /// </summary>
        public Color _PlaceHolderColorGender;
        public Color _PlaceHolderColorIdentifiedAs;

        public Color PlaceHolderColorGender
        {
            get
            {
                return _PlaceHolderColorGender;
            }
            set
            {
                SetProperty(ref _PlaceHolderColorGender, value);
            }
        }

        public Color PlaceHolderColorIdentifiedAs
        {
            get
            {
                return _PlaceHolderColorIdentifiedAs;
            }
            set
            {
                SetProperty(ref _PlaceHolderColorIdentifiedAs, value);
            }
        }

        public String _Gender;
        public String Gender
        {
            get
            {
                return _Gender;
            }
            set
            {
                _Gender = value;
                // Comparing with the placeholder text greys the picker text while nothing is
                // chosen; setting null would throw on Equals.
                if (_Gender.Equals("Birth Gender"))
                {
                    // With three arguments, FromArgb makes an opaque colour (alpha 255), so this
                    // is solid light grey.
                    PlaceHolderColorGender = Color.FromArgb(192, 192, 192);
                }
                else
                {
                    // Opaque black for a real selection.
                    PlaceHolderColorGender = Color.FromArgb(0, 0, 0);
                }
                OnPropertyChanged("Gender");
            }
        }

        public String _Identity;
        public String Identity
        {
            get
            {
                return _Identity;
            }
            set
            {
                _Identity = value;
                // The placeholder checked here is "Identify as", which differs from the "Identity
                // as" label used on the add form.
                if (_Identity.Equals("Identify as"))
                {
                    PlaceHolderColorIdentifiedAs = Color.FromArgb(192, 192, 192);
                }
                else
                {
                    PlaceHolderColorIdentifiedAs = Color.FromArgb(0, 0, 0);
                }
                OnPropertyChanged("Identity");
            }
        }
        public String _FirstName;
        public String FirstName
        {
            get
            {
                return _FirstName;
            }
            set
            {
                _FirstName = value;
                OnPropertyChanged("FirstName");
            }
        }

        public ICommand FirstNameCommand
        {
            get
            {
                return new Xamarin.Forms.Command(async () =>
                {
                });
            }
        }

        /// <summary>
        /// Each read of the property builds a new Command, so the view gets a new instance on every
        /// binding read.
        /// </summary>
        public ICommand imgBack_Tapped
        {
            get
            {
                return new Xamarin.Forms.Command(async () =>
                {
                    try
                    {
                        await Application.Current.MainPage.Navigation.PopModalAsync();
                        // The modal is closed first, then any popup still open on top is dismissed
                        // too.
                        if (PopupNavigation.Instance.PopupStack.Count > 0)
                            await PopupNavigation.Instance.PopAsync();
                    }
                    catch (Exception ex)
                    {
                    }
                });
            }
        }

        /// <summary>
        /// The command parameter is ignored; the popup is pushed on the Rg popup stack and not as a
        /// modal page.
        /// </summary>
        public ICommand MedicareCradInfo_Tapped
        {
            get
            {
                return new Xamarin.Forms.Command(async (object obj) =>
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new MedicareCardInfoPopup());
                });
            }
        }

        /// <summary>
        /// Home navigation happens only when UserLogin returns true; false leaves the user on this
        /// page with no message. Exceptions are logged with the "SignIn Click" prefix.
        /// </summary>
        public ICommand ContinueButton_Clicked
        {
            get
            {
                return new Xamarin.Forms.Command(async () =>
                {
                    try
                    {
                        if(await Settings.Instance.UserLogin())
                        {
                            // The navigation to the home page is queued on the main thread instead
                            // of running inside the command.
                            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                            {
                                App.NavigateToHomePage();
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("SignIn Click " + ex.Message);
                    }
                }); 
            }
        }

        /// <summary>
        /// Lengths assume the number carries spaces from input formatting, e.g. "+61 412 345 678"
        /// is 15 characters. An over-long number loses its last character from MobileNumber, not
        /// from mobileStr.
        /// </summary>
        public bool isValidMobileNumber(string mobileStr)
        {
            // A "+61" number of length 14 or below, or 18 and above, skips this block and reaches
            // the local checks. Because it starts with "+", they return false. Example: "+61 412
            // 345 67" (14 characters) gives false.
            if (mobileStr.StartsWith("+61"))
            {
                if (mobileStr.Length == 15 || mobileStr.Length == 16 || mobileStr.Length == 17)
                {
                    // Index 4 is the first digit after "+61 ", so this tells a trunk "0" apart
                    // from a bare "4".
                    if (mobileStr.Substring(4).StartsWith("04") && mobileStr.Length == 17)
                    {
                        if (mobileStr.Length > 17)
                            MobileNumber = MobileNumber.Remove(MobileNumber.Length - 1);
                        return true;
                    }
                    else if (mobileStr.Substring(4).StartsWith("4") && (mobileStr.Length == 15 || mobileStr.Length == 16 || mobileStr.Length == 17))
                    {
                        // Example: "+61 412 345 6789" is 17 characters, so it returns true and
                        // MobileNumber loses its final "9".
                        if (mobileStr.Length > 16)
                            MobileNumber = MobileNumber.Remove(MobileNumber.Length - 1);
                        return true;
                    }
                    else
                        return false;
                }
            }
            // A local number with spaces: "0412 345 678" is 12 characters, so 13 allows one extra
            // character, and anything longer is trimmed by one.
            if (mobileStr.StartsWith("0") && mobileStr.Length >= 12)
            {
                // Example: "0412 345 6789" is 14 characters, so it is accepted and MobileNumber is
                // cut back by one character.
                if (mobileStr.Length > 13)
                    MobileNumber = MobileNumber.Remove(MobileNumber.Length - 1);
                return true;
            }
            else if (mobileStr.StartsWith("4") && mobileStr.Length >= 11)
            {
                // "412 345 678" is exactly 11 characters; "412 345 6789" (12) is accepted with
                // MobileNumber trimmed.
                if (mobileStr.Length > 11)
                    MobileNumber = MobileNumber.Remove(MobileNumber.Length - 1);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Splits on spaces, so an unspaced number gives a single word and fails. Each failure
        /// branch that has a message sets the error text and turns the label and frame orange
        /// (#FF6600). An empty number returns false with no message, and a null one throws at
        /// Substring or Split.
        /// </summary>
        public bool checkMobileValidity()
        {
            if (MobileNumber != "")
            {
                numberString = MobileNumber;

                // Splitting on single spaces means a double space gives an empty entry, so word
                // count and content depend on exact spacing.
                String[] words = numberString.Split(' ');

                if (words.Length > 1)
                {
                    // The country code must be a whole word. "+61412 345 678" has first word
                    // "+61412", so it falls to the no country code branch and fails there because
                    // it starts with "+".
                    if (words[0] == "+61")
                    {
                        // Example: "+61  412 345 678" (two spaces) makes words[1] empty, so this
                        // returns false with no error text shown.
                        if (words.Length > 1 && !string.IsNullOrEmpty(words[1]))
                        {
                            // A "0" after "+61 " is dropped, so "+61 0412 345 678" is checked like
                            // "+61 412 345 678".
                            if (numberString.Substring(4, 1) == "0")
                            {
                                numberString = numberString.Remove(4, 1);
                            }

                            // Only lengths 15 and 16 reach the inner checks, so the length 17 "04"
                            // case can never match there.
                            if (numberString.Length == 15 || numberString.Length == 16)
                            {
                                if (numberString.Substring(4).StartsWith("04") && numberString.Length == 17)
                                {
                                    return true;
                                }
                                else if (numberString.Substring(4).StartsWith("4") && (numberString.Length == 15 || numberString.Length == 16 || numberString.Length == 17))
                                {
                                    return true;
                                }
                                else
                                    return false;
                            }
                            else
                            {
                                // These five properties make up the whole error display. No branch
                                // that returns true in this method resets them.
                                lblErrorMobileNumber = "Please enter the valid Mobile Number ";
                                IslblErrorMobileNumberVisible = true;
                                IslblMobileNumberVisible = true;
                                lblMobileNumberTextColor = "#FF6600";
                                frameMobileNumberBG = "#FF6600";
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (words[0] == "+91")
                    {
                        if (words.Length > 1 && !string.IsNullOrEmpty(words[1]))
                        {
                            // Reading index 4 is in range here, because a non-empty second word
                            // after "+91 " means the string has at least five characters.
                            string stringFirstChar = numberString.Substring(4, 1);
                            Console.WriteLine(stringFirstChar);
                            if (stringFirstChar == "0")
                            {
                                numberString = numberString.Remove(4, 1);
                            }

                            // After the optional "0" is removed, an Indian number must be exactly
                            // 16 characters, e.g. "+91 98765 43210".
                            if (numberString.Length == 16)
                            {
                                return true;
                            }
                            else
                            {
                                lblErrorMobileNumber = "Please enter the valid Mobile Number ";
                                IslblErrorMobileNumberVisible = true;
                                IslblMobileNumberVisible = true;
                                lblMobileNumberTextColor = "#FF6600";
                                frameMobileNumberBG = "#FF6600";
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // With no country code, a "0" number of length 12 or 13 or a "4" number of
                        // length 11 is rewritten with a "+61 " prefix; the trunk "0" is stripped
                        // first.
                        if (numberString.StartsWith("0") && (numberString.Length == 12 || numberString.Length == 13))
                        {
                            // Example: "0412 345 678" (12) becomes "412 345 678" and then "+61 412
                            // 345 678" (15).
                            numberString = numberString.Remove(0, 1);
                            numberString = "+61 " + numberString;
                            return true;
                        }
                        else if (numberString.StartsWith("4") && numberString.Length == 11)
                        {
                            // Example: "412 345 678" (11) becomes "+61 412 345 678".
                            numberString = "+61 " + numberString;
                            return true;
                        }
                        else
                        {
                            lblErrorMobileNumber = "Please enter the valid Mobile Number ";
                            IslblErrorMobileNumberVisible = true;
                            IslblMobileNumberVisible = true;
                            lblMobileNumberTextColor = "#FF6600";
                            frameMobileNumberBG = "#FF6600";
                            return false;
                        }
                    }
                    
                }
                else
                {
                    // Example: "0412345678" has no spaces, so it is a single word and lands here.
                    lblErrorMobileNumber = "Please enter the valid Mobile Number ";
                    IslblErrorMobileNumberVisible = true;
                    IslblMobileNumberVisible = true;
                    lblMobileNumberTextColor = "#FF6600";
                    frameMobileNumberBG = "#FF6600";
                    
                }
                // Reached only from the single word branch, after the error state has been shown.
                return false;
            }
            else
                return false;
        }

        /// <summary>
        /// isValidMobileNumber writes the trimmed number back through this setter, not straight to
        /// the backing field.
        /// </summary>
        public String MobileNumber
        {
            get
            {
                return _MobileNumber;
            }
            set
            {
                SetProperty(ref _MobileNumber, value);
            }
        }

        /// <summary>
        /// The backing field is _LblFirstNameIsVisible, so the property and field names do not
        /// match.
        /// </summary>
        public bool IsFirstNameLblVisble
        {
            get
            {
                return _LblFirstNameIsVisible;
            }
            set
            {
                SetProperty(ref _LblFirstNameIsVisible, value);
            }
        }

        public Color FirstNameFrameBackgroundColor
        {
            get
            {
                return _FirstNameFrameBackgroundColor;
            }
            set
            {
                SetProperty(ref _FirstNameFrameBackgroundColor, value);
            }
        }

        public bool FirstNameImgIsVisible
        {
            get
            {
                return _FirstNameImgIsVisible;
            }
            set
            {
                SetProperty(ref _FirstNameImgIsVisible, value);
            }
        }

        public Color FirstNameLblTextColor
        {
            get
            {
                return _FirstNameLblTextColor;
            }
            set
            {
                SetProperty(ref _FirstNameLblTextColor, value);
            }
        }

        public Color PlaceHolderColor
        {
            get
            {
                return _PlaceHolderColor;
            }
            set
            {
                SetProperty(ref _PlaceHolderColor, value);
            }
        }

        // Error Message check
        public string _lblMobileNumberTextColor = "#00A8B6";
        /// <summary>
        /// Start values of the mobile label text colour and frame colour before any error; a
        /// failing checkMobileValidity sets both to "#FF6600".
        /// </summary>
        public string _frameMobileNumberBG = "#D5D5D5";

        public string _lblErrorMobileNumber;
        /// <summary>
        /// Holds the error text shown under the mobile number; checkMobileValidity writes it on a
        /// failing check.
        /// </summary>
        public string lblErrorMobileNumber
        {
            get
            {
                return _lblErrorMobileNumber;
            }
            set
            {
                _lblErrorMobileNumber = value;
                OnPropertyChanged("lblErrorMobileNumber");
            }
        }

        public bool _islblErrorMobileNumberVisible;
        public bool IslblErrorMobileNumberVisible
        {
            get
            {
                return _islblErrorMobileNumberVisible;
            }
            set
            {
                _islblErrorMobileNumberVisible = value;
                OnPropertyChanged("IslblErrorMobileNumberVisible");
            }
        }

        /// <summary>
        /// These mobile colours are hex strings, unlike the first name colours, which are
        /// System.Drawing.Color values.
        /// </summary>
        public string lblMobileNumberTextColor
        {
            get
            {
                return _lblMobileNumberTextColor;
            }
            set
            {
                _lblMobileNumberTextColor = value;
                OnPropertyChanged("lblMobileNumberTextColor");
            }
        }

        public bool _islblMobileNumberVisible;
        public bool IslblMobileNumberVisible
        {
            get
            {
                return _islblMobileNumberVisible;
            }
            set
            {
                _islblMobileNumberVisible = value;
                OnPropertyChanged("IslblMobileNumberVisible");
            }
        }

        public string frameMobileNumberBG
        {
            get
            {
                return _frameMobileNumberBG;
            }
            set
            {
                _frameMobileNumberBG = value;
                OnPropertyChanged("frameMobileNumberBG");
            }
        }

        public EditFamilyMemberProfileViewModel()
        {
        }

        /// <summary>
        /// Stores the booking flag and medical centre name in the private fields declared above.
        /// </summary>
        public EditFamilyMemberProfileViewModel(bool IsBookingUser, String previousPageName, String MedicalCenterName)
        {
            this.IsBookingUser = IsBookingUser;
            this.MedicalCenterName = MedicalCenterName;
            // IsSeeMore is set only by this constructor, so the parameterless one leaves it false.
            IsSeeMore = true;
        }
    }
}
