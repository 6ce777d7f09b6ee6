/*
 * A popup action sheet that shows a title, and a doctor name when one is given, and offers three
 * choices. Call now closes the popup and then opens the phone dialer. Call back closes the popup
 * and then pushes a modal RequestCallBackPage that carries the location data. Cancel only closes
 * the popup.
 */
using FentaRia.Models;
using FentaRia.Views.Home;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomDisplayActionSheetPopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        string title, phoneNumber;
        LocationData LocationData;
        public CustomDisplayActionSheetPopup(string title, string doctorName, string phoneNumber, LocationData locationData = null)
        {
            InitializeComponent();
            CloseWhenBackgroundIsClicked = true;
            this.title = title;
            this.phoneNumber = phoneNumber;
            // With a doctor name, the title gets a colon and the name shows on the second label.
            // For example, "Clinic" and "Dr A" show as "Clinic:" over "Dr A". Without a name, the
            // title stands alone and the second label is hidden.
            if (!String.IsNullOrEmpty(doctorName))
            {
                lblMedicalCenterAndDr.Text = title + ":";
                lblMedicalCenterAndDr1.IsVisible = true;
                lblMedicalCenterAndDr1.Text = doctorName;
            }
            else
            {
                lblMedicalCenterAndDr.Text = title;
                lblMedicalCenterAndDr1.IsVisible = false;
            }
            // This may be null when the caller passes no location, and it is handed on as is.
            LocationData = locationData;
        }

        private async void BtnCallNow_Clicked(object sender, EventArgs e)
        {
            // A null or empty number does nothing, so the popup stays open.
            if (!String.IsNullOrEmpty(phoneNumber))
            {
                await Call(phoneNumber);
            }
        }

        private async Task Call(string phoneNumber)
        {
            try
            {
                // The popup is closed before the dialer opens. Errors from either step are logged
                // and not rethrown.
                await PopupNavigation.Instance.PopAsync(true);
                PhoneDialer.Open(phoneNumber);
            }
            catch (ArgumentNullException ex)
            {
                UtilityClasses.Logger.TraceLog("CustomDisplayActionSheet-Call Now click " + ex.Message);
            }
            catch (FeatureNotSupportedException ex)
            {
                UtilityClasses.Logger.TraceLog("CustomDisplayActionSheet-Call Now click " + ex.Message);
            }
            catch (Exception e)
            {
                UtilityClasses.Logger.TraceLog("CustomDisplayActionSheet-Call Now click " + e.Message);
            }
        }

        private async void BtnCallBack_Clicked(object sender, EventArgs e)
        {
            try
            {
                await PopupNavigation.Instance.PopAsync(true);
                // The modal goes on the app's main page, since the popup has already been removed.
                await Application.Current.MainPage.Navigation.PushModalAsync(new RequestCallBackPage(LocationData));
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("CustomDisplayActionSheet-CallBack click " + ex.Message);
            }
        }

        private async void BtnCancel_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync(true);
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                base.OnBackButtonPressed();
            }
            catch (Exception e)
            {
                UtilityClasses.Logger.TraceLog("Error HomePage-OnBackButtonPressed " + e.Message);
            }
            // The base result is discarded. Returning true reports the back press as handled.
            return true;
        }
    }
}
