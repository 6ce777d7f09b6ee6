/*
 * Shows settings for the passed SettingLocations through its own view model and closes by popping
 * the modal stack when the back control is tapped.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FentaRia.ViewModels;
using FentaRia.Models;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MedicalCentreSettingsView
	{
		public MedicalCentreSettingsView (SettingLocations  settingLocations )
		{
			InitializeComponent();
			BindingContext = new MedicalCentreSettingsViewModel(settingLocations);
		}

		void BackButton_Tapped(object sender, EventArgs e)
		{
		
			// The pop is not awaited, so the handler returns before the page closes.
			Application.Current.MainPage.Navigation.PopModalAsync();
		}
        protected override bool OnBackButtonPressed()
        {
            // If default back handling throws, the error is swallowed and true marks the press as
            // handled.
            try
            {
                return base.OnBackButtonPressed();
            }
            catch (Exception) { }
            return true;
        }
    }
}
