/*
 * Drives a three-field request form. Each entry's focus, unfocus and text-changed handlers
 * recolour its frame and label and show or clear an error message. The text-changed handlers also
 * set the visibility of one image per field (imgFirstName, imgLastName1, imgMobileNumber1), and
 * the rest of the page reads that visibility as the field's filled-in flag. Intialize reads the
 * three flags to draw the button at full or dimmed colour. The click handler opens an
 * UergentPrescriptionPopup through Rg.Plugins.Popup only when all three flags are set.
 * entryLastName also filters keystrokes to digits and spaces, with a plus sign allowed only as the
 * first character.
 */
using FentaRia.Views.PopupPages;
using Rg.Plugins.Popup.Services;
using System;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.RequestRepeatPrescriptions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RequestScriptPage : ContentPage
    {
        public RequestScriptPage()
        {
            InitializeComponent();
        }

        private async void btnCreateAccount_Clicked(object sender, EventArgs e)
        {
            // The click does nothing unless all three image flags are visible, so an empty or
            // whitespace-only field leaves the page as it is.
            if (imgFirstName.IsVisible && imgLastName1.IsVisible && imgMobileNumber1.IsVisible)
            {
                if (!imgFirstName.IsVisible)
                {
                    showFirstNameError();
                }
                else if (!imgLastName1.IsVisible)
                {
                    showLastNameError();
                }
                else if (!imgMobileNumber1.IsVisible)
                {
                    showDoseseError();
                }
                else if (imgMobileNumber1.IsVisible && imgFirstName.IsVisible && imgLastName1.IsVisible)
                {
                    // If the first push throws, the catch tries once more with a new popup; an
                    // exception from that second attempt is not caught in this handler.
                    try
                    {
                        await PopupNavigation.PushAsync(new UergentPrescriptionPopup());
                    }
                    catch (Exception ex)
                    {
                        await PopupNavigation.PushAsync(new UergentPrescriptionPopup());
                    }
                }
            }
            
        }

        private void entryFirstName_Focused(object sender, FocusEventArgs e)
        {
            focusFirstName();
        }

        /// <summary>
        /// Clears the error text but leaves lblErrorFirstName.IsVisible as it was, so the error
        /// label stays visible with empty text.
        /// </summary>
        void focusFirstName()
        {
            lblFirstName.IsVisible = true;
            frameFirstName.BackgroundColor = Color.FromHex("#00A8B6");
            lblFirstName.TextColor = Color.FromHex("#00A8B6");
            lblErrorFirstName.Text = "";
            entryFirstName.TextColor = Color.Black;
        }

        private void entryFirstName_Unfocused(object sender, FocusEventArgs e)
        {
            // A whitespace-only value counts as empty and shows the error instead of tidying the
            // text.
            if (string.IsNullOrWhiteSpace(entryFirstName.Text))
            {
                showFirstNameError();
            }
            else
            {
                // Collapses each whitespace run to one space without trimming, e.g. "  Panadol
                // 500 " becomes " Panadol 500 ". Writing Text raises TextChanged again, which
                // re-runs the flag update and Intialize.
                entryFirstName.Text = Regex.Replace(entryFirstName.Text, @"\s+", " ");
                unFocusFirstName();
            }
        }
        void showFirstNameError()
        {
            lblErrorFirstName.Text = "Please enter the Medication Name";
            lblErrorFirstName.IsVisible = true;
            lblFirstName.IsVisible = true;
            lblFirstName.TextColor = Color.FromHex("#FF6600");
            frameFirstName.BackgroundColor = Color.FromHex("#FF6600");
        }
        void unFocusFirstName()
        {
            lblFirstName.IsVisible = false;
            frameFirstName.BackgroundColor = Color.FromHex("#F0F0F0");
            lblErrorFirstName.Text = "";
        }

        /// <summary>
        /// Has no state of its own; it recomputes the button look from the three image flags on
        /// every text change. The dimmed colour is the enabled colour with an alpha byte in front.
        /// </summary>
        public void Intialize()
        {
            if (imgMobileNumber1.IsVisible && imgFirstName.IsVisible && imgLastName1.IsVisible)
            {
                btnCreateAccount.BackgroundColor = Color.FromHex("#5705DB");
                btnCreateAccount.TextColor = Color.White;

            }
            else
            {
                btnCreateAccount.BackgroundColor = Color.FromHex("#1A5705DB");
                btnCreateAccount.TextColor = Color.White;
            }
        }

        /// <summary>
        /// Runs on every keystroke. A non-blank value sets the flag and calls unFocusFirstName, so
        /// the floating label hides even while the entry still has focus.
        /// </summary>
        private void entryFirstName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                imgFirstName.IsVisible = false;
                showFirstNameError();
            }
            else
            {
                imgFirstName.IsVisible = true;
                unFocusFirstName();
            }
            Intialize();
        }

        private void entryLastName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                imgLastName1.IsVisible = false;
                showLastNameError();
            }
            else
            {
                imgLastName1.IsVisible = true;
                unFocusLastName();
            }
            // val is the text after the change. It is read from the sender instead of
            // e.NewTextValue, but both give the same value here.
            var entry = sender as Entry;
            var val = entry.Text;
            // Drops a trailing non-digit once the text is longer than one character, e.g. "12a"
            // becomes "12", while "12 " is kept because the first check lets a space through.
            if (val.Length > 1 && !char.IsDigit(val[val.Length - 1]))
            {
                if (!val[val.Length - 1].Equals(' '))
                {
                    if (!val[val.Length - 1].Equals(@" "))
                    {
                        // Setting Text re-enters this handler with the shorter value, and that
                        // pass runs Intialize, so the return skips it only for this stale pass.
                        entry.Text = entry.Text.Remove(val.Length - 1);
                        return;
                    }
                }
            }

            // A lone first character must be '+' or a digit, or the text is cleared. Because the
            // trailing check drops any later '+', "++" becomes "+".
            if (val.Length == 1)
            {
                if (!val[0].Equals('+'))
                {
                    if (!char.IsDigit(val[0]))
                    {
                        entry.Text = "";
                        return;
                    }
                }
            }

            Intialize();
        }

        private void entryLastName_Unfocused(object sender, FocusEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(entryLastName.Text))
            {
                showLastNameError();
            }
            else
            {
                // Same whitespace collapsing as the first-name field; the rewritten text goes back
                // through the filter in entryLastName_TextChanged.
                entryLastName.Text = Regex.Replace(entryLastName.Text, @"\s+", " ");
                unFocusLastName();
            }
        }

        private void entryLastName_Focused(object sender, FocusEventArgs e)
        {
            focusLastName();
        }
        void showLastNameError()
        {
            lblErrorLastName.Text = "Please enter the Quantity ";
            lblErrorLastName.IsVisible = true;
            lblLastName.IsVisible = true;
            lblLastName.TextColor = Color.FromHex("#FF6600");
            frameLastName.BackgroundColor = Color.FromHex("#FF6600");
        }
        void focusLastName()
        {
            lblLastName.IsVisible = true;
            frameLastName.BackgroundColor = Color.FromHex("#00A8B6");
            lblLastName.TextColor = Color.FromHex("#00A8B6");
            lblErrorLastName.Text = "";
        }
        void unFocusLastName()
        {
            lblLastName.IsVisible = false;
            frameLastName.BackgroundColor = Color.FromHex("#F0F0F0");
            lblErrorLastName.Text = "";
        }

        private void entryMobileNumber_Focused(object sender, FocusEventArgs e)
        {
            focusDosese();
        }

        /// <summary>
        /// Unlike the other two fields, the dosage text is not collapsed on unfocus, so its spacing
        /// stays as typed.
        /// </summary>
        private void entryMobileNumber_Unfocused(object sender, FocusEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(entryMobileNumber.Text))
            {
                showDoseseError();
            }
            else
            {
                unFocusDosese();
            }
        }
        void showDoseseError()
        {
            lblErrorMobileNumber.Text = "Please enter the Dosage ";
            lblErrorMobileNumber.IsVisible = true;
            lblMobileNumber.IsVisible = true;
            lblMobileNumber.TextColor = Color.FromHex("#FF6600");
            frameMobileNumber.BackgroundColor = Color.FromHex("#FF6600");
        }
        void focusDosese()
        {
            lblMobileNumber.IsVisible = true;
            frameMobileNumber.BackgroundColor = Color.FromHex("#00A8B6");
            lblMobileNumber.TextColor = Color.FromHex("#00A8B6");
            lblErrorMobileNumber.Text = "";
            entryMobileNumber.TextColor = Color.Black;
        }
        void unFocusDosese()
        {
            lblMobileNumber.IsVisible = false;
            frameMobileNumber.BackgroundColor = Color.FromHex("#F0F0F0");
            lblErrorMobileNumber.Text = "";
        }

        /// <summary>
        /// This field has no character filter; any non-blank text sets its flag.
        /// </summary>
        private void entryMobileNumber_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                imgMobileNumber1.IsVisible = false;
                showDoseseError();
            }
            else
            {
                imgMobileNumber1.IsVisible = true;
                unFocusDosese();
            }
            Intialize();
        }
    }
}
