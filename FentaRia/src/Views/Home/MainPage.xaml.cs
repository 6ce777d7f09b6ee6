/*
 * Runs the home screen's sign-in check and resume handling. On first appearance it refreshes the
 * session token, pushes the FCM token on success, binds the view model and subscribes to
 * app-resume events. Each resume refreshes the token again and asks appointments to reload. If a
 * refresh fails while HomePage is the root, the page disposes itself and swaps the root to the
 * login screen.
 */
using System;
using System.Threading.Tasks;
using FentaRia.CustomControl;
using FentaRia.Services;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.Home;
using FentaRia.Views.Login;
using Xamarin.Forms;
using static FentaRia.Helpers.Settings;

namespace FentaRia.Views.Home
{
    public partial class MainPage : ContentPage, IDisposable
    {
        public static bool isRefreshRequired = true;

        public MainPageViewModel ViewModel { get; }

        public MainPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // Resets the app-wide appointment and guest navigation flags each time a new MainPage
            // is built.
            Application.Current.Properties["AppointmentId"] = null;
            Application.Current.Properties["IsReshedule"] = "false";
            Application.Current.Properties["IsCancel"] = "True";
            Application.Current.Properties["GuestUserNavigation"] = "";
            isRefreshRequired = true;
            ViewModel = new MainPageViewModel();
        }

        protected override async void OnAppearing()
        {
            // BindingContext is null only on the first appearance, so the token refresh, FCM push
            // and resume subscription run once per instance; later appearances only run
            // UpdatePage.
            if (BindingContext == null)
            {
                if (await TryRefreshToken())
                    ViewModel.PushFCMToken();

                // The view model is bound even when the refresh fails.
                BindingContext = ViewModel;
                Utilities.Subscribe(this, EventType.AppResume, OnAppResume);
            }

            UpdatePage();
        }
        /// <summary>
        /// Destructor
        /// </summary>
        ~MainPage()
        {
            Utilities.Unsubscribe(this, EventType.AppResume);
        }

        /// <summary>
        /// App resumed events
        /// </summary>
        public async void OnAppResume()
        {
            if (await TryRefreshToken())
            {
                Utilities.Notify(EventType.RefreshAppointments);
            }
        }

        /// <summary>
        /// Checks and refreshes the token if applicable
        /// </summary>
        /// <returns></returns>
        private async Task<bool> TryRefreshToken()
        {
            var result = await Instance.TryRefreshToken();
            // The logout only happens when HomePage is the current root; otherwise the failure is
            // just returned as false.
            if (!result && Application.Current.MainPage is HomePage)
            {
                Dispose();
                // The root page is swapped on the UI thread, since this can run after an await.
                Device.BeginInvokeOnMainThread(() => Application.Current.MainPage = new NavigationPage(new LoginRegistrationPage()));
            }

            return result;
        }

        /// <summary>
        /// Updates the page
        /// </summary>
        public void UpdatePage()
        {
            StatusBar.SetStatusBarStyle(this, StatusBarStyle.DarkText);

            //Enable or disable env content
            EnvironmentLabel.IsVisible = !ProdEnabled;
            // The label takes a height of 0 in production and 20 otherwise.
            EnvironmentLabel.HeightRequest = ProdEnabled ? 0 : 20;
        }

        private void BottomMenuIcon_Tapped(object sender, EventArgs e)
        {
            MenuOption.IsVisible = !MenuOption.IsVisible;
            // The arrow image follows the new menu state: down when the menu is open, up when it
            // is closed.
            BottomMenuIcon.Source = MenuOption.IsVisible ? "downSideArrows.png" : "upSideArrows.png";
        }

        public void Dispose()
        {
            ViewModel?.Dispose();
            Utilities.Unsubscribe(this, EventType.AppResume);
        }
    }
}
