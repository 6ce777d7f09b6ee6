using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.BookAppointment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpcomingPastAppointmentDetails : ContentPage
    {
    }
}
