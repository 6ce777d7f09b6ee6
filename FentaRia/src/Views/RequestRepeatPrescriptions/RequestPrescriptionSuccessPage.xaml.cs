/*
 * Xamarin.Forms page whose only code loads its XAML layout.
 */
using Xamarin.Forms;

namespace FentaRia.Views.RequestRepeatPrescriptions
{
    public partial class RequestPrescriptionSuccessPage : ContentPage
    {
        public RequestPrescriptionSuccessPage()
        {
            // Builds the controls declared in the matching XAML file.
            InitializeComponent();
        }
    }
}
