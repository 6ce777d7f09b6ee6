using FentaRia.ViewModels.BookingAppointment;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.PopupPages
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookAppointmentCheckupPopup : PopupPage
    {
        public BookAppointmentCheckupPopup(BookAppointmentViewModel bookAppointment)
        {
            InitializeComponent();
            // The buttons and the Sign In link bind to commands on this view model. IsGestUser
            // decides whether the link shows.
            BindingContext = bookAppointment;
        }

        /// <summary>
        /// Pops this popup itself and returns false, so the plugin does not run its own close as
        /// well. The pop call is not awaited, so the tap handler returns before the close animation
        /// ends.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            Xamarin.Forms.Application.Current.MainPage.Navigation.PopPopupAsync();
            return false;
        }

        /// <summary>
        /// Returning true stops the back key from also popping the page underneath. Only the popup
        /// is closed.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Xamarin.Forms.Application.Current.MainPage.Navigation.PopPopupAsync();
            return true;
        }
    }
}
