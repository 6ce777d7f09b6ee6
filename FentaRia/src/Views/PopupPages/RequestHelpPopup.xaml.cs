/*
 * Shows a popup bound to its own drawer view model, closes it through the popup navigation service
 * when the okay button is tapped, and passes background taps and back presses to the base popup
 * behavior, logging any exception and returning true in its place.
 */
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.Home;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RequestHelpPopup : PopupPage
    {
        DrawerPageViewModel drawerPageViewModel;
        public RequestHelpPopup()
        {
            InitializeComponent();
            // Each popup gets a new view model, so the page's bindings never share state with
            // other instances.
            drawerPageViewModel = new DrawerPageViewModel();
            BindingContext = drawerPageViewModel;
        }
        protected override bool OnBackgroundClicked()
        {
            try
            {

                return base.OnBackgroundClicked();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("CovidVaccinePopup: OnBackgroundClicked" + ex.Message);
                return true;
            }
        }
        async void OkayButton_Clicked(object sender, System.EventArgs e)
        {
            // PopAsync removes whichever popup is topmost, so if another popup was pushed above
            // this one, that one closes instead.
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {

                return base.OnBackButtonPressed();
            }
            catch (Exception ex)
            {
                // On failure the back press is reported as handled (true) rather than rethrowing.
                Logger.TraceLog("CovidVaccinePopup: OnBackButtonPressed" + ex.Message);
                return true;
            }
        }
    }
}
