/*
 * Shows a popup page whose Okay button closes it through the popup navigation stack.
 */
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedicareCardInfoPopup : PopupPage
    {
        public MedicareCardInfoPopup()
        {
            InitializeComponent();
        }

        private async void btnOkay_Clicked(object sender, EventArgs e)
        {
            // PopPopupAsync comes from the Rg.Plugins.Popup extensions and pops the topmost popup,
            // which is assumed to be this page.
            await Application.Current.MainPage.Navigation.PopPopupAsync();
        }
    }
}
