/*
 * Wires the medical center search page's controls to view-model properties and commands in code
 * once the XAML has loaded. Each binding is a property path resolved against the page's
 * BindingContext at runtime, so nameof only fixes the path text, and a context lacking these
 * properties leaves the bindings unresolved.
 */
using FentaRia.Models;
using FentaRia.ViewModels;
using FentaRia.ViewModels.DefaultMedicalPractice;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.DefaultMedicalPractice
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedicalCenterSearch : ContentPage
    {
        public MedicalCenterSearch()
        {
            // Must run before the bindings below, since it creates the named controls they
            // reference.
            InitializeComponent();

            SearchBox.SetBinding(BackgroundColorProperty, nameof(DefaultPracticeViewModel.SearchBoxColor));
            // The search box and its text label get separate recognizers bound to the same
            // command, so tapping either triggers one action.
            var searchBoxTap = new TapGestureRecognizer();
            searchBoxTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(DefaultPracticeViewModel.SearchBox_Tapped));
            SearchBox.GestureRecognizers.Add(searchBoxTap);
            entrySearch.SetBinding(Label.TextProperty, nameof(DefaultPracticeViewModel.PlaceText), BindingMode.OneWay);
            var entrySearchTap = new TapGestureRecognizer();
            entrySearchTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(DefaultPracticeViewModel.SearchBox_Tapped));
            entrySearch.GestureRecognizers.Add(entrySearchTap);
            imgCancle.SetBinding(IsVisibleProperty, nameof(DefaultPracticeViewModel.IsImgCancleVisible), BindingMode.OneWay);
            // Tapping the cancel image runs a different command from the search taps.
            var cancelTap = new TapGestureRecognizer();
            cancelTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(DefaultPracticeViewModel.MedicalPracticeMedicalPracticeSearch));
            imgCancle.GestureRecognizers.Add(cancelTap);
            lstMedicalCenter.SetBinding(IsVisibleProperty, nameof(DefaultPracticeViewModel.IsLableVisible), BindingMode.OneWay);
            lstMedicalCenter.SetBinding(ListView.ItemsSourceProperty, nameof(DefaultPracticeViewModel.ListOfLocations), BindingMode.OneWay);
            imagestack.SetBinding(IsVisibleProperty, nameof(DefaultPracticeViewModel.IsImageStackVisible), BindingMode.OneWay);
        }
    }
}
