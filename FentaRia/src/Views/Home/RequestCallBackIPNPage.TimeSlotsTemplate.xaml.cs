/*
 * Builds in code a vertical list of four tappable time-slot rows for a callback request page.
 * LoadTimeSlotsTemplate creates one name scope and passes it to CreateSlotRow for each row, so
 * every row's image is registered by name in that shared scope. Each row binds its visibility,
 * image source and tap command against the binding context it inherits. Fonts and colours come
 * from GetStaticResource, which checks the page's resources before the application's.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    public partial class RequestCallBackIPNPage : ContentPage
    {
        private object LoadTimeSlotsTemplate()
        {
            var layout = new StackLayout();
            var nameScope = new NameScope();
            // Attaching the scope to the outer layout lets named images be found from it; a name
            // registered twice in one scope throws, so each row passes a distinct image name.
            NameScope.SetNameScope(layout, nameScope);

            layout.Children.Add(CreateSlotRow(nameScope, "MorningSlot", "ImgMorningSlot", "imgMorning", "1", "Morning - ", "9 am - 11 am"));
            layout.Children.Add(CreateSlotRow(nameScope, "MidDaySlot", "ImgMiddaySlot", "imgMidday", "2", "Midday - ", "11 am - 1 pm"));
            layout.Children.Add(CreateSlotRow(nameScope, "AfternoonSlot", "ImgAfternoonSlot", "imgAfternoon", "3", "Afternoon - ", "1 pm - 4 pm"));
            layout.Children.Add(CreateSlotRow(nameScope, "EveningSlot", "ImgEveningSlot", "imgEvening", "4", "Evening - ", "4 pm - 7 pm"));

            return layout;
        }

        private StackLayout CreateSlotRow(INameScope nameScope, string visiblePath, string imagePath, string imageName, string commandParameter, string title, string hours)
        {
            var row = new StackLayout
            {
                Margin = new Thickness(0, 10, 0, 0),
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Padding = new Thickness(5)
            };
            row.SetBinding(VisualElement.IsVisibleProperty, visiblePath);

            var tapGesture = new TapGestureRecognizer { CommandParameter = commandParameter };
            // Every row binds to the same command, so the CommandParameter string, "1" to "4" in
            // load order, is what tells the handler which slot was tapped.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "MorningSlotClick");
            row.GestureRecognizers.Add(tapGesture);

            var image = new Image
            {
                Aspect = Aspect.AspectFill,
                HeightRequest = 20,
                WidthRequest = 20,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            image.SetBinding(Image.SourceProperty, imagePath);
            nameScope.RegisterName(imageName, image);
            // StyleId falls back to the registered name only when none was set.
            if (image.StyleId == null)
            {
                image.StyleId = imageName;
            }
            row.Children.Add(image);

            var titleLabel = new Label
            {
                Margin = new Thickness(15, 0, 0, 0),
                Text = title,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.Black,
                FontSize = 20,
                FontFamily = (string)GetStaticResource("Poppins-Medium")
            };
            row.Children.Add(titleLabel);

            var hoursLabel = new Label
            {
                Text = hours,
                VerticalOptions = LayoutOptions.Center,
                TextColor = (Color)GetStaticResource("ColorOrange"),
                FontSize = 20,
                FontFamily = (string)GetStaticResource("Poppins-Medium")
            };
            row.Children.Add(hoursLabel);

            return row;
        }

        private object GetStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            // The application indexer throws if the key is missing there too, and the callers'
            // casts throw if the value has another type.
            return Application.Current.Resources[key];
        }
    }
}
