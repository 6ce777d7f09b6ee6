/*
 * Shows a popup with three choices: phone a fixed number, ask for a callback, or cancel. Calling
 * first dismisses the popup and then opens the device dialer, logging any failure instead of
 * throwing. Asking for a callback tells the injected closer first, then clears every popup and
 * shows the callback request page as a modal.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FentaRia.UtilityClasses;
using FentaRia.Views.Home;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CallIpnPopup : PopupPage
    {
        private ICloseActionPopup closeActionPopup;
        string phoneNumber = "(02) 5550 1234";

        public CallIpnPopup(ICloseActionPopup closeActionPopup)
        {
            InitializeComponent();
            // Tapping outside dismisses the popup without notifying closeActionPopup.
            CloseWhenBackgroundIsClicked = true;

            this.closeActionPopup = closeActionPopup;
        }

        private async void BtnCallNow_Clicked(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(phoneNumber))
            {
                await Call(phoneNumber);
            }
        }

        private async Task Call(string phoneNumber)
        {
            try
            {
                // If this pop throws, the dialer is never opened and the error is only logged.
                await PopupNavigation.Instance.PopAsync();
                PhoneDialer.Open(phoneNumber);
            }
            catch (ArgumentNullException ex)
            {
                Logger.TraceLog("CallIpnPopup-Call Now click " + ex.Message);
            }
            catch (FeatureNotSupportedException fex)
            {
                // Raised by PhoneDialer when the device cannot place calls.
                Logger.TraceLog("CallIpnPopup-Call Now click " + fex.Message);
            }
            catch (Exception ex)
            {
                Logger.TraceLog("CallIpnPopup-Call Now click " + ex.Message);
            }
        }

        private async void BtnCallBack_Clicked(object sender, EventArgs e)
        {
            // The closer is notified before the popup stack is emptied.
            closeActionPopup.CloseActionPopup();
            await PopupNavigation.Instance.PopAllAsync();
            await Application.Current.MainPage.Navigation.PushModalAsync(new RequestCallBackIPNPage());
        }

        private async void BtnCancel_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync();
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                base.OnBackButtonPressed();
            }
            catch (Exception ex)
            {
                Logger.TraceLog($"Error HomePage-OnBackButtonPressed " + ex.Message);
            }
            // Returning true marks the back press as handled, so the platform never runs its
            // default back action, even if the base call throws.
            return true;
        }
    }
}
