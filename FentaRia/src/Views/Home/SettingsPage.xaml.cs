/*
 * Settings screen that binds the controls to a new view model, loads location data when built, and
 * sends the notification and email switch changes to one shared update call. Each switch is gated
 * by its own counter on the view model. The back button always goes to the home page.
 */
using FentaRia.CustomControl;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : ContentPage
    {
        private SettingsViewModel settingsViewModel;

        public SettingsPage()
        {
            InitializeComponent();

            StatusBar.SetStatusBarStyle(this, StatusBarStyle.DarkText);

            settingsViewModel = new SettingsViewModel();
            // BindingContext is set before GetLocationData, so the loaded data lands on the
            // instance the controls bind to.
            BindingContext = settingsViewModel;
            settingsViewModel.GetLocationData();
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                App.NavigateToHomePage();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("SettingPage back press " + ex.Message);
            }
            // Returning true, even after a logged failure, stops the default back navigation from
            // also running.
            return true;
        }

        private void switchNotification_Toggled(object sender, ToggledEventArgs e)
        {
            try
            {
                // A counter of 0 skips the update; only 1 or more sends the settings.
                if (settingsViewModel.IsNotificationFirstCall >= 1)
                {
                    settingsViewModel.UpdateEmailAndNotificationSettings();
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("SettingPage switchNotification_Toggled" + ex.Message);
            }
        }

        private void switchEmail_Toggled(object sender, ToggledEventArgs e)
        {
            try
            {
                // Email has its own counter, so this switch is gated apart from the notification
                // switch.
                if (settingsViewModel.IsEmailFirstCall >= 1)
                {
                    settingsViewModel.UpdateEmailAndNotificationSettings();
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("SettingPage switchEmail_Toggled" + ex.Message);
            }
        }
    }
}
