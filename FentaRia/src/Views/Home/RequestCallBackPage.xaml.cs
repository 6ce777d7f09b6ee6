/*
 * Runs a Xamarin.Forms page where the user enters a full name and a mobile number and browses a
 * list of time slots, all backed by a DoctorDetailsViewModel built from the given LocationData.
 * The constructor sets up the slot template, creates the view model, makes it the binding context
 * and forwards the list's Scrolled event to it. Tab taps scroll the slot list to a fixed item
 * index. The entry handlers keep the view model's tick-image flags, the error labels and the frame
 * border colours in step with the input, and each text change ends by calling the view model's
 * CallBackButton. Mobile input is filtered one character at a time and then checked by
 * isValidMobileNumber, which may also shorten the entry's text.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using FentaRia.Models;
using FentaRia.ViewModels.DoctorDetails;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RequestCallBackPage : ContentPage
    {
        LocationData medicalCenterPracticeDetails;
        private double previousScrollPosition;
        DoctorDetailsViewModel doctorDetailsViewModel;

        public RequestCallBackPage(LocationData medicalCenterPracticeDetails)
        {
            InitializeComponent();
            // Each slot item is rendered through TimeSlotTemplate's LoadDataTemplate method.
            timeSlots.ItemTemplate = new DataTemplate(new TimeSlotTemplate().LoadDataTemplate);
            ApplyBindings();
            this.medicalCenterPracticeDetails = medicalCenterPracticeDetails;
            // The Scrolled subscription below uses a method of this instance, so it has to come
            // after the view model is created.
            doctorDetailsViewModel = new DoctorDetailsViewModel(medicalCenterPracticeDetails, "RequestCallBack");
            doctorDetailsViewModel.imgFilterImageSource = "filter.png";
            BindingContext = doctorDetailsViewModel;
            this.timeSlots.Scrolled += doctorDetailsViewModel.TimeSlots_Scrolled;
        }

        private void TodayTab_Tapped(object sender, EventArgs e)
        {
            // Centres item 0. The other two tab handlers use items 1 and 2.
            timeSlots.ScrollTo(0, position: ScrollToPosition.Center, animate: true);
        }

        private void TomorrowTab_Tapped(object sender, EventArgs e)
        {
            timeSlots.ScrollTo(1, position: ScrollToPosition.Center, animate: true);
        }

        private void NextDayTab_Tapped(object sender, EventArgs e)
        {
            timeSlots.ScrollTo(2, position: ScrollToPosition.Center, animate: true);
        }

        /// <summary>
        /// An empty or blank name hides the tick. Any other text clears the error and turns the
        /// border teal. An error is only raised later, on unfocus. CallBackButton runs after every
        /// change, whichever branch was taken.
        /// </summary>
        private void entryFullName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                doctorDetailsViewModel.IsImgFullNameVisible = false;
            }
            else
            {
                doctorDetailsViewModel.IsImgFullNameVisible = true;
                lblErrorFullName.Text = "";
                frameFullName.BorderColor = Color.FromHex("#00A8B6");
            }
            doctorDetailsViewModel.CallBackButton();
        }

        private void entryFullName_Unfocused(object sender, FocusEventArgs e)
        {
            // An empty name shows the error and an orange border. Otherwise the border goes back
            // to light grey and only the label text is cleared; its IsVisible flag is left as it
            // was.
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
                doctorDetailsViewModel.IsImgFullNameVisible = false;
            }
            else
            {
                doctorDetailsViewModel.IsImgFullNameVisible = true;
            }
        }

        /// <summary>
        /// Only the newest (last) character is checked. For example, "+61 4a" becomes "+61 4".
        /// Letters in the middle of pasted text get past this filter but still fail validation.
        /// Writing to Text here raises TextChanged again with the shortened value.
        /// </summary>
        private void entryMobile_TextChanged(object sender, TextChangedEventArgs e)
        {
            Entry mobileNumber = sender as Entry;
            string mobileStr = mobileNumber.Text;
            if (mobileStr.Length > 1)
            {
                if (char.IsDigit(mobileStr[mobileStr.Length - 1]))
                {

                }
                else if (mobileStr[mobileStr.Length - 1].Equals(' '))
                {

                }
                else
                {
                    mobileNumber.Text = mobileNumber.Text.Remove(mobileStr.Length - 1);
                }
            }
            else if (mobileStr.Length == 1)
            {
                // A lone first character is kept only if it is '+' or a digit, so the number can
                // start in international form.
                if (mobileStr[0].Equals('+') || char.IsDigit(mobileStr[0]))
                {

                }
                else
                {
                    mobileNumber.Text = "";
                }
            }

            if (string.IsNullOrWhiteSpace(mobileNumber.Text))
            {
                doctorDetailsViewModel.IsImgMobileVisible = false;
            }
            else if (isValidMobileNumber(mobileNumber.Text))
            {
                doctorDetailsViewModel.IsImgMobileVisible = true;
                lblErrorMobile.Text = "";
                frameMobile.BorderColor = Color.FromHex("#00A8B6");
            }
            else
            {
                doctorDetailsViewModel.IsImgMobileVisible = false;
            }
            doctorDetailsViewModel.CallBackButton();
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

        private void focusMobileNumber()
        {
            // Fills in "+61 " when the field is empty. It also replaces any text of three
            // characters or fewer, so "04" becomes "+61 ".
            if (entryMobile.Text != "" && entryMobile.Text != null)
            {
                if (entryMobile.Text.Length <= 3)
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
                doctorDetailsViewModel.IsImgMobileVisible = true;
            }
            else
            {
                doctorDetailsViewModel.IsImgMobileVisible = false;
            }
        }

        /// <summary>
        /// Substring(1) skips the first character, so a leading '+' is allowed. Everything after
        /// it, once spaces are removed, must be digits. Besides returning a result, this method can
        /// remove the last character of entryMobile.Text directly.
        /// </summary>
        private bool isValidMobileNumber(string mobileStr)
        {
            if (!mobileStr.Substring(1).Replace(" ", "").All(char.IsDigit))
            {
                return false;
            }
            if ((mobileStr.StartsWith("+61")))
            {
                // Lengths count spaces. "+61 412 345 678" is 15 characters and "+61 0412 345 678"
                // is 16.
                if (mobileStr.Length == 15 || mobileStr.Length == 16 || mobileStr.Length == 17)
                {
                    // A 15-character number with "04" after the prefix fails this test. It then
                    // fails the "4" test too, because it starts with '0', so it returns false.
                    if (((mobileStr.Substring(4)).StartsWith("04")) && mobileStr.Length >= 16)
                    {
                        if (mobileStr.Length > 17)
                        {
                            entryMobile.Text = entryMobile.Text.Remove(entryMobile.Text.Length - 1);
                        }
                        return true;
                    }
                    else if (((mobileStr.Substring(4)).StartsWith("4")) && (mobileStr.Length == 15 || mobileStr.Length == 16 || mobileStr.Length == 17))
                    {
                        // For a 17-character number such as "+61 412 345 6789", the entry loses
                        // its last character, but the method still returns true.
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
                else
                {
                    return false;
                }

            }
            else if ((mobileStr.StartsWith("0")) && mobileStr.Length >= 12)
            {
                if (mobileStr.Length > 12)
                {
                    entryMobile.Text = entryMobile.Text.Remove(entryMobile.Text.Length - 1);
                }
                return true;
            }
            else if ((mobileStr.StartsWith("4")) && mobileStr.Length >= 11)
            {
                if (mobileStr.Length > 11)
                {
                    entryMobile.Text = entryMobile.Text.Remove(entryMobile.Text.Length - 1);
                }
                return true;
            }
            else
            {
                // Any other start, such as "+44" or a '+' not followed by 61, is rejected.
                return false;
            }
        }
    }
}
