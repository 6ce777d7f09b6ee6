/*
 * Builds the appointment-booking page, hands it to a new BookAppointmentViewModel as binding
 * context, and has that view model show placeholders and reload data each time the page appears.
 * It also builds, in code, a month header template for TimeSlotModel items: the month name with an
 * orange bar that shows only for the highlighted item. Fonts and colours come from FindResource,
 * which checks page resources before application resources.
 */
using FentaRia.ContentViews;
using FentaRia.Models;
using FentaRia.ViewModels;
using FentaRia.ViewModels.BookingAppointment;
using FentaRia.Views.Home.BookAppointment;
using FentaRia.Views.Home.NewPatient;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookAppointmentPage : ContentPage
    {

        public BookAppointmentPage()
        {
            InitializeComponent();
            // Appearing fires after construction, so the handler's cast of BindingContext finds
            // the view model set on the next line.
            this.Appearing += BookAppointmentPage_Appearing;
            BindingContext = new BookAppointmentViewModel(this);
        }

        /// <summary>
        /// Runs on every appearance, not only the first: placeholders are switched on before
        /// RefreshData reloads the data.
        /// </summary>
        private void BookAppointmentPage_Appearing(object sender, EventArgs e)
        {
            (this.BindingContext as BookAppointmentViewModel).ShowPlaceholdersCommand.Execute(true);
            (this.BindingContext as BookAppointmentViewModel).RefreshData.Execute(null);

        }

        // Month header of a time slot: the month name, with an orange bar under the highlighted one.
        private DataTemplate CreateMonthTemplate()
        {
            // The factory runs once per item, so each header gets its own grid, label and bar.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    BackgroundColor = Color.FromRgb(87, 5, 219)
                };
                // A single 30-unit cell holds both the label and the bar; the bar's End alignment
                // places it along the cell's bottom edge.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var monthLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = Color.White,
                    FontSize = 18,
                    FontFamily = (string)FindResource("Poppins-Medium"),
                    Margin = new Thickness(20, 0, 0, 0)
                };
                // Binding paths resolve against each item's binding context, expected to be a
                // TimeSlotModel.
                monthLabel.SetBinding(Label.TextProperty, nameof(TimeSlotModel.Month));
                Grid.SetRow(monthLabel, 0);
                Grid.SetColumn(monthLabel, 0);
                grid.Children.Add(monthLabel);

                var selector = new BoxView
                {
                    StyleId = "Selector1",
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.Start,
                    BackgroundColor = (Color)FindResource("ColorOrange"),
                    HeightRequest = 5,
                    WidthRequest = 60,
                    Margin = new Thickness(20, 0, 0, 0)
                };
                selector.SetBinding(VisualElement.IsVisibleProperty, nameof(TimeSlotModel.IsHeighlighted));
                Grid.SetRow(selector, 0);
                Grid.SetColumn(selector, 0);
                grid.Children.Add(selector);

                // Each grid gets its own name scope, so every item can register "Selector1"
                // without clashing with other items.
                var nameScope = new NameScope();
                NameScope.SetNameScope(grid, nameScope);
                ((INameScope)nameScope).RegisterName("Selector1", selector);

                return grid;
            });
        }

        /// <summary>
        /// Page resources take precedence over application resources, and null is returned when
        /// neither holds the key; for example, a key found only in application resources returns
        /// the application value.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
