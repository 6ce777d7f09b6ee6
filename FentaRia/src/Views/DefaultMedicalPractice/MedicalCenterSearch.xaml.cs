/*
 * Modal page for searching medical centers: the constructor hands the distance flag, coordinates,
 * place text and caller tag to a new DefaultPracticeViewModel, which becomes the binding context.
 * The back button closes the modal. Each appearance records an analytics screen view and focuses
 * the search entry.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FentaRia.CustomControl;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.DefaultMedicalPractice;
using FentaRia.Interfaces;

namespace FentaRia.Views.DefaultMedicalPractice
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedicalCenterSearch : ContentPage
    {
        ViewModels.DefaultMedicalPractice.DefaultPracticeViewModel defaultPracticeViewModel;
        public MedicalCenterSearch(bool showDistance, double lat, double lng, string PlaceText,string CallFrom)
        {
            InitializeComponent();
            StatusBar.SetStatusBarStyle(this, StatusBarStyle.DarkText);
            defaultPracticeViewModel = new ViewModels.DefaultMedicalPractice.DefaultPracticeViewModel(showDistance, lat, lng, PlaceText,CallFrom);
            BindingContext = defaultPracticeViewModel;
        }
        protected override bool OnBackButtonPressed()
        {
            try
            {
                Navigation.PopModalAsync();
                base.OnBackButtonPressed();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error MedicalCenterSearch-OnBackButtonPressed " + ex.Message);
            }
            // Returning true, even after an error, tells Xamarin.Forms the press was handled, so
            // the page closes only through the modal pop above.
            return true;
        }

        protected override void OnAppearing()
        {
            DependencyService.Get<IFirebaseAnalytics>()
                .TrackScreenView("SearchMedicalCenterScreen", "SearchMedicalCenter");
            base.OnAppearing();
            // Focusing the search entry lets the user type at once.
            entrySearch.Focus();
            base.OnAppearing();
        }
    }
}
