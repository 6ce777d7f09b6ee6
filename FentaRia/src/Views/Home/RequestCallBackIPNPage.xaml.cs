/*
 * Code-behind for a call-back request page that binds a RequestCallBackIPNPageViewModel and passes
 * the time-slot list's scroll events to it. Day tabs scroll that list to a fixed item. The
 * full-name and mobile entries are checked in their focus and text-change handlers, which set each
 * field's frame color and error label and toggle the view model's image flags. Mobile input is
 * filtered one character at a time and given a "+61 " prefix on focus. It is then checked by
 * isValidMobileNumber, which can also shorten the entry's text.
 */
using FentaRia.ViewModels.Home;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RequestCallBackIPNPage : ContentPage
    {
        /// <summary>
        /// Created once in the constructor and shared by every handler below, which set its image
        /// flags and call CallBackButton on it.
        /// </summary>
        RequestCallBackIPNPageViewModel requestCallBackIPNPageViewModel;
        public RequestCallBackIPNPage()
        {
            InitializeComponent();

            // Set status bar style
            CustomControl.StatusBar.SetStatusBarStyle(this, UtilityClasses.StatusBarStyle.DarkText);
            
            // Hide Navigation Bar           
            NavigationPage.SetHasNavigationBar(this, false);


            //Create the View Model

            requestCallBackIPNPageViewModel = new RequestCallBackIPNPageViewModel();

            // Bound properties in the XAML resolve against this same instance, so the flags the
            // handlers set reach the view.
            this.BindingContext = requestCallBackIPNPageViewModel;
            // Scroll events of the time-slot list go to the view model's handler, not to this
            // page.
            timeSlots.Scrolled += requestCallBackIPNPageViewModel.TimeSlots_Scrolled;
            
        }
        private void TodayTab_Tapped(object sender, EventArgs e)
        {
            // Each day tab scrolls the list to a fixed item index (0, 1 or 2) and centers that
            // item.
            timeSlots.ScrollTo(0, position: ScrollToPosition.Center);
        }

        private void TomorrowTab_Tapped(object sender, EventArgs e)
        {
            timeSlots.ScrollTo(1, position: ScrollToPosition.Center);
        }

        private void NextDayTab_Tapped(object sender, EventArgs e)
        {
            timeSlots.ScrollTo(2, position: ScrollToPosition.Center);
        }

        private void entryFullName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Whitespace-only text counts as empty and hides the image.
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                requestCallBackIPNPageViewModel.IsImgFullNameVisible = false;
            }
            else
            {
                requestCallBackIPNPageViewModel.IsImgFullNameVisible = true;
                lblErrorFullName.Text = "";
                frameFullName.BorderColor = Color.FromHex("#00A8B6");
            }
            // Runs after every change, blank or not.
            requestCallBackIPNPageViewModel.CallBackButton();
        }
        private void entryFullName_Unfocused(object sender, FocusEventArgs e)
        {
            // The error only appears when the field is left empty. Typing later clears it through
            // the TextChanged handler.
            if (string.IsNullOrWhiteSpace(entryFullName.Text))
            {
                lblErrorFullName.Text = "Please enter the full name ";
                lblErrorFullName.IsVisible = true;
                frameFullName.BorderColor = Color.FromHex("#FF6600");
            }
            else
            {
                frameFullName.BorderColor = Color.FromHex("#F0F0F0");
                lblErrorFullName.Text = "";
            }
        }
        private void entryFullName_Focused(object sender, FocusEventArgs e)
        {
            frameFullName.BorderColor = Color.FromHex("#00A8B6");
            if (string.IsNullOrWhiteSpace(entryFullName.Text))
            {
                requestCallBackIPNPageViewModel.IsImgFullNameVisible = false;
            }
            else
            {
                requestCallBackIPNPageViewModel.IsImgFullNameVisible = true;
            }


        }
        private void entryMobile_TextChanged(object sender, TextChangedEventArgs e)
        {
            Entry entry = sender as Entry;
            string mobileStr = entry.Text;
            // After the first character, a trailing character that is neither a digit nor a space
            // is removed. Setting Text raises TextChanged again, so the handler reruns on the
            // shortened text and that rerun calls CallBackButton. For example, "+61 4a" becomes
            // "+61 4".
            if ((mobileStr.Length > 1) && (char.IsDigit(mobileStr[mobileStr.Length - 1]) == false))
            {
                if (mobileStr[mobileStr.Length - 1].Equals(' ') == false)
                {
                    entry.Text = entry.Text.Remove(mobileStr.Length - 1);
                    return;
                }
            }

            // A lone first character must be '+' or a digit, or the field is cleared.
            if (mobileStr.Length == 1)
            {
                if (mobileStr[0].Equals('+') == false && char.IsDigit(mobileStr[0]) == false)
                {
                    entry.Text = "";
                    return;
                }
            }

            if (string.IsNullOrWhiteSpace(entry.Text))
            {
                requestCallBackIPNPageViewModel.IsImgMobileVisible = false;
            }
            else
            {
                // The text is non-blank here, which isValidMobileNumber needs before it calls
                // Substring(1).
                if (isValidMobileNumber(entry.Text))
                {
                    requestCallBackIPNPageViewModel.IsImgMobileVisible = true;
                    lblErrorMobile.Text = "";
                    frameMobile.BorderColor = Color.FromHex("#00A8B6");
                }
                else
                {
                    requestCallBackIPNPageViewModel.IsImgMobileVisible = false;
                }
            }
            requestCallBackIPNPageViewModel.CallBackButton();
        }
        private void entryMobile_Unfocused(object sender, FocusEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(entryMobile.Text))
            {
                lblErrorMobile.Text = "Please enter mobile number ";
                lblErrorMobile.IsVisible = true;
                frameMobile.BorderColor = Color.FromHex("#FF6600");
            }
            else
            {
                frameMobile.BorderColor = Color.FromHex("#F0F0F0");
                lblErrorMobile.Text = "";
            }
        }
        private void entryMobile_Focused(object sender, FocusEventArgs e)
        {
            focusMobileNumber();

        }
        void focusMobileNumber()
        {
            // Null, empty or short text (three characters or fewer) is replaced by "+61 ", so "+6"
            // becomes "+61 ". Longer text is kept, so an entered number survives refocusing.
            if (entryMobile.Text != "" && entryMobile.Text != null)
            {
                string code = entryMobile.Text;
                if (code.Length <= 3)
                {
                    entryMobile.Text = "+61 ";
                }
            }
            else
            {
                entryMobile.Text = "+61 ";
            }
            frameMobile.BorderColor = Color.FromHex("#00A8B6");

            
            if (!string.IsNullOrWhiteSpace(entryMobile.Text) && isValidMobileNumber(entryMobile.Text))
            {
                requestCallBackIPNPageViewModel.IsImgMobileVisible = true;
            }
            else
            {
                requestCallBackIPNPageViewModel.IsImgMobileVisible = false;
            }
            
        }

        bool isValidMobileNumber(string mobileStr)
        {
            // The first character is skipped so a leading '+' passes. Spaces are ignored in this
            // digit check but are counted in every length test below.
            if (mobileStr.Substring(1).Replace(" ", "").All(char.IsDigit) == false)
            {
                return false;
            }
            else
            {
                if (mobileStr.StartsWith("+61"))
                {

                    // Only totals of 15 to 17 characters with this prefix can pass; other lengths
                    // fall through to the final false. "+61 412 345 678" is 15 characters and
                    // passes through the "4" branch. "+61 0412 345 678" is 16 and passes through
                    // the "04" branch.
                    if (mobileStr.Length == 15 || mobileStr.Length == 16 || mobileStr.Length == 17)
                    {
                        if (mobileStr.Substring(4).StartsWith("04") && mobileStr.Length >= 16)
                        {
                            if (mobileStr.Length > 17)
                            {
                                entryMobile.Text = entryMobile.Text.Remove(entryMobile.Text.Length - 1);
                            }
                            return true;
                        }
                        else if (mobileStr.Substring(4).StartsWith("4") && (mobileStr.Length == 15 || mobileStr.Length == 16 || mobileStr.Length == 17))
                        {
                            // A 17-character "4" number still returns true, but the last character
                            // is removed from the entry's text.
                            if (mobileStr.Length > 16)
                            {
                                entryMobile.Text = entryMobile.Text.Remove(entryMobile.Text.Length - 1);
                            }
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }

                }
                else if (mobileStr.StartsWith("0") && mobileStr.Length >= 12)
                {
                    // "0412 345 678" is exactly 12 characters. A 13th character is cut from
                    // entryMobile.Text rather than from the argument, which raises TextChanged
                    // again. Because spaces count, "0412345678" (10 characters) returns false.
                    if (mobileStr.Length > 12)
                    {
                        entryMobile.Text = entryMobile.Text.Remove(entryMobile.Text.Length - 1);
                    }
                    return true;
                }

                else if (mobileStr.StartsWith("4") && mobileStr.Length >= 11)
                {
                    // "412 345 678" is 11 characters and passes. Longer input is shortened the
                    // same way.
                    if (mobileStr.Length > 11)
                    {
                        entryMobile.Text = entryMobile.Text.Remove(entryMobile.Text.Length - 1);
                    }
                    return true;
                }
                // Text that fits no prefix-and-length rule, or a "+61" number of the wrong length,
                // ends here.
                return false;
            }
        }
    }
}
