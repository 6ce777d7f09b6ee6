/*
 * Shows an error message in a popup, falling back to the generic "Unable to proceed" text with the
 * try-again hint visible when the message is null or empty. The three constructors share that
 * message logic; one also relabels the button, and another records whether closing should also
 * leave the current modal page. The click handler first dismisses the popup, then optionally pops
 * a modal page.
 */
using Rg.Plugins.Popup.Pages;

using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorAlertPopup : PopupPage
    {
        /// <summary>
        /// Set only by the bool constructor; it stays false otherwise, so clicking just closes the
        /// popup.
        /// </summary>
        bool popToLastScreen;
        public ErrorAlertPopup(string ErrorMessage)
        {
            InitializeComponent();
            if (string.IsNullOrEmpty(ErrorMessage))
            {
                ErrorMessageText.Text = "Unable to proceed";
                PleaseTryAgainTxt.IsVisible = true;
            }
            else
            {
                ErrorMessageText.Text = ErrorMessage;
                PleaseTryAgainTxt.IsVisible = false;
            }
        }

        public ErrorAlertPopup(string ErrorMessage, string buttonText)
        {
            InitializeComponent();
            if (string.IsNullOrEmpty(ErrorMessage))
            {
                ErrorMessageText.Text = "Unable to proceed";
                PleaseTryAgainTxt.IsVisible = true;
            }
            else
            {
                ErrorMessageText.Text = ErrorMessage;
                PleaseTryAgainTxt.IsVisible = false;
            }

            // The label is used as given, with no empty or null check.
            btnTryAgain.Text = buttonText;
        }
        public ErrorAlertPopup(string ErrorMessage, bool popToLastScreen)
        {
            InitializeComponent();
            if (string.IsNullOrEmpty(ErrorMessage))
            {
                ErrorMessageText.Text = "Unable to proceed";
                PleaseTryAgainTxt.IsVisible = true;
            }
            else
            {
                ErrorMessageText.Text = ErrorMessage;
                PleaseTryAgainTxt.IsVisible = false;
            }
            this.popToLastScreen= popToLastScreen;

        }

        async void OkayButton_Clicked(object sender, EventArgs e)
        {
            // The popup is closed with animation and awaited before any modal page is popped.
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
            if (popToLastScreen)
            {
                // Removes the topmost modal page from the main page's navigation.
                await Xamarin.Forms.Application.Current.MainPage.Navigation.PopModalAsync();
            }
             
        }
    }
}
