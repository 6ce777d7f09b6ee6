/*
 * Sets up the alerts-and-messages settings page: it creates its own view model, empties the alerts
 * stack, then binds the page to that view model.
 */
using FentaRia.ViewModels;
using FentaRia.CustomControl;
using FentaRia.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SettingAlertsAndMessagesPage : ContentPage
	{
		SettingAlertsAndMessagesViewModel settingAlertsAndMessagesViewModel;

		public SettingAlertsAndMessagesPage()
		{
			InitializeComponent();
			StatusBar.SetStatusBarStyle(this, StatusBarStyle.DarkText);
			settingAlertsAndMessagesViewModel = new SettingAlertsAndMessagesViewModel();
			// This must follow InitializeComponent, which assigns the named
			// AlertsAndMessagesStack.
			AddRegularPractices();
			BindingContext = settingAlertsAndMessagesViewModel;
		}

		void AddRegularPractices()
		{
			// Removes every child view from the stack, including any declared in XAML, and adds
			// none back.
			AlertsAndMessagesStack.Children.Clear();
		}
	}
}
