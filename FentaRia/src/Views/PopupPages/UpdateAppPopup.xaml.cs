/*
 * Shows an app-update prompt as a popup; its buttons either just dismiss it or dismiss it and open
 * the platform's store listing in an external browser. Handlers close it through the shared popup
 * navigation stack and send failures to the trace log.
 */
using FentaRia.UtilityClasses;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FentaRia.Views.PopupPages
{
	public partial class UpdateAppPopup : Rg.Plugins.Popup.Pages.PopupPage
	{
		public UpdateAppPopup()
		{
			InitializeComponent();
		}
		protected override bool OnBackgroundClicked()
		{
			return true;
		}
		/// <summary>
		/// Pops the top popup only if the stack has one, and returning true marks the back press as
		/// handled, so the page underneath does not navigate back.
		/// </summary>
		protected override bool OnBackButtonPressed()
		{
			if (PopupNavigation.Instance.PopupStack.Count > 0)
			{
				PopupNavigation.Instance.PopAsync();
			}
			return true;
		}

		async void TapBackground_Tapped(System.Object sender, System.EventArgs e)
		{
			await PopupNavigation.Instance.PopAsync();
		}
		async void btnUpdateNowClicked(System.Object sender, System.EventArgs e)
		{
			try
			{
				await PopupNavigation.Instance.PopAsync();

				string url = string.Empty;
				// The URL comes from the runtime platform; on anything other than Android or iOS
				// it stays empty.
				if (Device.RuntimePlatform == "Android")
				{
					url = "https://play.google.com/store/apps/details?id=com.example.fentaria";
				}
				else if(Device.RuntimePlatform == "iOS"){

					url = "https://apps.apple.com/au/app/fentaria/id000000000";
				}

                await Browser.OpenAsync(url, BrowserLaunchMode.External);
			}
			catch (Exception ex)
			{
				Logger.TraceLog("Error PopUpExistingPatient - btnExistingPatientClicked " + ex.Message.ToString() + ex.StackTrace);
			}
		}
		async void btnLaterClicked(System.Object sender, System.EventArgs e)
		{
			try
			{
				await PopupNavigation.Instance.PopAsync();
			}
			catch (Exception ex)
			{
				Logger.TraceLog("Error PopUpExistingPatient - btnExistingPatientClicked " + ex.Message.ToString() + ex.StackTrace);
			}
		}
	}
}
