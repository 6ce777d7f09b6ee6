/*
 * Drawer popup that binds a new view model, loads user details once at construction and refreshes
 * the current user each time it appears. Holding the custom button for ten seconds removes this
 * popup and pushes an environment-change popup, and releasing it earlier cancels that.
 */
using FentaRia.APIServices;
using FentaRia.ViewModels.Home;
using FentaRia.UtilityClasses;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Diagnostics;
using System.Timers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrawerPage : PopupPage
    {
        public bool IsPageOpen;
        public Stopwatch timer = new Stopwatch();
        private readonly DrawerPageViewModel drawerPageViewModel;
        private readonly Timer timer1 = new Timer();

        public DrawerPage()
        {
            InitializeComponent();
            drawerPageViewModel = new DrawerPageViewModel();
            BindingContext = drawerPageViewModel;
            drawerPageViewModel.GetUserDetails();
        }


        private void OnBtnClosePopup(object sender, EventArgs e)
        {
            try
            {
                // Checked so PopAsync never runs on an empty popup stack; the pop is not awaited,
                // so its failures do not reach this catch.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync();
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog(string.Format("Drawer OnBtnClosePopup() {0} {1}", ex.Message, ex.StackTrace));
            }
        }

        protected override bool OnBackButtonPressed()
        {
            return false;
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            await Logger.GetIpAddressAsync();
            // Cleared only after the awaited logger call finishes.
            IsPageOpen = false;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            drawerPageViewModel.currentUser = UserService.Instance.GetUser();
        }

        private void CustomButtonn_Pressed(object sender, EventArgs e)
        {
            timer.Reset();
            timer.Start();

            // Removing the handler before adding it keeps exactly one handler attached across
            // repeated presses.
            timer1.Elapsed -= Timer1_Elapsed;
            timer1.Elapsed += Timer1_Elapsed;
            // The interval is in milliseconds, so the button must be held for ten seconds; Elapsed
            // is raised on a thread-pool thread.
            timer1.Interval = 10000;

            timer1.Start();
        }

        private async void Timer1_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await PopupNavigation.Instance.RemovePageAsync(this, true);
                }
                await Application.Current.MainPage.Navigation.PushPopupAsync(new AppEnvironmentChangePopup());
            }
            catch (Exception ex)
            {
                timer1.Stop();
                Logger.TraceLog(string.Format("Drawer Timer1_Elapsed {0} {1}", ex.Message, ex.StackTrace));
            }

            // Stopping after the first firing runs the switch once per hold, since the timer
            // otherwise repeats every interval.
            timer1.Stop();
        }

        private void CustomButtonn_Released(object sender, EventArgs e)
        {
            // Releasing before ten seconds stops the timer, so the environment popup never opens.
            timer1.Stop();
        }
    }
}
