/*
 * Xamarin.Forms content view with build-time compiled XAML, bound to a new
 * FloatingActionViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FentaRia.ViewModels.Home;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FloatingActionPage : ContentView
    {

        public FloatingActionPage()
        {
            InitializeComponent();
            // Each instance creates its own view model, so no state is shared between views.
            BindingContext = new FloatingActionViewModel();
        }
    }
}
