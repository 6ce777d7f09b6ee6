/*
 * Builds the item template for the booking page's day strip. Each item is a fixed-height purple
 * grid holding a bound day label and an orange underline bar, and the bar shows only while the
 * slot's highlight flag is true. Resource lookups check the page's own dictionary before falling
 * back to the application's.
 */
using FentaRia.Models;
using FentaRia.ViewModels.BookingAppointment;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    public partial class BookAppointmentPage : ContentPage
    {
        private DataTemplate CreateDaySlotTemplate()
        {
            // The factory lambda runs for each item the template creates, so every item gets its
            // own grid, label and bar instead of sharing views.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    BackgroundColor = Color.FromRgb(87, 5, 219),
                    RowDefinitions = { new RowDefinition { Height = new GridLength(30) } },
                    ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star } }
                };

                var dayLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    FontSize = 18,
                    FontFamily = (string)FindDaySlotResource("Poppins-Medium"),
                    Margin = new Thickness(20, 0, 3, 0),
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                dayLabel.SetBinding(Label.TextProperty, nameof(TimeSlotModel.day));
                dayLabel.SetBinding(Label.TextColorProperty, nameof(TimeSlotModel.lblDayTextColor));
                Grid.SetRow(dayLabel, 0);
                Grid.SetColumn(dayLabel, 0);
                grid.Children.Add(dayLabel);

                // The bar shares row 0 with the label, and End alignment pins the 5-unit bar to
                // the bottom of the 30-unit row, so it draws under the text.
                var selector = new BoxView
                {
                    StyleId = "Selector1",
                    VerticalOptions = LayoutOptions.End,
                    BackgroundColor = (Color)FindDaySlotResource("ColorOrange"),
                    HeightRequest = 5,
                    Margin = new Thickness(20, 0, 3, 0),
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                selector.SetBinding(VisualElement.IsVisibleProperty, nameof(TimeSlotModel.IsHeighlighted));
                Grid.SetRow(selector, 0);
                Grid.SetColumn(selector, 0);
                grid.Children.Add(selector);

                return grid;
            });
        }

        private object FindDaySlotResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            // If neither dictionary holds the key, this indexer throws instead of returning null,
            // so a missing font or color fails when an item is built.
            return Application.Current.Resources[key];
        }
    }
}
