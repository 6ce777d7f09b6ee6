/*
 * Builds the item template for a list of appointment types: each item is a navy grid with one
 * 30-unit row holding a white name label and an orange underline bar that shows only while the
 * item is highlighted. Colours and the font are looked up through FindStaticResource, which checks
 * the page's own resources before the application's.
 */
using System.Net.Http;
using FentaRia.CustomControl;
using FentaRia.Models;
using FentaRia.ViewModels;
using FentaRia.ViewModels.DoctorDetails;
using Plugin.Media;
using Plugin.Permissions.Abstractions;
using Thickness = Xamarin.Forms.Thickness;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using LayoutOptions = Xamarin.Forms.LayoutOptions;
using Xamarin.Essentials;
using FentaRia.Services;
using Rg.Plugins.Popup.Services;
using Plugin.Permissions;
using FentaRia.ViewModels.Home;

namespace FentaRia.Views.Home
{
    public partial class MedicalCenterDetails : ContentPage
    {
        /// <summary>
        /// The lambda runs once per displayed item, so every item gets its own grid, name scope and
        /// child views.
        /// </summary>
        private DataTemplate CreateAppointmentTypeTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    BackgroundColor = (Color)FindStaticResource("ColorNavy")
                };
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                // A separate name scope per item lets each copy register "Selector1"; registering
                // the same name twice in one shared scope would fail.
                var nameScope = new NameScope();
                NameScope.SetNameScope(grid, nameScope);

                var nameLabel = new Label
                {
                    TextDecorations = TextDecorations.None,
                    VerticalTextAlignment = TextAlignment.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = Color.White,
                    FontSize = 18,
                    FontFamily = (string)FindStaticResource("Poppins-Medium"),
                    Margin = new Thickness(5, 0, 0, 0)
                };
                // The binding resolves against the item's BindingContext, expected to be an
                // AppointmentTypeModel.
                nameLabel.SetBinding(Label.TextProperty, nameof(AppointmentTypeModel.name));
                Grid.SetRow(nameLabel, 0);
                Grid.SetColumn(nameLabel, 0);
                grid.Children.Add(nameLabel);

                // Shares row 0 and column 0 with the label; VerticalOptions End pins the 5-unit
                // bar to the bottom of the 30-unit row, under the text.
                var selector = new BoxView
                {
                    StyleId = "Selector1",
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.Start,
                    BackgroundColor = (Color)FindStaticResource("ColorOrange"),
                    HeightRequest = 5,
                    Margin = new Thickness(5, 0, 0, 0)
                };
                ((INameScope)nameScope).RegisterName("Selector1", selector);
                // Visibility follows IsHeighlighted, so only highlighted items show the bar.
                selector.SetBinding(VisualElement.IsVisibleProperty, nameof(AppointmentTypeModel.IsHeighlighted));
                Grid.SetRow(selector, 0);
                Grid.SetColumn(selector, 0);
                grid.Children.Add(selector);

                return grid;
            });
        }

        /// <summary>
        /// If the key is missing from both dictionaries, the application dictionary's indexer
        /// throws rather than returning null.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
