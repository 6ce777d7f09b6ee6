/*
 * Creates the profile page and builds its controls from XAML compiled at build time.
 */
using FentaRia.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.AccountProfile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewProfileWithFamilyPage : ContentPage
    {
        public ViewProfileWithFamilyPage()
        {
            // Controls declared in the XAML do not exist until this call runs.
            InitializeComponent();
        }
    }
}
