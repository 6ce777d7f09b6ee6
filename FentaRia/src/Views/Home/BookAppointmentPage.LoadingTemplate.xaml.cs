/*
 * Builds the placeholder cell shown while list data loads: three rounded, shadowed frames in one
 * fixed-size row, each showing the skeleton effect while its item's IsBusy is true, tinted with a
 * color looked up first in page resources, then in application resources.
 */
using FentaRia.Models;
using FentaRia.ViewModels;
using Plugin.Connectivity;
using Plugin.LocalNotification;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    public partial class BookAppointmentPage : ContentPage
    {
        private DataTemplate CreateLoadingTemplate()
        {
            // The factory runs once per cell, so each cell gets its own grid and frames.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    ColumnSpacing = 5,
                    Padding = new Thickness(5),
                    HorizontalOptions = LayoutOptions.Center
                };
                // Total width is 90+96+96 columns, plus two 5-unit gaps, plus 5 padding per side,
                // giving 302.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(53) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(90) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(96) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(96) });

                grid.Children.Add(CreateLoadingFrame(0));
                grid.Children.Add(CreateLoadingFrame(1));
                grid.Children.Add(CreateLoadingFrame(2));

                return new ViewCell { View = grid };
            });
        }

        private Frame CreateLoadingFrame(int column)
        {
            var frame = new Frame
            {
                HasShadow = true,
                CornerRadius = 5
            };
            Grid.SetColumn(frame, column);
            // The path resolves against the cell's BindingContext, the list item.
            frame.SetBinding(Xamarin.Forms.Skeleton.Skeleton.IsBusyProperty, "IsBusy");
            frame.SetValue(Xamarin.Forms.Skeleton.Skeleton.BackgroundColorProperty, FindResourceColor("SimmerGrayColor"));
            return frame;
        }

        private Color FindResourceColor(string key)
        {
            // Page resources win, and application resources are the fallback; the cast throws if
            // the value is not a Color.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (Color)value;
            return (Color)Application.Current.Resources[key];
        }
    }
}
