/*
 * Builds the referral page in code as a three-row grid: a header with a back button, a scrolling
 * letter view and a bottom download button. The referral is both the page's binding context and
 * the PDFContentView's argument, so the letter and both commands read from the same object.
 */
using FentaRia.ContentViews;
using FentaRia.CustomControl;
using FentaRia.ViewModels.DoctorDetails;
using Xamarin.Forms;

namespace FentaRia.Views.DoctorDetails
{
    /// <summary>
    /// One referral from the doctor's Referrals list: the referral letter, a back button and a
    /// download button, all bound to the referral's DoctorMedicalDetails.
    /// </summary>
    public class ReferalsDetailsPage : ContentPage
    {
        public ReferalsDetailsPage(DoctorMedicalDetails referral)
        {
            NavigationPage.SetHasNavigationBar(this, false);
            BackgroundColor = Color.White;
            // The two command bindings below resolve against this object, and nameof makes a
            // renamed DoctorMedicalDetails member fail at compile time rather than silently at
            // runtime.
            BindingContext = referral;

            var grid = new Grid { RowSpacing = 0 };
            // The header is 100 units on iOS and 60 elsewhere. The star row gives the letter all
            // remaining height. The auto row sizes to the button: 52 plus its 10 top and 25 bottom
            // margins gives 87.
            grid.RowDefinitions.Add(new RowDefinition { Height = Device.RuntimePlatform == Device.iOS ? 100 : 60 });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Negative margins let the header extend 10 units past each side and 5 above its cell.
            var backButton = new BackButtonContentView { Margin = new Thickness(-10, -5, -10, 0) };
            backButton.SetValue(BackButtonContentView.TitleTextProperty, "Referral");
            backButton.SetValue(BackButtonContentView.ImageProperty, ImageSource.FromFile("BackArrow"));
            backButton.SetValue(BackButtonContentView.ImageHeaderProperty, ImageSource.FromFile("bgheader"));
            backButton.SetBinding(BackButtonContentView.ClickCommandProperty, nameof(DoctorMedicalDetails.Back_Tapped));
            grid.Children.Add(backButton, 0, 0);

            // The letter scrolls inside its star row, so a long letter never pushes the download
            // button off screen.
            var letter = new ScrollView
            {
                Padding = new Thickness(20, 10),
                Content = new PDFContentView(referral)
            };
            grid.Children.Add(letter, 0, 1);

            var download = new CustomButton
            {
                Text = "Download",
                TextColor = Color.White,
                BackgroundColor = Color.FromHex("#5705DB"),
                FontFamily = "Poppins-Bold",
                FontSize = 20,
                CornerRadius = 10,
                HeightRequest = 52,
                Margin = new Thickness(25, 10, 25, 25)
            };
            download.SetBinding(Button.CommandProperty, nameof(DoctorMedicalDetails.DownloadButton_Clicked));
            grid.Children.Add(download, 0, 2);

            Content = grid;
        }
    }
}
