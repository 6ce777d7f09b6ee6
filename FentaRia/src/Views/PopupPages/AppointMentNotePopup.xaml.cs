/*
 * Shows an appointment note as a popup that keeps the title and phone number it was built with.
 * Tapping the call button swaps the note for an action sheet popup built from those two values.
 */
using FentaRia.UtilityClasses;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Enums;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppointMentNotePopup : PopupPage
    {
        #region Private Fields
        /// <summary>
        /// Title from the constructor, passed as the action sheet's first argument.
        /// </summary>
        private string medicalLocation;
        private string phoneNumber;

        #endregion

        #region Constructors

        public AppointMentNotePopup(string title, string phoneNumber)
        {
            InitializeComponent();

            medicalLocation = title;
            this.phoneNumber = phoneNumber;
        }
        #endregion

        #region Methods
        private async void imgBtnCallPractice_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Starts removing this note before the action sheet is pushed, so the sheet takes
                // its place.
                PopupNavigation.Instance.PopAsync();
                await PopupNavigation.Instance.PushAsync(new CustomDisplayActionSheetPopup(medicalLocation, string.Empty, phoneNumber), true);
            }
            catch (Exception ex)
            {
                // Exceptions cannot reach any caller of an async void handler, so failures are
                // only logged.
                Logger.TraceLog($"AppointmentDetailsPage-BtnCall_Clicked{ex.Message}");
            }
        }

        /// <summary>
        /// Closes the note itself; returns false so the popup library does not close it again.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            PopupNavigation.Instance.PopAsync();
            return false;
        }

        #endregion
    }
}
