/*
 * A Xamarin.Forms content view whose layout comes from build-time-compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegularDoctorView : ContentView
    {
        public RegularDoctorView()
        {
            // Builds the view's XAML content; it must run before that content is used.
            InitializeComponent();
        }
    }
}
