/*
 * Asks whether a prescription request is urgent: yes swaps this popup for the prescription pick
 * popup, while no closes it and shows the request success page modally.
 */
using FentaRia.Views.RequestRepeatPrescriptions;

using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;

using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UergentPrescriptionPopup : PopupPage
    {
        public UergentPrescriptionPopup()
        {
            InitializeComponent();
        }


        private async void YesButton_Clicked(object sender, EventArgs e)
        {
            // Popping before pushing keeps this popup from staying stacked beneath the pick popup.
            await Navigation.PopPopupAsync();
            await Navigation.PushPopupAsync(new PrescriptionPickPopup());
        }

        private async void NoButton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopPopupAsync();

            await Application.Current.MainPage.Navigation.PushModalAsync(new RequestPrescriptionSuccessPage());
        }
    }
}
