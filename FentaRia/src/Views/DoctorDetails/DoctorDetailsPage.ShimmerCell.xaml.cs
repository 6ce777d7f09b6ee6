/*
 * Builds a placeholder list cell with a square frame on the left and two thin bars on the right,
 * styled as gray skeleton shapes. WithSkeleton binds each shape's skeleton busy flag to IsBusy and
 * gives it the gray color, which SimmerGrayColor looks up first in the page's resources and then
 * in the application's.
 */
using Xamarin.Forms;
using SkeletonExtension = Xamarin.Forms.Skeleton.Skeleton;

namespace FentaRia.Views.DoctorDetails
{
    public partial class DoctorDetailsPage : ContentPage
    {
        /// <summary>
        /// Each call returns a new cell. The 90-unit row fixes the cell height, and the 25:75 star
        /// columns give the frame a quarter of the width.
        /// </summary>
        ViewCell BriefFormat()
        {
            var details = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    WithSkeleton(new BoxView
                    {
                        HeightRequest = 20
                    }),
                    WithSkeleton(new BoxView
                    {
                        HeightRequest = 20
                    })
                }
            };

            // On other platforms the stack keeps its default spacing and zero margin. The left
            // margin of 10 separates the bars from the frame column.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    details.Spacing = 7;
                    details.Margin = new Thickness(10, -1, 0, 0);
                    break;
                case Device.Android:
                    details.Spacing = 4;
                    details.Margin = new Thickness(10, -1, 0, 0);
                    break;
            }

            return new ViewCell
            {
                View = new Grid
                {
                    RowDefinitions =
                    {
                        new RowDefinition { Height = 90}
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition {Width = new GridLength(25,GridUnitType.Star)},
                        new ColumnDefinition {Width = new GridLength(75,GridUnitType.Star)}
                    },
                    Children =
                    {
                        {
                            WithSkeleton(new Frame
                            {
                                HasShadow=false,
                                Padding=0,
                                WidthRequest = 70,
                                HeightRequest = 70,
                                CornerRadius = 5,
                                VerticalOptions =LayoutOptions.Center,
                                HorizontalOptions =LayoutOptions.Center
                            }),
                            0, 0
                        },
                        { details, 1, 0 }
                    }
                }
            };
        }

        T WithSkeleton<T>(T view) where T : View
        {
            // The path "IsBusy" resolves against the binding context the view inherits, so the
            // skeleton toggles only if that context exposes IsBusy.
            view.SetBinding(SkeletonExtension.IsBusyProperty, new Binding("IsBusy"));
            view.SetValue(SkeletonExtension.BackgroundColorProperty, SimmerGrayColor());
            return view;
        }

        Color SimmerGrayColor()
        {
            // A page-level entry takes precedence. If neither dictionary holds the key, the
            // application indexer throws, and either cast throws when the entry is not a Color.
            if (Resources.TryGetValue("SimmerGrayColor", out var color))
                return (Color)color;
            return (Color)Application.Current.Resources["SimmerGrayColor"];
        }
    }
}
