/*
 * Creates the booking page from its compiled XAML; the constructor does nothing but load that
 * markup.
 */
using FentaRia.ContentViews;
using FentaRia.Models;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels;
using FentaRia.ViewModels.BookingAppointment;
using Refit;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookAppointmentPage : ContentPage
    {
        public BookAppointmentPage()
        {
            // Named elements declared in the XAML stay null until this call loads the markup.
            InitializeComponent();
        }
    }
}
