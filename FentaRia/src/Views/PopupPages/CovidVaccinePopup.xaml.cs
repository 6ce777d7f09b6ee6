/*
 * Shows an appointment type's criteria web page in a WebView inside a popup and swaps a loading
 * overlay with the WebView while pages load. The constructor stores the medical center details
 * page and the appointment type. Every way of dismissing the popup (tapping the background, the
 * close, cancel or book buttons, or the back button) ends by passing the same stored appointment
 * type to AppointmentTypeSelected on that page. In the handlers that use PopAsync, the popup is
 * removed before that call runs.
 */
using FentaRia.Models;
using FentaRia.UtilityClasses;
using FentaRia.Views.Home;
using Rg.Plugins.Popup.Pages;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CovidVaccinePopup :PopupPage
    {
        /// <summary>
        /// Page that receives the stored appointment type whenever the popup is dismissed; if it is
        /// null, each handler's call throws and its catch block logs the message.
        /// </summary>
        private MedicalCenterDetails medicalCenterDetails;
        /// <summary>
        /// Passed back unchanged on every dismissal path; a null value still reaches
        /// AppointmentTypeSelected.
        /// </summary>
        private AppointmentTypeModel appointmentType;

        public CovidVaccinePopup(MedicalCenterDetails medicalCenterDetails,AppointmentTypeModel appointmentType)
        {
            InitializeComponent();
            // With a null type or an empty URL, no source is set and the WebView has nothing to
            // load.
            if (appointmentType != null)
            {
                if (!string.IsNullOrEmpty(appointmentType.criteriaWebPageUrl))
                {
                    // On iOS the URL is assigned to the control's Url property as well as to
                    // Source; other platforms get Source only.
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        webViewCovidVaccine.Url = appointmentType.criteriaWebPageUrl;
                    }
                    webViewCovidVaccine.Source = appointmentType.criteriaWebPageUrl;
                }
            }
            this.medicalCenterDetails = medicalCenterDetails;
            this.appointmentType = appointmentType;
        }

        /// <summary>
        /// event to check background page click.
        /// </summary>

        protected override bool OnBackgroundClicked()
        {
            // The pop and the callback run asynchronously on the main thread, so this method
            // returns before either finishes.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    // Popping first takes this popup off the stack before the details page
                    // continues with the selected type.
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
                    await medicalCenterDetails.AppointmentTypeSelected(appointmentType);
                }
                catch (Exception ex)
                {
                    Logger.TraceLog("CovidVaccinePopup: OnBackgroundClicked" + ex.Message);
                }
            });
            // Returning false keeps the popup library from closing the page itself, because the
            // queued work already pops it.
            return false;
        }

        /// <summary>
        /// event to check close button clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void BtnClose_Clicked(object sender, EventArgs e)
        {
            try
            {
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
                await medicalCenterDetails.AppointmentTypeSelected(appointmentType);
            }
            catch (Exception ex)
            {
                Logger.TraceLog("CovidVaccinePopup: BtnClose_Clicked" + ex.Message);
            }
        }

        /// <summary>
        /// Override the Android back button functionality.
        /// </summary>
        /// <returns></returns>

        protected override bool OnBackButtonPressed()
        {
            try
            {
                // The returned task is not awaited, so base back handling runs while
                // AppointmentTypeSelected may still be in progress.
                medicalCenterDetails.AppointmentTypeSelected(appointmentType);
                return base.OnBackButtonPressed();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("CovidVaccinePopup: OnBackButtonPressed" + ex.Message);
                // Returning true marks the back press as handled, so the popup stays open when the
                // notification throws.
                return true;
            }
        }

        /// <summary>
        /// Webview naivgation event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webViewCovidVaccine_Navigated(object sender, WebNavigatedEventArgs e)
        {
            try
            {
                // Once a page finishes loading, the overlay is hidden and the WebView is shown;
                // Navigating below does the reverse, so the two always alternate.
                loadingOverlayLayout.IsVisible = false;
                webViewCovidVaccine.IsVisible = true;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("CovidVaccinePopup: webViewCovidVaccine_Navigated" + ex.Message);
            }
        }

        /// <summary>
        /// Webview naviagting event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webViewCovidVaccine_Navigating(object sender, WebNavigatingEventArgs e)
        {
            try
            {
                // Each new navigation, including link taps inside the page, hides the WebView
                // behind the loading overlay until Navigated fires.
                loadingOverlayLayout.IsVisible = true;
                webViewCovidVaccine.IsVisible = false;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("CovidVaccinePopup: webViewCovidVaccine_Navigating" + ex.Message);
            }
        }

        /// <summary>
        /// webview Pressed event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webViewCovidVaccine_Pressed(object sender, EventArgs e)
        {
            try
            {
                // Pressed applies the same loading state as Navigating, and Released restores the
                // loaded state.
                loadingOverlayLayout.IsVisible = true;
                webViewCovidVaccine.IsVisible = false;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("CovidVaccinePopup: webViewCovidVaccine_Navigating" + ex.Message);
            }
        }

        /// <summary>
        /// webview Relesed event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webViewCovidVaccine_Released(object sender, EventArgs e)
        {
            try
            {
                var stack = Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack;
                var pages = stack.ToList();

                // Released hides the overlay even if no navigation followed the press.
                loadingOverlayLayout.IsVisible = false;
                webViewCovidVaccine.IsVisible = true;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("CovidVaccinePopup: webViewCovidVaccine_Navigated" + ex.Message);
            }
        }

        /// <summary>
        /// Cancel button clicked event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void CustomButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Cancel follows the same pop-then-notify sequence as the close button, so the
                // details page gets the same type either way.
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
                await medicalCenterDetails.AppointmentTypeSelected(appointmentType);
            }
            catch (Exception ex)
            {
                Logger.TraceLog("CovidVaccinePopup: CustomButton_Clicked" + ex.Message);
            }
        }

        /// <summary>
        /// Book appointment button clicked event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnBookAppointment_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Booking also just pops and hands the same type back; this page does nothing else
                // to book.
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
                await medicalCenterDetails.AppointmentTypeSelected(appointmentType);
            }
            catch (Exception ex)
            {
                Logger.TraceLog("CovidVaccinePopup: btnBookAppointment_Clicked" + ex.Message);
            }
        }
    }
}
