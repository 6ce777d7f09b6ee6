// BookAppointmentPage.LoadingTemplate.xaml.cs's constructor, a repeat of the parameterless one
// that no caller uses; kept here, out of the build.
namespace FentaRia.Views.Home
{
    public partial class BookAppointmentPage
    {
        public BookAppointmentPage()
        {
            InitializeComponent();
        }

    }
}
