/*
 * Shows one medical practice's details, its billing type and a row per opening-hours entry, bound
 * to a DefaultPracticeViewModel. The page can be built from a location ID, in which case the view
 * model loads the data each time the page appears, or from an already loaded LocationData, which
 * fills the view at once. The back button closes an open popup first.
 */
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.DefaultMedicalPractice;
using Rg.Plugins.Popup.Extensions;
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using static FentaRia.UtilityClasses.Constants;

namespace FentaRia.Views.Default_Medical_Practice
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectionOfDefaultPractice : ContentPage
    {
        DefaultPracticeViewModel defaultPracticeViewModel;
        /// <summary>
        /// Set only by the ID constructor; it stays 0 for the LocationData constructor, which turns
        /// off the reload in OnAppearing.
        /// </summary>
        int locationID;
        /// <summary>
        /// Fills no view content here; billing text and opening hours are added in OnAppearing
        /// after BindData completes.
        /// </summary>
        public SelectionOfDefaultPractice(int locationID, string tempObj)
        {
            InitializeComponent();
            this.locationID = locationID;
            defaultPracticeViewModel = new DefaultPracticeViewModel(locationID, tempObj);
            BindingContext = defaultPracticeViewModel;
        }
        /// <summary>
        /// The data is already in hand, so billing text and opening-hours rows are built
        /// immediately rather than in OnAppearing.
        /// </summary>
        public SelectionOfDefaultPractice(LocationData locationData, string TempObj)
        {
            try
            {
                InitializeComponent();
                defaultPracticeViewModel = new DefaultPracticeViewModel(locationData, TempObj);
                BindingContext = defaultPracticeViewModel;
                billingInfo.Text = CommonServices.GetBillingTypeString(locationData.billingFlags);
                foreach (var item in locationData.openingHours)
                {
                    stkOpeningHours.Children.Add(new ContentViews.OpneningHoursView(item));
                }

                this.On<iOS>().SetLargeTitleDisplay(LargeTitleDisplayMode.Automatic);
                DependencyService.Get<IStatusBarStyleManager>().SetLightTheme();

            }
            catch (Exception ex)
            {
                Logger.TraceLog("SelectionOfDefaultPractice " + ex.Message);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                // Only pops when a popup is on the stack, so the topmost popup closes before
                // anything else.
                if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                }
                base.OnBackButtonPressed();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error HomePage-OnBackButtonPressed " + ex.Message.ToString());
            }
            // Returning true reports the press as handled, whatever the base call returned.
            return true;
        }

        protected override async void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // A positive ID means the ID constructor was used and data must be fetched.
                if (locationID > 0)
                {
                    await defaultPracticeViewModel.BindData();
                    LocationData locationData = defaultPracticeViewModel.SelectedItem;
                    billingInfo.Text = CommonServices.GetBillingTypeString(locationData.billingFlags);
                    // OnAppearing runs on every appearance, so old rows are cleared to avoid
                    // duplicates.
                    stkOpeningHours.Children.Clear();
                    foreach (var item in locationData.openingHours)
                    {
                        stkOpeningHours.Children.Add(new ContentViews.OpneningHoursView(item));
                    }
                    this.On<iOS>().SetLargeTitleDisplay(LargeTitleDisplayMode.Automatic);
                    DependencyService.Get<IStatusBarStyleManager>().SetLightTheme();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
