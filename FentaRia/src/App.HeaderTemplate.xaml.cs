/*
 * Builds the header layout in code: a grid with a background image, a menu button, a bound logo, a
 * bound notification button, a tappable search bar and a ContentPresenter for the page's own
 * content. The logo and bell bindings read from the templated parent's BindingContext, so each
 * page using this layout supplies Title and IconBell values. Clicks and taps go to OnMenuClick,
 * NotificationTapped and LblSearch_Tapped on App. Resources must already hold ColorPinkSwan and
 * Poppins-Medium when this runs, because they are read through the indexer and cast directly.
 */
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace FentaRia
{
    public partial class App : Application
    {
        private object LoadHeaderTemplate()
        {
            // Shared by both header buttons as their TouchEffect pressed background, so the menu
            // and bell give the same visual feedback.
            var pressedColor = Color.FromHex("#4D4D4D");

            var grid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                BackgroundColor = Color.Transparent
            };
            // iOS gets a 35-unit top margin and Android none; any other platform keeps the grid's
            // default zero margin on every side.
            if (Device.RuntimePlatform == Device.iOS)
                grid.Margin = new Thickness(15, 35, 7.5, 0);
            else if (Device.RuntimePlatform == Device.Android)
                grid.Margin = new Thickness(15, 0, 7.5, 0);
            // Rows are a 45-unit top bar, a 55-unit search row, then all remaining height for page
            // content.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(55) });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            // Two fixed 50-unit outer columns hold the menu and bell buttons, leaving the star
            // column between them for the logo.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });

            // The background's -45 left and right margins stretch it past the grid's side edges.
            var background = new Image
            {
                Source = "bg",
                Margin = new Thickness(-45, 0, -45, 0),
                IsVisible = true,
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // The background spans the top bar and search rows across all three columns, and is
            // added first so the later children draw over it.
            Grid.SetRow(background, 0);
            Grid.SetRowSpan(background, 2);
            Grid.SetColumn(background, 0);
            Grid.SetColumnSpan(background, 3);
            grid.Children.Add(background);

            var imgMenuOption = new ImageButton
            {
                WidthRequest = 80,
                HeightRequest = 80,
                Padding = new Thickness(14),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            imgMenuOption.Source = ImageSource.FromFile("icon_menu");
            Grid.SetRow(imgMenuOption, 0);
            Grid.SetColumn(imgMenuOption, 0);
            // While pressed the button fades to 0.4 opacity on the shared dark background, then
            // returns to transparent.
            TouchEffect.SetPressedOpacity(imgMenuOption, 0.4);
            TouchEffect.SetPressedBackgroundColor(imgMenuOption, pressedColor);
            TouchEffect.SetNormalBackgroundColor(imgMenuOption, Color.Transparent);
            imgMenuOption.Clicked += OnMenuClick;
            grid.Children.Add(imgMenuOption);

            var imgLogo = new Image
            {
                BackgroundColor = Color.Transparent,
                Aspect = Aspect.AspectFit,
                Margin = new Thickness(5, 7, 5, 7)
            };
            Grid.SetRow(imgLogo, 0);
            Grid.SetColumn(imgLogo, 1);
            // The source comes from the templated parent's BindingContext.Title, so a page's Title
            // value, such as a file name string, becomes the logo image rather than text.
            imgLogo.SetBinding(Image.SourceProperty, new Binding("BindingContext.Title", source: RelativeBindingSource.TemplatedParent));
            grid.Children.Add(imgLogo);

            var imgNotification = new ImageButton
            {
                WidthRequest = 80,
                HeightRequest = 80,
                Padding = new Thickness(10),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(imgNotification, 0);
            Grid.SetColumn(imgNotification, 2);
            // Bound like the logo, so a page can change the bell icon by updating IconBell on its
            // BindingContext.
            imgNotification.SetBinding(ImageButton.SourceProperty, new Binding("BindingContext.IconBell", source: RelativeBindingSource.TemplatedParent));
            TouchEffect.SetPressedOpacity(imgNotification, 0.4);
            TouchEffect.SetPressedBackgroundColor(imgNotification, pressedColor);
            TouchEffect.SetNormalBackgroundColor(imgNotification, Color.Transparent);
            imgNotification.Clicked += NotificationTapped;
            grid.Children.Add(imgNotification);

            // The search bar fills row 1 across all columns; its 15-unit bottom margin leaves 40
            // of the row's 55 units for the 35-unit bar.
            var searchGrid = new Grid
            {
                HeightRequest = 35,
                Margin = new Thickness(10, 0, 20, 15),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumnSpan(searchGrid, 3);
            Grid.SetRow(searchGrid, 1);

            // The frame's white fill and ColorPinkSwan border form the bar's outline, with the -5
            // right margin extending it slightly past the search grid.
            var searchFrame = new Frame
            {
                HeightRequest = 35,
                CornerRadius = 8,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.White,
                BorderColor = (Color)Resources["ColorPinkSwan"],
                HasShadow = false,
                Padding = new Thickness(0),
                Margin = new Thickness(0, 0, -5, 0)
            };
            searchGrid.Children.Add(searchFrame);

            var searchStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HeightRequest = 30
            };
            // The stack and the label each get their own recognizer, and both call
            // LblSearch_Tapped, so a tap on the icon as well as on the text opens search.
            var stackTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            stackTap.Tapped += LblSearch_Tapped;
            searchStack.GestureRecognizers.Add(stackTap);

            var searchIcon = new Image
            {
                Source = "ic_search",
                Margin = new Thickness(10, 0, 0, 0),
                HeightRequest = 20,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 20,
                Aspect = Aspect.Fill
            };
            searchStack.Children.Add(searchIcon);

            var lblSearch = new Label
            {
                Text = "Search for Medical Centre",
                BackgroundColor = Color.Transparent,
                TextColor = (Color)Resources["ColorPinkSwan"],
                FontFamily = (string)Resources["Poppins-Medium"],
                Margin = new Thickness(22, 0, 0, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = 14,
                VerticalTextAlignment = TextAlignment.Center
            };
            var labelTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            labelTap.Tapped += LblSearch_Tapped;
            lblSearch.GestureRecognizers.Add(labelTap);
            searchStack.Children.Add(lblSearch);

            searchGrid.Children.Add(searchStack);
            grid.Children.Add(searchGrid);

            // The ContentPresenter fills row 2 across all columns with the page's own content; the
            // -10 top padding shifts that content 10 units toward the search row.
            var presenter = new ContentPresenter
            {
                Padding = new Thickness(0, -10, 0, 0)
            };
            Grid.SetRow(presenter, 2);
            Grid.SetColumnSpan(presenter, 3);
            grid.Children.Add(presenter);

            var view = new ContentView
            {
                BackgroundColor = Color.Transparent,
                Content = grid
            };
            view.SetValue(BindableObject.BindingContextProperty, RelativeBindingSource.TemplatedParent);
            return view;
        }
    }
}
