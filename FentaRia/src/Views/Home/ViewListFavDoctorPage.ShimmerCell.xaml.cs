/*
 * Builds, in code, a list cell of gray placeholder blocks that shimmer while bound data loads: a
 * picture block, two text bars, a thin divider and three blocks along the bottom, all inside a
 * rounded, shadowed frame. CreateShimmerCell lays out the cell, passing each placeholder through
 * WithShimmer and each platform-dependent margin, border or size through PlatformValue.
 * WithShimmer binds the block's busy flag and applies the shared gray color from the application
 * resources. PlatformValue reads Device.RuntimePlatform while the view is built. Each call to
 * CreateShimmerCell builds a new, independent cell.
 */
using FentaRia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Skeleton;

namespace FentaRia.Views.Home
{
    public partial class ViewListFavDoctorPage : ContentPage
    {
        /// <summary>
        /// The loading placeholder row of the regular doctors' shimmer list.
        /// </summary>
        private object CreateShimmerCell()
        {
            // The factory runs at once through CreateContent, so the method returns the built
            // ViewCell itself, typed as object, rather than a reusable DataTemplate; callers must
            // cast the result.
            return new DataTemplate(() =>
            {
                // The whole layout is the View of a single ViewCell, so any binding context the
                // cell receives flows down to every shimmer block.
                return new ViewCell()
                {
                    View = new Grid
                    {
                        RowSpacing = 0,
                        BackgroundColor = Color.White,
                        RowDefinitions =
                        {
                            new RowDefinition
                            {
                                // This single fixed row of 185 units sets the cell's content
                                // height. Everything below must fit inside it: padding 10 on each
                                // side leaves 165, and the iOS frame margin of 5 top and bottom
                                // leaves 155.
                                Height = new GridLength(185)
                            }
                        },

                        Children =
                        {
                            new StackLayout
                            {
                                // The white stack and padding give the white band around the
                                // frame, so the shadow has room to show against the list
                                // background.
                                Padding = new Thickness(10),
                                BackgroundColor = Color.White,
                                Children =
                                {
                                    new CustomControl.CustomFrame
                                    {
                                        // On iOS the frame has a margin of 5 on every side, and on
                                        // Android only on left and right. Other platforms get
                                        // default(T) from PlatformValue, which is a zero Thickness
                                        // and the default Color struct.
                                        Margin = PlatformValue(new Thickness(5, 5, 5, 5), new Thickness(5, 0, 5, 0)),
                                        BorderColor = PlatformValue(Color.Default, Color.White),
                                        Padding = new Thickness(0),
                                        CornerRadius = 8,
                                        HasShadow = true,
                                        VerticalOptions = LayoutOptions.CenterAndExpand,
                                        Content = new Grid
                                        {
                                            RowSpacing = 0,
                                            ColumnSpacing = 0,
                                            Padding = new Thickness(0),
                                            RowDefinitions =
                                            {
                                                new RowDefinition
                                                {
                                                    // The star heights sum to 106, so row 0 gets 41/106
                                                    // (about 39%) of the frame's height. Row 3, at
                                                    // 1/106, is the hairline for the divider.
                                                    Height = new GridLength(41, GridUnitType.Star)
                                                },
                                                new RowDefinition
                                                {
                                                    Height = new GridLength(21, GridUnitType.Star)
                                                },
                                                new RowDefinition
                                                {
                                                    Height = new GridLength(11, GridUnitType.Star)
                                                },
                                                new RowDefinition
                                                {
                                                    Height = new GridLength(1, GridUnitType.Star)
                                                },
                                                new RowDefinition
                                                {
                                                    Height = new GridLength(32, GridUnitType.Star)
                                                }
                                            },

                                            ColumnDefinitions =
                                            {
                                                new ColumnDefinition
                                                {
                                                    // These star widths sum to 100, so the columns take
                                                    // 30%, 50% and 20% of the frame's width.
                                                    Width = new GridLength(30, GridUnitType.Star)
                                                },
                                                new ColumnDefinition
                                                {
                                                    Width = new GridLength(50, GridUnitType.Star)
                                                },
                                                new ColumnDefinition
                                                {
                                                    Width = new GridLength(20, GridUnitType.Star)
                                                }
                                            },
                                            Children =
                                            {
                                                {
                                                    new StackLayout
                                                    {
                                                        // The picture block is added with Add(view, left,
                                                        // right, top, bottom), whose right and bottom are
                                                        // exclusive, so 0,1,0,2 places it in column 0 across
                                                        // rows 0 and 1. The right margin of -5 lets its
                                                        // fixed 90-unit height frame reach 5 units into
                                                        // column 1.
                                                        Children =
                                                        {
                                                            WithShimmer(new Frame
                                                            {
                                                                HasShadow = false,
                                                                Padding = new Thickness(0),
                                                                Margin = new Thickness(15, 15, -5, 0),
                                                                HeightRequest = 90
                                                            })
                                                        }
                                                    },
                                                    0, 1, 0, 2
                                                },
                                                {
                                                    new StackLayout
                                                    {
                                                        // Placed at 1,3,0,2, this stack covers columns 1 and
                                                        // 2 across rows 0 and 1. Its two 20-unit bars with 5
                                                        // spacing are 45 units tall and are centered
                                                        // vertically in that area.
                                                        Orientation = StackOrientation.Vertical,
                                                        VerticalOptions = LayoutOptions.Center,
                                                        HorizontalOptions = LayoutOptions.Fill,
                                                        Spacing = 5,
                                                        Margin = new Thickness(25, 15, 10, 0),
                                                        Children =
                                                        {
                                                            WithShimmer(new BoxView { HeightRequest = 20 }),
                                                            WithShimmer(new BoxView { HeightRequest = 20 })
                                                        }
                                                    },
                                                    1, 3, 0, 2
                                                },
                                                {
                                                    new BoxView { IsVisible = true, Opacity = 0.1, BackgroundColor = Color.Gray, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand },
                                                    0, 3, 3, 4
                                                },
                                                {
                                                    new Grid
                                                    {
                                                        // This bottom grid is added at 0,3,3,5, so it spans
                                                        // all columns across rows 3 and 4. It overlaps the
                                                        // gray divider in row 3, which was added earlier and
                                                        // so lies beneath it. The transparent background
                                                        // keeps that divider visible.
                                                        RowSpacing = 0,
                                                        ColumnSpacing = 0,
                                                        BackgroundColor = Color.Transparent,
                                                        ColumnDefinitions =
                                                        {
                                                            new ColumnDefinition
                                                            {
                                                                // The widths sum to 99.99, giving roughly 32%, 33.7%
                                                                // and 34.3%. Each child is added with Add(view,
                                                                // left, top), one per column in row 0. The middle
                                                                // block asks for 25.5 units on iOS and 25 on
                                                                // Android. Elsewhere it gets -1, the Xamarin.Forms
                                                                // value for no size request, so there it is sized by
                                                                // the layout.
                                                                Width = new GridLength(32, GridUnitType.Star)
                                                            },
                                                            new ColumnDefinition
                                                            {
                                                                Width = new GridLength(33.66, GridUnitType.Star)
                                                            },
                                                            new ColumnDefinition
                                                            {
                                                                Width = new GridLength(34.33, GridUnitType.Star)
                                                            }
                                                        },
                                                        Children =
                                                        {
                                                            {
                                                                WithShimmer(new Grid
                                                                {
                                                                    Padding = 0,
                                                                    Margin = PlatformValue(new Thickness(15, 0, 0, 0), new Thickness(15, 0, 0, 0)),
                                                                    VerticalOptions = LayoutOptions.Center,
                                                                    HeightRequest = 30
                                                                }),
                                                                0, 0
                                                            },
                                                            {
                                                                WithShimmer(new Grid
                                                                {
                                                                    Padding = 0,
                                                                    HorizontalOptions = LayoutOptions.Center,
                                                                    VerticalOptions = LayoutOptions.Center,
                                                                    HeightRequest = PlatformValue(25.5, 25d, -1d),
                                                                    WidthRequest = PlatformValue(25.5, 25d, -1d),
                                                                    Margin = PlatformValue(new Thickness(17, 0, 0, 0), new Thickness(15, 0, 0, 0))
                                                                }),
                                                                1, 0
                                                            },
                                                            {
                                                                WithShimmer(new Grid
                                                                {
                                                                    Padding = 0,
                                                                    Margin = PlatformValue(new Thickness(15, 0, 15, 0), new Thickness(15, 0, 15, 0)),
                                                                    VerticalOptions = LayoutOptions.Center,
                                                                    HeightRequest = 30
                                                                }),
                                                                2, 0
                                                            }
                                                        }
                                                    },
                                                    0, 3, 3, 5
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                };
            }).CreateContent();
        }

        /// <summary>
        /// Returns the same instance it receives, typed as T, so it can wrap a view inline inside
        /// collection initializers. No wrapper is added, so the layout is unchanged.
        /// </summary>
        private static T WithShimmer<T>(T view) where T : View
        {
            // The binding path is just the string IsBusy; nameof checks nothing at runtime. The
            // path resolves against whatever binding context the view inherits from the cell, so
            // the shimmer only toggles if that object exposes an IsBusy property.
            view.SetBinding(Skeleton.IsBusyProperty, nameof(ShimmerModel.IsBusy));
            // Reads the color through App.Current at build time. The application and a Color
            // resource under this key must already exist, or the lookup or cast fails while the
            // cell is being created.
            view.SetValue(Skeleton.BackgroundColorProperty, (Color)App.Current.Resources["SimmerGrayColor"]);
            return view;
        }

        /// <summary>
        /// All three arguments are evaluated before the call, and the choice is made once, when the
        /// view is built. For example, PlatformValue(25.5, 25d, -1d) yields 25.5 on iOS, 25 on
        /// Android and -1 on any other platform.
        /// </summary>
        private static T PlatformValue<T>(T iOS, T android, T other = default(T))
        {
            // Compares against the Device.iOS and Device.Android string constants. Any other
            // runtime platform falls through to the final return.
            if (Device.RuntimePlatform == Device.iOS)
                return iOS;
            if (Device.RuntimePlatform == Device.Android)
                return android;
            // When the caller omits other, this is default(T): a zero Thickness, 0 for a double,
            // or the default Color struct.
            return other;
        }
    }
}
