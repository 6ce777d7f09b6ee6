/*
 * Builds one list row for the practice list: a grid with a profile image on the left and, on the
 * right, the practice name above a distance-in-km line, all wrapped in a NativeViewCell. The row's
 * values come from bindings to the Image, name and distance properties of the cell's binding
 * context. A tap on the row invokes the command found on lstDefaultPractice's binding context and
 * passes it the row's item.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Default_Medical_Practice
{
    public partial class DefaultPracticePage : ContentPage
    {
        /// <summary>
        /// Returns a single cell made from the template rather than the template itself, typed as
        /// object.
        /// </summary>
        private object CreateLocationItemView()
        {
            // The lambda is the template's factory and runs when CreateContent is called below.
            var data = new DataTemplate(() =>
            {
                // One 90-unit row; the 25:75 star columns give the image a quarter of the width,
                // so a 400-wide row splits into 100 and 300.
                var grid = new Grid
                {
                    RowDefinitions = {
                    new RowDefinition { Height = 90}
                },
                    ColumnDefinitions = {
                    new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(75, GridUnitType.Star) }
                },

                };


                var tap = new TapGestureRecognizer();
                // The source is the list view, so the path reads the command from the list's
                // binding context instead of the row item; lstDefaultPractice must already exist
                // when this runs.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.LstDefaultPractice_ItemTapped", source: lstDefaultPractice));
                // The path "." passes the whole row item as the command parameter.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                grid.GestureRecognizers.Add(tap);

                var img = new CustomControl.NativeProfileImage
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    HeightRequest = 70,
                    WidthRequest = 70 
                };
                img.SetBinding(Image.SourceProperty, "Image");
                img.Aspect = Aspect.Fill;
                img.SetValue(Grid.RowProperty,0);
                img.SetValue(Grid.ColumnProperty,0);
                grid.Children.Add(img);

                var stackLayout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Orientation = StackOrientation.Vertical,
                    
                    Margin = new Thickness(Device.OnPlatform(0, -10, 0), Device.OnPlatform(0, -1, 0), 0, 0),
                    Spacing = Device.OnPlatform(7, 4, 0 )
                };
                stackLayout.SetValue(Grid.RowProperty, 0);
                stackLayout.SetValue(Grid.ColumnProperty, 1);
               

                var name = new Label
                {
                    FontSize = 16,
                    FontFamily = (string)Xamarin.Forms.Application.Current.Resources["Poppins-Medium"],
                    TextColor = Color.FromRgb(77,77,77),
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                name.SetBinding(Label.TextProperty, "name");
                name.LineBreakMode = LineBreakMode.WordWrap;
                stackLayout.Children.Add(name);

                var disStack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Center ,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                // The converter from the app resources decides from distance whether the distance
                // and km pair is shown at all.
                disStack.SetBinding(StackLayout.IsVisibleProperty,new Binding("distance", converter:(Xamarin.Forms.Application.Current.Resources["DoubleToBooleanConverter"] as IValueConverter )));
                var distance = new Label
                {
                    FontSize = 16,
                    TextColor = Color.FromRgb(00, 168, 182),
                    FontFamily = (string)Xamarin.Forms.Application.Current.Resources["Poppins-Medium"],
                    HorizontalOptions = LayoutOptions.Start
                };
                // The distance is shown to one decimal place, so 3.456 appears as 3.5.
                distance.SetBinding(Label.TextProperty, new Binding("distance",stringFormat:"{0:0.0}"));
                disStack.Children.Add(distance);
                var km = new Label
                {
                    Text = "km",
                    FontSize = 16,
                    TextColor = Color.FromRgb(00, 168, 182),
                    FontFamily = (string)Xamarin.Forms.Application.Current.Resources["Poppins-Medium"],
                    HorizontalOptions = LayoutOptions.Start
                };
                disStack.Children.Add(km);
                stackLayout.Children.Add(disStack);
                grid.Children.Add(stackLayout);

                return new CustomControl.NativeViewCell
                {
                    View = grid
                };
            });



            // Runs the factory once and returns the resulting NativeViewCell.
            return data.CreateContent();
        }
    }
}
