/*
 * Runs a popup that asks for a date of prescription between the current time and two months ahead.
 * Picker focus, unfocus and selection events add to dateOfBirthCount and restyle the frame, label
 * and tick image. The tick image imgDOP1 also serves as the flag the proceed button checks before
 * closing the popup, so the picker must be opened and left at least once.
 */
using FentaRia.CustomControl;
using FentaRia.Models;
using LiteDB;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrescriptionPickPopup : PopupPage
    {
        /// <summary>
        /// Counts picker unfocus and date-selected events; starts at zero and is never reset.
        /// </summary>
        int dateOfBirthCount;

        public PrescriptionPickPopup()
        {
            InitializeComponent();
            // Both bounds come from the current time at construction, so earlier dates cannot be
            // picked.
            entryDOP.MinimumDate = DateTime.Now;
            entryDOP.MaximumDate = DateTime.Now.AddMonths(2);
          
        }

        private async void ProceedButton_Clicked(object sender, EventArgs e)
        {

            // The tick is shown only by unFocusDOB or by a refocus with a count above one, so it
            // marks a picked date.
            if (imgDOP1.IsVisible)
             {
                await Navigation.PopPopupAsync();
            }
            else
            {
                showDOBError();
            }

        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            entryDOP.Focus();
        }

        private void entryDOP_Unfocused(object sender, FocusEventArgs e)
        {
            dateOfBirthCount += 1;

            // Shows the picked date as day, month and four-digit year separated by slashes.
            lblDOP2.Text = entryDOP.Date.ToString("dd/MM/yyyy");
            lblDOP2.TextColor = Color.FromHex("#030D4F");
            lblDOP.IsVisible = false;
            if (dateOfBirthCount >= 1)
            {
                lblDOP.IsVisible = false;
                unFocusDOB();
            }
            else
            {
                imgDOP1.IsVisible = false;
                showDOBError();
            }
        }

        private void entryDOP_Focused(object sender, FocusEventArgs e)
        {
            focusDOB();


            // focusDOB has just hidden the tick; it comes back only once two or more events have
            // been counted.
            if (dateOfBirthCount > 1)
            {
                imgDOP1.IsVisible = true;
                entryDOP.TextColor = Color.FromHex("#4D4D4D");
            }
            else
            {
                imgDOP1.IsVisible = false;
                entryDOP.TextColor = Color.FromHex("#030D4F");
            }
        }

        private void entryDOP_DateSelected(object sender, DateChangedEventArgs e)
        {

            dateOfBirthCount += 1;
        }

        /// <summary>
        /// Shows the message and error colour on label and frame, leaving imgDOP1 as it is.
        /// </summary>
        void showDOBError()
        {
            entryDOP.TextColor = Color.FromHex("#4D4D4D");

            lblErrorDOP.Text = "Please select the Date of Prescription ";
            lblErrorDOP.IsVisible = true;
            lblDOP.IsVisible = true;
            lblDOP.TextColor = Color.FromHex("#FF6600");
            frameDOP.BackgroundColor = Color.FromHex("#FF6600");
        }

        void focusDOB()
        {
            lblDOP.IsVisible = true;
            frameDOP.BackgroundColor = Color.FromHex("#00A8B6");
            lblErrorDOP.Text = "";
            imgDOP1.IsVisible = false;
            lblDOP.TextColor = Color.FromHex("#00A8B6");

        }

        void unFocusDOB()
        {

            imgDOP1.IsVisible = true;
            lblDOP.IsVisible = false;
            entryDOP.TextColor = Color.FromHex("#030D4F");
            frameDOP.BackgroundColor = Color.FromHex("#F0F0F0");

        }
    }

}
