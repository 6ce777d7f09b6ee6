/*
 * Builds, in code rather than XAML, the list cell that shows one favourite doctor as a rounded,
 * shadowed card. CreateFavDoctorCell nests an outer grid, a card frame and a four-row card grid
 * holding the photo, the name with gender and billing type, a thin divider and the specialisation.
 * Every visible value comes from a binding to the cell's context, and taps on the text areas run
 * the context's OpenDoctorDetailsCommand. Two static helpers supply per-platform values and typed
 * application resources while the tree is built.
 */
using Acr.UserDialogs;
using FentaRia.CustomControl;
using FentaRia.ViewModels;
using FentaRia.ViewModels.DoctorDetails;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    public partial class ViewListFavDoctorPage : ContentPage
    {
        /// <summary>
        /// Picks the iOS or Android value by the running platform; any other platform gets
        /// default(T), so a Thickness becomes zero on every side and a reference type becomes null.
        /// </summary>
        private static T ForPlatform<T>(T iOS, T android)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    return iOS;
                case Device.Android:
                    return android;
                default:
                    return default(T);
            }
        }

        /// <summary>
        /// Application.Current must already be set, and the stored value must really be a T,
        /// because the cast fails on any other type, for example a colour requested as a string.
        /// </summary>
        private static T Resource<T>(string key)
        {
            return (T)Application.Current.Resources[key];
        }

        // Builds one favourite doctor card; the binding context is a RegularDoctorModel.
        private static NativeViewCell CreateFavDoctorCell()
        {
            // Each call creates a new, independent view tree, so cells share nothing except the
            // application resources they read.
            var cell = new NativeViewCell();

            var outerGrid = new Grid
            {
                RowSpacing = 0,
                Padding = ForPlatform(new Thickness(3), new Thickness(3, 3, 3, 3))
            };
            outerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(200) });
            // The 3:90:3 star columns centre the card. After the 3-unit padding, a 360-unit-wide
            // cell leaves 354, so each star unit is about 3.69, giving side gutters of about 11
            // and a card about 332 wide.
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(90, GridUnitType.Star) });
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });

            var cardFrame = new CustomFrame
            {
                Opacity = 1,
                Padding = new Thickness(0),
                HeightRequest = 200,
                CornerRadius = 8,
                Margin = new Thickness(8),
                HasShadow = true,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(cardFrame, 0);
            Grid.SetColumn(cardFrame, 1);
            // The white border is set only on Android; on iOS the frame keeps its default border.
            if (Device.RuntimePlatform == Device.Android)
            {
                cardFrame.BorderColor = Color.White;
            }

            var cardGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Padding = new Thickness(3)
            };
            // The card rows are split 37:37:1:32 out of 107 star units. Rows 0 and 1 hold the
            // photo and details, row 2 is the one-unit divider line, and row 3 holds the
            // specialisation.
            cardGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(37, GridUnitType.Star) });
            cardGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(37, GridUnitType.Star) });
            cardGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            cardGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(32, GridUnitType.Star) });
            // The columns total 100 star units, so the weights read directly as percentages of the
            // card width: 30, 32, 1 and 37.
            cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(32, GridUnitType.Star) });
            cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(37, GridUnitType.Star) });

            // Doctor photo
            var imageStack = new StackLayout
            {
                Padding = new Thickness(15, 15, -8, 0)
            };
            Grid.SetColumn(imageStack, 0);
            Grid.SetRow(imageStack, 0);
            // The photo spans both upper rows, so it is centred against the combined height of the
            // name and info lines rather than a single row.
            Grid.SetRowSpan(imageStack, 2);

            // A fixed 90 by 90 frame with IsClippedToBounds trims the photo to the frame's rounded
            // corners. AspectFill then fills the square and crops whatever overflows.
            var imageFrame = new Frame
            {
                HasShadow = false,
                HeightRequest = 90,
                WidthRequest = 90,
                CornerRadius = 5,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                IsClippedToBounds = true
            };

            var imgDoctor = new NativeProfileImage
            {
                StyleId = "imgDoctor",
                Aspect = Aspect.AspectFill
            };
            imgDoctor.SetBinding(Image.SourceProperty, "Image");

            imageFrame.Content = imgDoctor;
            imageStack.Children.Add(imageFrame);
            cardGrid.Children.Add(imageStack);

            // Name, gender and billing type
            var detailsStack = new StackLayout
            {
                BackgroundColor = Color.Transparent,
                Spacing = 12,
                Margin = new Thickness(25, 16, 0, 0)
            };
            Grid.SetRow(detailsStack, 0);
            Grid.SetRowSpan(detailsStack, 2);
            Grid.SetColumn(detailsStack, 1);
            Grid.SetColumnSpan(detailsStack, 3);

            // The whole details block is a tap target. The command is resolved from the binding
            // context, so a context without OpenDoctorDetailsCommand leaves the tap doing nothing.
            var detailsTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            detailsTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenDoctorDetailsCommand");
            detailsStack.GestureRecognizers.Add(detailsTap);

            // The name wraps to at most two lines and is cut with an ellipsis after that, which
            // keeps long names from pushing the info line out of the fixed-height card.
            var nameLabel = new Label
            {
                BackgroundColor = Color.Transparent,
                MaxLines = 2,
                LineBreakMode = LineBreakMode.TailTruncation,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Start,
                FontFamily = Resource<string>("Poppins-Medium"),
                TextColor = Resource<Color>("ColorNavy"),
                FontSize = 20
            };
            Grid.SetColumnSpan(nameLabel, 3);
            nameLabel.SetBinding(Label.TextProperty, "DoctorName");
            detailsStack.Children.Add(nameLabel);

            var infoLabel = new Label
            {
                BackgroundColor = Color.Transparent,
                MaxLines = 2,
                Margin = ForPlatform(new Thickness(0, 0, 5, 0), new Thickness(0, 0, 0, 0)),
                LineHeight = 1.2,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start
            };
            Grid.SetColumnSpan(infoLabel, 3);

            // The three spans render as one line of text. For example, Gender "Male" and
            // BillingTypeString "Cash" read "Male | Cash". The separator is fixed text, so it
            // still shows when both bound values are empty.
            var infoText = new FormattedString();

            var genderSpan = new Span
            {
                TextColor = Resource<Color>("ColorPacificBlue"),
                FontSize = 15,
                FontFamily = Resource<string>("Poppins-Regular")
            };
            genderSpan.SetBinding(Span.TextProperty, "Gender");
            infoText.Spans.Add(genderSpan);

            var separatorSpan = new Span
            {
                Text = " | ",
                FontSize = 15,
                TextColor = Resource<Color>("ColorPacificBlue"),
                FontFamily = Resource<string>("Poppins-Regular")
            };
            infoText.Spans.Add(separatorSpan);

            var billingSpan = new Span
            {
                FontSize = 15,
                TextColor = Resource<Color>("ColorPacificBlue"),
                FontFamily = Resource<string>("Poppins-Regular")
            };
            billingSpan.SetBinding(Span.TextProperty, "BillingTypeString");
            infoText.Spans.Add(billingSpan);

            infoLabel.FormattedText = infoText;
            detailsStack.Children.Add(infoLabel);
            cardGrid.Children.Add(detailsStack);

            // Divider
            var divider = new BoxView
            {
                Opacity = 0.1,
                BackgroundColor = Color.Gray,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(divider, 2);
            Grid.SetColumnSpan(divider, 5);
            cardGrid.Children.Add(divider);

            // Specialisation
            var specialisationGrid = new Grid();
            Grid.SetRow(specialisationGrid, 3);
            Grid.SetColumnSpan(specialisationGrid, 4);
            specialisationGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100, GridUnitType.Star) });
            specialisationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            // This second recognizer binds to the same command as the details block, so tapping
            // the lower specialisation area also opens the doctor's details.
            var specialisationTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            specialisationTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenDoctorDetailsCommand");
            specialisationGrid.GestureRecognizers.Add(specialisationTap);

            var specialisationLabel = new Label
            {
                BackgroundColor = Color.Transparent,
                MaxLines = 2,
                Margin = ForPlatform(new Thickness(15, 0, 0, 0), new Thickness(15, 0, 0, 7)),
                LineHeight = 1.2,
                TextColor = Color.FromHex("#4D4D4D"),
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 15,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontFamily = Resource<string>("Poppins-Regular")
            };
            Grid.SetRow(specialisationLabel, 0);
            Grid.SetColumn(specialisationLabel, 0);
            specialisationLabel.SetBinding(Label.TextProperty, "Specialisation");

            specialisationGrid.Children.Add(specialisationLabel);
            cardGrid.Children.Add(specialisationGrid);

            // Nothing is attached until every child has been added. The frame holds the card grid,
            // the outer grid holds the frame, and the outer grid becomes the cell's view.
            cardFrame.Content = cardGrid;
            outerGrid.Children.Add(cardFrame);
            cell.View = outerGrid;
            return cell;
        }
    }
}
