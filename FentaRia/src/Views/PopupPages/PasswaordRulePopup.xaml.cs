/*
 * Shows a popup that marks four password rules with a check mark or an exclamation image: length,
 * uppercase, lowercase and digit. The marks are set once, in the constructor, from the password
 * passed in, and the okay button closes the popup.
 */
using FentaRia.CustomControl;
using Rg.Plugins.Popup.Extensions;
using System;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PasswaordRulePopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        string text;
        public PasswaordRulePopup()
        {
            InitializeComponent();
        }
        public PasswaordRulePopup(string password)
        {
            InitializeComponent();
            // Null or empty input marks all four rules as unmet and returns before the length
            // check or the scan.
            if (string.IsNullOrEmpty(password)) {
                img1.Source = "exclamation";
                img2.Source = "exclamation";
                img3.Source = "exclamation";
                img4.Source = "exclamation";
                return;
            }
            bool hasLength = password.Length >= GenericControls.Behaviors.PasswordValidationBehavior.MinimumLength;
            bool hasUpperCase = false;
            bool hasLowerCase = false;
            bool hasAlphabet = false;
            // Check if the password meets each character requirement
            foreach (char c in password)
            {
                // Each character sets at most one flag because the branches exclude each other;
                // for example "aB1" sets upper, lower and hasAlphabet, so img2 through img4 show
                // check marks.
                if (char.IsUpper(c))
                    hasUpperCase = true;
                else if (char.IsLower(c))
                    hasLowerCase = true;
                else if (char.IsDigit(c))
                    hasAlphabet = true;
            }
            if (hasLength)
            {
                img1.Source = "checkMark";
            }
            else {
                img1.Source = "exclamation";
            }
            if (hasUpperCase)
            {
                img2.Source = "checkMark";
            }
            else {
                img2.Source = "exclamation";
            }
            if (hasLowerCase)
            {
                img3.Source = "checkMark";
            }
            else {
                img3.Source = "exclamation";
            }
            // img4 follows hasAlphabet, which only a digit sets.
            if (hasAlphabet)
            {
                img4.Source = "checkMark";
            }
            else {
                img4.Source = "exclamation";
            }
        }

        private async void btnOkay_Clicked(object sender, EventArgs e)
        {
            // Closes whichever popup is topmost on the main page's navigation stack.
            await Rg.Plugins.Popup.Extensions.NavigationExtension.PopPopupAsync(Application.Current.MainPage.Navigation);
        }
    }
}
