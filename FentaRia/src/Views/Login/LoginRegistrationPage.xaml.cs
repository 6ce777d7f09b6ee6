/*
 * Shows the entry screen for signing in or registering. It styles the status and navigation bars
 * per platform and shows the app version, tagged UAT when production mode is off. Sign-in and
 * registration open a modal page from the app's main page, but only while the modal stack is
 * empty, so repeated taps can't stack duplicates. The help tap opens a popup chosen by
 * connectivity, and a loading popup still showing when the page appears is popped. Every handler
 * logs exceptions through Logger.TraceLog rather than letting them escape an async void method.
 */
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
using FentaRia.Views.PopupPages;
using FentaRia.UtilityClasses;
using Rg.Plugins;
using FentaRia.Interfaces;
using FentaRia.Views.Default_Medical_Practice;
using FentaRia.Helpers;
using FentaRia.CustomControl;

namespace FentaRia.Views.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginRegistrationPage : ContentPage
    {
        public LoginRegistrationPage()
        {
            InitializeComponent();
            // Android gets a light status bar from the platform service and white bar colours.
            // Other platforms get dark status-bar text instead.
            if (Device.RuntimePlatform == "Android")
            {
                DependencyService.Get<IStatusBarStyleManager>().SetLightTheme();
                // MainPage can be null while the app is starting, so the bar colours are set only
                // once it exists.
                if (Application.Current.MainPage != null)
                {
                    Application.Current.MainPage.SetValue(NavigationPage.BarBackgroundColorProperty, Color.White);
                    Application.Current.MainPage.SetValue(NavigationPage.BarTextColorProperty, Color.White);
                }
            }
            else
            {
                StatusBar.SetStatusBarStyle(this, UtilityClasses.StatusBarStyle.DarkText);
            }

            NavigationPage.SetHasNavigationBar(this, false);
            // For example, a version number of 2.1 gives "Version 2.1", or "Version 2.1 UAT" when
            // ProdEnabled is false.
            VersionLabel.Text = "Version " + DependencyService.Get<IAppVersion>().GetVersionNumber();
            if (!Settings.ProdEnabled)
            {
                VersionLabel.Text += " UAT";
            }
        }

        private async void BtnSignIn_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (Application.Current.MainPage.Navigation.ModalStack.Count == 0)
                {
                    // AccountStatusPage is pushed only when UserLogin reports success; a false
                    // result leaves the user on this page.
                    if (await Settings.Instance.UserLogin())
                    {
                        await Application.Current.MainPage.Navigation.PushModalAsync(new AccountStatusPage(true, "", 0, 0));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("LoginRegistrationPage SignIn Click " + ex.Message);
            }
        }

        private async void RegisterButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (Application.Current.MainPage.Navigation.ModalStack.Count == 0)
                {
                    await Application.Current.MainPage.Navigation.PushModalAsync(new Default_Medical_Practice.DefaultPracticePage(true, Logger.DefaultLatitude, Logger.DefaultLongitude, "AppIntro", null));
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("LoginRegistrationPage RegisterButton Click " + ex.Message);
            }
        }

        protected override async void OnAppearing()
        {
            try
            {
                List<Rg.Plugins.Popup.Pages.PopupPage> pages = PopupNavigation.Instance.PopupStack.Where(p => p is FentaRia.Views.PopupPages.LoadingPopup).ToList();
                // Where plus ToList never yields null, so the count alone decides. PopAsync
                // removes the topmost popup on the stack.
                if (pages != null && pages.Count > 0)
                {
                    await PopupNavigation.Instance.PopAsync();
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("LoginRegistrationPage - OnAppearing " + ex.Message);
            }
            // This runs even if popping failed, because the catch above swallows the exception.
            base.OnAppearing();
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)

        {
            try
            {
                // Without a connection, a no-internet popup is shown in place of the help request
                // popup.
                if (Settings.Instance.IsInternetAvailable())
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new RequestHelpPopup());
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                }

            }
            catch (Exception ex)
            {
                Logger.TraceLog("LoginRegistrationPage: TapGestureRecognizer_Tapped" + ex.Message);
            }
        }
    }
}
