/*
 * Shows practice suggestions through a DefaultPracticeViewModel built from the constructor's
 * distance flag, coordinates and caller tag, with the logo and status bar styled by environment
 * and platform. Focusing the search bar opens a SearchingForPractice modal unless one is already
 * on top of the modal stack. Each appearance re-subscribes to "GetLatLongs" so suggestions reload,
 * pops the top popup when a LoadingPopup is stacked, and, until a shared flag is set, fetches
 * locations near the logged default coordinates into the local near-me table. Errors in
 * construction and appearance are logged and swallowed.
 */
using FentaRia.APIServices;
using FentaRia.CustomControl;
using FentaRia.Helpers;
using FentaRia.Interfaces;
using FentaRia.ViewModels.DefaultMedicalPractice;
using FentaRia.Views.PopupPages;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Default_Medical_Practice
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DefaultPracticePage : ContentPage
    {   
        public double SearchLat;
        public double Searchlng;
        string _CallFrom;

        bool isSearchScreenOpened = false;

        private DefaultPracticeViewModel defaultPracticeViewModel;

		public DefaultPracticePage(bool showDistance, double lat, double lng, string CallFrom, string searchKeyword = null)
		{
			try
			{
                InitializeComponent();
                NavigationPage.SetHasNavigationBar(this, false);

                // The view model gets everything except searchKeyword, which only changes the
                // label text below.
                this.defaultPracticeViewModel = new DefaultPracticeViewModel(showDistance,lat,lng, CallFrom);
                BindingContext = this.defaultPracticeViewModel;

                _CallFrom = CallFrom;

                // The logo file is picked by Settings.ProdEnabled, so non-production builds show
                // the UAT logo.
                if (Settings.ProdEnabled)
                {
                    imgLogo.Source = "fentaRialogo.png";
                }
                else
                {
                    imgLogo.Source = "fentaRialogo_UAT.png";
                }

                if (!string.IsNullOrEmpty(searchKeyword))
                {
                    // For example, a searchKeyword of "Main Street" gives "Suggestions near Main
                    // Street"; with no keyword the label keeps its XAML text.
                    lblSuggestions.Text = string.Format("Suggestions near {0}", searchKeyword);
                }

                // Android uses a light status bar theme through the platform service and whitens
                // the navigation bar colors when a MainPage exists; every other platform gets dark
                // status bar text.
                if (Device.RuntimePlatform == "Android")
                {
                    DependencyService.Get<IStatusBarStyleManager>().SetLightTheme();
                    if (Xamarin.Forms.Application.Current.MainPage != null)
                    {
                        Xamarin.Forms.Application.Current.MainPage.SetValue(NavigationPage.BarBackgroundColorProperty, Color.White);
                        Xamarin.Forms.Application.Current.MainPage.SetValue(NavigationPage.BarTextColorProperty, Color.White);
                    }
                }

                else
                {
                    StatusBar.SetStatusBarStyle(this, UtilityClasses.StatusBarStyle.DarkText);
                }
            }
            catch (Exception ex)
            {
                // An exception here is only logged, so the page can be shown with setup only
                // partly done.
                FentaRia.UtilityClasses.Logger.TraceLog("Error DefaultPracticePage()" + ex.Message.ToString());
            }
        }


        void SearchBar_Focused(object sender, FocusEventArgs e)
        {
            if (isSearchScreenOpened)
            {
                return;
            }
            isSearchScreenOpened = true;
            // The modal stack check keeps a second search page from being pushed while one is
            // already on top.
            if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(FentaRia.Views.Default_Medical_Practice.SearchingForPractice))
            {
                var page = new SearchingForPractice("Default");
                Navigation.PushModalAsync(page);
            }
            isSearchScreenOpened = false;
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                return base.OnBackButtonPressed();
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("DefaultPracticePage-OnBackButtonPressed " + ex.Message);
            }
            // Reached only when the base handler throws; returning true marks the back press as
            // handled.
            return true;
        }



        protected override async void OnAppearing()
        {
            try
            {
                DependencyService.Get<IFirebaseAnalytics>().TrackScreenView("DefaultPracticeScreen", "DefaultPractice");

                // Suggestions are refreshed whenever any sender posts "GetLatLongs". The page that
                // appears takes the subscription over, so a page shown again gets it back; the
                // handler captures this page, so it stays reachable until another page takes it.
                Xamarin.Forms.MessagingCenter.Unsubscribe<string>("LatLong", "GetLatLongs");
                Xamarin.Forms.MessagingCenter.Subscribe<string>("LatLong", "GetLatLongs", async (obj) => {
                    try
                    {
                        await this.defaultPracticeViewModel.GetSuggestions(true);
                    }
                    catch (Exception ex)
                    {
                        FentaRia.UtilityClasses.Logger.TraceLog("DefaultpracticePage.cs GetLatLongs " + ex.Message);
                    }
                });

                // PopAsync removes the topmost popup, which is expected to be the loading popup
                // found here.
                List<PopupPage> popupPage = PopupNavigation.Instance.PopupStack.Where(p => p is LoadingPopup).ToList();
                if (popupPage != null && popupPage.Count > 0)
                {
                    await PopupNavigation.Instance.PopAsync(true);
                }
                base.OnAppearing();

                // Awaited so the default coordinates read below are taken after it completes.
                await UtilityClasses.Logger.GetLatLog();

                if (!FentaRia.Services.CommonServices.isLocationsNearMeDataLoaded)
                {
                    double latitude = UtilityClasses.Logger.DefaultLatitude;
                    double longitude = UtilityClasses.Logger.DefaultLongitude;

                    // A coordinate of exactly 0 counts as no location; the loaded flag stays
                    // false, so the next appearance tries again.
                    if (UtilityClasses.Logger.DefaultLatitude == 0 || UtilityClasses.Logger.DefaultLongitude == 0)
                    {
                        return;
                    }
                    var searchLocationResponse = await LocationService.Instance.GetLocations(latitude, longitude, 1, 50);
                    var sqliteDatabase = new FentaRia.SQLiteDB.SearchLocationDataNearMe();
                    // The table is cleared before the response is checked, so an empty or null
                    // result leaves it empty and the flag unset.
                    sqliteDatabase.DeleteAllLocations();

                    if (searchLocationResponse == null || searchLocationResponse.Count == 0)
                    {
                        return;
                    }

                    var sqliteLocList = searchLocationResponse.Select(l => new FentaRia.SQLiteDB.SearchLocationDataNearMe(l)).ToList();

                    if (sqliteLocList != null && sqliteLocList.Count > 0)
                    {
                        // The flag is set only when at least one location was converted, so later
                        // appearances skip the fetch.
                        FentaRia.Services.CommonServices.isLocationsNearMeDataLoaded = true;
                        sqliteDatabase.SaveAllLocations(sqliteLocList);
                    }
                }
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("DefaultPracticePage-OnAppearing " + ex.Message);
            }
        }

    }
}
