/*
 * Shows a favourite-doctors page bound to a new DoctorViewModel, and builds a row template bound
 * by name to each item's picture, name, gender, billing text and specialisation. Tapping the
 * picture or pressing the button runs the item's details command.
 */
using FentaRia.ViewModels;
using FentaRia.ViewModels.DoctorDetails;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewListFavDoctorPage : ContentPage
    {
        public ViewListFavDoctorPage()
        {
            InitializeComponent();
            // Set after InitializeComponent so the context reaches the controls the XAML created;
            // child controls inherit it.
            BindingContext = new DoctorViewModel();

        }

        private static DataTemplate CreateFavDoctorTemplate()
        {
            // The factory runs once for each row it realises, so every row gets its own controls,
            // and their bindings resolve against that row's item, not the page's view model.
            return new DataTemplate(() =>
            {
                var doctorImage = new Image
                {
                    HeightRequest = 60,
                    WidthRequest = 60,
                    Aspect = Aspect.AspectFill
                };
                // nameof keeps the binding path matched to the property if it is renamed.
                doctorImage.SetBinding(Image.SourceProperty, nameof(RegularDoctorModel.Image));

                var imageTap = new TapGestureRecognizer();
                imageTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(RegularDoctorModel.OpenDoctorDetailsCommand));
                doctorImage.GestureRecognizers.Add(imageTap);

                var nameLabel = new Label { FontAttributes = FontAttributes.Bold };
                nameLabel.SetBinding(Label.TextProperty, nameof(RegularDoctorModel.DoctorName));

                var genderLabel = new Label();
                genderLabel.SetBinding(Label.TextProperty, nameof(RegularDoctorModel.Gender));

                var billingLabel = new Label();
                billingLabel.SetBinding(Label.TextProperty, nameof(RegularDoctorModel.BillingTypeString));

                var detailsButton = new Button();
                detailsButton.SetBinding(Button.CommandProperty, nameof(RegularDoctorModel.OpenDoctorDetailsCommand));

                var specialisationLabel = new Label();
                specialisationLabel.SetBinding(Label.TextProperty, nameof(RegularDoctorModel.Specialisation));

                var infoLayout = new StackLayout
                {
                    Children = { nameLabel, genderLabel, billingLabel, detailsButton, specialisationLabel }
                };

                // The picture sits on the left at 60 by 60, cropped to fill, with the text stack
                // beside it.
                return new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { doctorImage, infoLayout }
                };
            });
        }
    }
}
