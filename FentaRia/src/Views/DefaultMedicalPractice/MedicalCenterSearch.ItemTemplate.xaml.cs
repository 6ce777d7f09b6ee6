/*
 * Builds, in code, the list cell for one medical center in a search list: a grid with a profile
 * image on the left and the name and distance stacked on the right. Tapping the cell runs a
 * command taken from the list's binding context and passes the cell's item to it. Fonts and
 * converters are looked up on the page first, then on the application.
 */
using FentaRia.CustomControl;
using FentaRia.ViewModels.DefaultMedicalPractice;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.DefaultMedicalPractice
{
    public partial class MedicalCenterSearch : ContentPage
    {
        #region MEDICAL CENTER TEMPLATE

        /// <summary>
        /// Returns a NativeViewCell typed as object; each cell binds to its item's Image, name and
        /// distance properties.
        /// </summary>
        private object LoadMedicalCenterTemplate()
        {
            var grid = new Grid();
            // The single row is fixed at 90 units, and the two star columns split the remaining
            // width 25 to 65. For example, 300 units wide gives about 83 and 217.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(90) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(65, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var tapGesture = new TapGestureRecognizer();
            // The binding's source is lstMedicalCenter, so the command is read from the list's
            // BindingContext rather than from the item. The "." binding on the next line passes
            // the item itself as the parameter.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("BindingContext.lstMedicalCenter_ItemSelected", source: lstMedicalCenter));
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            grid.GestureRecognizers.Add(tapGesture);

            var image = new NativeProfileImage
            {
                Aspect = Aspect.AspectFill,
                WidthRequest = 70,
                HeightRequest = 70,
                Margin = Device.RuntimePlatform == Device.Android ? new Thickness(-5, 0, 0, 0) : new Thickness(0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            image.SetBinding(Image.SourceProperty, "Image");
            Grid.SetRow(image, 0);
            Grid.SetColumn(image, 0);
            grid.Children.Add(image);

            var detailsLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Margin = Device.RuntimePlatform == Device.Android ? new Thickness(-20, 5, 0, 0) : new Thickness(0),
                Spacing = Device.RuntimePlatform == Device.iOS ? 5 : 0
            };
            Grid.SetRow(detailsLayout, 0);
            Grid.SetColumn(detailsLayout, 1);

            var nameLabel = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                TextColor = Color.FromHex("#4D4D4D"),
                FontSize = 20,
                FontFamily = (string)FindResource("Poppins-Regular"),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start
            };
            nameLabel.SetBinding(Label.TextProperty, "name");
            detailsLayout.Children.Add(nameLabel);

            var distanceLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            // The whole distance row is shown or hidden by passing distance through the
            // DoubleToBooleanConverter resource.
            distanceLayout.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("distance", converter: (IValueConverter)FindResource("DoubleToBooleanConverter")));

            var distanceLabel = new Label
            {
                TextColor = Color.FromHex("#00A8B6"),
                FontSize = 16,
                FontFamily = (string)FindResource("Poppins-Medium"),
                HorizontalOptions = LayoutOptions.Start
            };
            // Shows one decimal place, so 3.456 appears as "3.5"; the "km" unit is a separate
            // label.
            distanceLabel.SetBinding(Label.TextProperty, new Binding("distance", stringFormat: "{0:0.0}"));
            distanceLayout.Children.Add(distanceLabel);

            var unitLabel = new Label
            {
                Text = "km",
                TextColor = Color.FromHex("#00A8B6"),
                FontSize = 16,
                FontFamily = (string)FindResource("Poppins-Medium"),
                HorizontalOptions = LayoutOptions.Start
            };
            distanceLayout.Children.Add(unitLabel);

            detailsLayout.Children.Add(distanceLayout);
            grid.Children.Add(detailsLayout);

            return new NativeViewCell { View = grid };
        }

        private object FindResource(string key)
        {
            // Page resources win. Only when the key is not found there is the application
            // dictionary read through its indexer.
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value;

            return Application.Current.Resources[key];
        }

        #endregion
    }
}
