/*
 * A Xamarin.Forms content page whose layout is built from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace FentaRia.Views.RequestRepeatPrescriptions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrescriptionListingPage : ContentPage
    {
        public PrescriptionListingPage()
        {
            // Builds the XAML layout; named elements are unusable until this runs.
            InitializeComponent();
        }
    }
}
