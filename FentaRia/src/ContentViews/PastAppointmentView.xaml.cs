/*
 * Code-behind that builds this view's compiled XAML markup when the view is constructed.
 */
using FentaRia.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PastAppointmentView : ContentView
    {
        public PastAppointmentView()
        {
            // Named XAML elements are null until this call creates them.
            InitializeComponent();
        }
    }
}
