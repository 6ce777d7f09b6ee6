/*
 * Xamarin.Forms content view whose layout comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarouselSeeMoreView : ContentView
    {
        public CarouselSeeMoreView()
        {
            // Loads the XAML layout; skipping this call leaves the view empty.
            InitializeComponent();
        }
    }
}
