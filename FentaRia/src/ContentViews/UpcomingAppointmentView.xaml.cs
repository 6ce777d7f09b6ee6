/*
 * Code-behind for a Xamarin.Forms content view whose layout comes from XAML compiled at build
 * time.
 */
using FentaRia.Converters;
using FentaRia.Models;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpcomingAppointmentView : ContentView
    {
        public UpcomingAppointmentView()
        {
            // Builds the elements declared in XAML, so they exist once construction finishes.
            InitializeComponent();
        }
    }
}
