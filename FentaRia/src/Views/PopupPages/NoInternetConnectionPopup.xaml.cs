/*
 * A popup page whose OK button closes it by popping the top popup from the shared popup navigation
 * stack.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoInternetConnectionPopup : PopupPage
    {
        public NoInternetConnectionPopup()
        {
            InitializeComponent();
        }

        private async void OkayButton_Clicked(object sender, System.EventArgs e)
        {
            // PopAsync removes whichever popup is topmost, so this page closes only if nothing was
            // pushed above it; true animates the close.
            await PopupNavigation.Instance.PopAsync(true);
        }
    }
}
