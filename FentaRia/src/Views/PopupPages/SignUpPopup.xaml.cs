/*
 * A sign-up prompt popup that the user can close by tapping the background, pressing back or
 * tapping cancel. Tapping sign-up closes the popup and opens RegistrationPageNew as a modal page,
 * unless DefaultPracticePage is already the top modal page.
 */
using FentaRia.Views.Default_Medical_Practice;
using FentaRia.Views.Login;
using Rg.Plugins.Popup.Pages;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignUpPopup : PopupPage
    {
        /// <summary>
        /// Set by the constructor and read only when sign-up is tapped, where it picks the third
        /// argument for RegistrationPageNew.
        /// </summary>
        public bool IsBookingUser { get; set; }

        public SignUpPopup(bool IsBookingUser)
        {
            InitializeComponent();
            this.IsBookingUser = IsBookingUser;
        }

        private async void TapBackground_SignUp(object sender, EventArgs e)
        {
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
        }

        protected override bool OnBackButtonPressed()
        {
            // Pops only when a popup is open. Returning true in every case consumes the back
            // press, so the page beneath does not also navigate back.
            if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
            {
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
            }

            return true;
        }

        private async void btnSignupClicked(object sender, EventArgs e)
        {
            // The pop is not awaited, so the modal push below starts while the popup may still be
            // closing.
            if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
            {
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
            }

            try
            {
                // An empty modal stack always leads to a push. Otherwise the push is skipped when
                // DefaultPracticePage is the top modal page.
                if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(DefaultPracticePage))
                {
                    // The two branches differ only in the third argument, which is true or false
                    // to match IsBookingUser.
                    if (IsBookingUser)
                    {
                        RegistrationPageNew signUpPage = new RegistrationPageNew(false, null, true, "", 0);
                        Navigation.PushModalAsync(signUpPage);
                    }
                    else
                    {
                        RegistrationPageNew signUpPage = new RegistrationPageNew(false, null, false, "", 0);
                        Navigation.PushModalAsync(signUpPage);
                    }
                }
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("Error PopUpExistingPatient - btnExistingPatientClicked " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        private async void btnCancelClicked(object sender, EventArgs e)
        {
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
        }
    }
}
