/*
 * Builds the drawer popup's view tree in code: a fixed-width white column holding a header, a
 * scrolling menu whose rows each bind a tap to a view-model command, and a version footer.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using FentaRia.ViewModels.Home;
using FentaRia.CustomControl;
using FentaRia.Interfaces;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.PopupPages
{
    public partial class DrawerPage : PopupPage
    {
        private CustomProgressBar progressbarAP;
        private Image requestHelpImg;
        private Label requestHelp;
        private Label appVersion;
        private LongPressButton longPressButton;

        /// <summary>
        /// Register row binds LogOut_TappedCommand; LongPressButton overlays the version label in
        /// one grid cell.
        /// </summary>
        private void InitializeComponent()
        {
            View CreateMenuItem(View label, string commandPath)
            {
                var item = new StackLayout
                {
                    Padding = new Thickness(20, 12),
                    Children = { label }
                };
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
                item.GestureRecognizers.Add(tap);
                return item;
            }

            Label CreateLabel(string text)
            {
                return new Label { Text = text, VerticalTextAlignment = TextAlignment.Center };
            }

            var fentaRiaIcon = new Image { HeightRequest = 60, HorizontalOptions = LayoutOptions.Start };
            var iconTap = new TapGestureRecognizer();
            iconTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(DrawerPageViewModel.FentaRiaIcon_TappedCommand));
            fentaRiaIcon.GestureRecognizers.Add(iconTap);

            var userName = new Label { FontAttributes = FontAttributes.Bold };
            userName.SetBinding(Label.TextProperty, nameof(DrawerPageViewModel.UserName));

            var accountStatus = new Label();
            accountStatus.SetBinding(Label.TextProperty, nameof(DrawerPageViewModel.AccountStatus));
            var accountStatusTap = new TapGestureRecognizer();
            accountStatusTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(DrawerPageViewModel.AccountStatusTappedCommand));
            accountStatus.GestureRecognizers.Add(accountStatusTap);

            progressbarAP = new CustomProgressBar();
            progressbarAP.SetBinding(ProgressBar.ProgressProperty, nameof(DrawerPageViewModel.Progress));

            var profileStatus = new Label();
            profileStatus.SetBinding(Label.TextProperty, nameof(DrawerPageViewModel.ProfileStatus));

            var header = new StackLayout
            {
                Padding = new Thickness(20),
                Spacing = 6,
                Children = { fentaRiaIcon, userName, accountStatus, progressbarAP, profileStatus }
            };

            var register = new Label { VerticalTextAlignment = TextAlignment.Center };
            register.SetBinding(Label.TextProperty, nameof(DrawerPageViewModel.LblRegister));

            requestHelpImg = new Image { HeightRequest = 24, WidthRequest = 24 };
            requestHelp = CreateLabel("Request help");
            var requestHelpRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 10,
                Children = { requestHelpImg, requestHelp }
            };

            var menu = new StackLayout
            {
                Spacing = 0,
                Children =
                {
                    CreateMenuItem(CreateLabel("Home"), nameof(DrawerPageViewModel.Home_TappedCommand)),
                    CreateMenuItem(CreateLabel("Appointments"), nameof(DrawerPageViewModel.Appointment_TappedCommand)),
                    CreateMenuItem(CreateLabel("Default practice"), nameof(DrawerPageViewModel.DefaultPractice_TappedCommand)),
                    CreateMenuItem(CreateLabel("Settings"), nameof(DrawerPageViewModel.Settings_TappedCommand)),
                    CreateMenuItem(CreateLabel("Specialist referrals"), nameof(DrawerPageViewModel.SpecialistReferrals_TappedCommand)),
                    CreateMenuItem(register, nameof(DrawerPageViewModel.LogOut_TappedCommand)),
                    CreateMenuItem(requestHelpRow, nameof(DrawerPageViewModel.RequestHelp_TappedCommand)),
                    CreateMenuItem(CreateLabel("Share app"), nameof(DrawerPageViewModel.ShareApp_TappedCommand))
                }
            };

            appVersion = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            appVersion.SetBinding(Label.TextProperty, nameof(DrawerPageViewModel.LblAppVersion));

            longPressButton = new LongPressButton { BackgroundColor = Color.Transparent };
            longPressButton.SetBinding(Button.CommandProperty, nameof(DrawerPageViewModel.OpenAppEnvironmentChangePopup));
            longPressButton.Pressed += CustomButtonn_Pressed;
            longPressButton.Released += CustomButtonn_Released;

            var footer = new Grid { Padding = new Thickness(20, 10) };
            footer.Children.Add(appVersion);
            footer.Children.Add(longPressButton);

            var drawer = new Grid
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Start,
                WidthRequest = 280,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            drawer.Children.Add(header, 0, 0);
            drawer.Children.Add(new ScrollView { Content = menu }, 0, 1);
            drawer.Children.Add(footer, 0, 2);

            Content = drawer;
        }
    }
}
