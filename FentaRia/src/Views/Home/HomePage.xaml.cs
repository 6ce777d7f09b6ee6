/*
 * A tabbed home screen that holds one MainPage tab, hides the navigation bar and selects that tab
 * whenever it appears. Refresh disposes the current MainPage and builds a new tab in its place.
 * Leaving the app takes two back presses: the first shows a toast and sets a flag, and the next
 * one exits. On disappearing, the logger's message subscription is dropped.
 */
using FentaRia.Interfaces;
using FentaRia.UtilityClasses;
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : Xamarin.Forms.TabbedPage
    {
        public MainPage MainPage { get; set; }

        public HomePage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            MainPage = new MainPage();
            Children.Add(MainPage);

        }


        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (Device.RuntimePlatform == Device.Android)
            {
                DependencyService.Get<IStatusBarStyleManager>().SetLightTheme(); // For font black
            }

            // Selects the MainPage tab again on each appearance.
            CurrentPage = this.MainPage;

        }

        public void Refresh()
        {
            // Disposes the old page before it is replaced; the tab changes are queued to the main
            // thread, so Refresh can be called from another thread.
            MainPage?.Dispose();
            Device.BeginInvokeOnMainThread(() =>
            {
                Children.Clear();
                MainPage = new MainPage();
                Children.Add(MainPage);
                CurrentPage = MainPage;
            });
        }

        bool IsSecondPress;
        protected override bool OnBackButtonPressed()
        {
            try
            {
                if (IsSecondPress)
                {
                    // On Android the app is closed through the platform service; elsewhere the
                    // base handler decides.
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        DependencyService.Get<IAndroidMethods>().CloseApp();
                    }
                    return base.OnBackButtonPressed();
                }
                else
                {
                    // Calling toast for tap twice to exit
                    ToastMessage.Toast("Press back again to exit");
                    IsSecondPress = true;
                    // Returning true consumes the press, so the page stays open.
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error HomePage-OnBackButtonPressed " + ex.Message.ToString());
            }
            // Reached only after an exception has been logged; returning false leaves the back
            // press to the default handling.
            return false;
        }

        protected override void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();

                Logger.UnsubscribeMessage();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error HomePage-OnDisappearing" + ex.Message.ToString());
            }
        }
    }
}
