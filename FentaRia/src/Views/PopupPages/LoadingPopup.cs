using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace FentaRia.Views.PopupPages
{
    /// <summary>
    /// Busy indicator shown over the page while a service call runs; the service that pushes it
    /// pops it, so neither a tap on the background nor the back button closes it.
    /// </summary>
    public class LoadingPopup : PopupPage
    {
        public LoadingPopup()
        {
            CloseWhenBackgroundIsClicked = false;
            BackgroundColor = Color.FromHex("#99070810");
            Content = new ActivityIndicator
            {
                IsRunning = true,
                Color = Color.FromHex("#5705DB"),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
        }

        protected override bool OnBackButtonPressed()
        {
            return true;
        }
    }
}
