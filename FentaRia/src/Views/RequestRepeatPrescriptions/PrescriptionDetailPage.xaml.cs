/*
 * Builds the prescription detail screen from its XAML, asks for dark status bar text, and binds
 * the page to a newly created listing view model.
 */
using FentaRia.CustomControl;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.RequestRepeatPrescriptions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.RequestRepeatPrescriptions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrescriptionDetailPage : ContentPage
    {
        public PrescriptionDetailPage()
        {
            InitializeComponent();
            StatusBar.SetStatusBarStyle(this, StatusBarStyle.DarkText);
            // Each page instance creates its own view model, and the XAML bindings resolve against
            // it.
            BindingContext = new PrescriptionListingViewModel();
        }
    }
}
