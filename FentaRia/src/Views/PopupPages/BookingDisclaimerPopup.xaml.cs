/*
 * Fetches the disclaimer text asynchronously into the description label and then hides the loading
 * indicator. The popup is bound to the appointment-selection view model and is dismissed by
 * tapping its background.
 */
using FentaRia.APIServices;
using FentaRia.ViewModels.BookingAppointment;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingDisclaimerPopup : PopupPage
    {
        public BookingDisclaimerPopup(SelectAppointmentViewModel selectAppointmentViewModel)
        {
            InitializeComponent();
            BindingContext = selectAppointmentViewModel;
            // LoadText is async void and is not awaited, so the constructor returns before the
            // text arrives.
            LoadText();
        }

        async void LoadText()
        {
            string txt = await ApplicationService.Instance.GetDisclaimerText();
            // If the text is null, the label keeps its existing text, but the indicator is still
            // hidden.
            if (txt != null) {lblDescription.Text = txt;}
            indicator.IsVisible = false;
        }
        
        protected override bool OnBackgroundClicked()
        {
            // closes the popup when the background is tapped
            Application.Current.MainPage.Navigation.PopPopupAsync();
            // Returning false leaves the closing to the explicit pop above.
            return false;
        }
    }
}
