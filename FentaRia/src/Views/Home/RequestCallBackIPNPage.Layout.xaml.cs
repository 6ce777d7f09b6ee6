/*
 * Lays out the request-callback form in code: a header with a back button, full name and mobile
 * fields, a Today/Tomorrow/Next Day tab row, a horizontal carousel of time slots and a bottom
 * button. Each field stacks a shadow frame, a white input frame, an entry and a check image, so
 * the static helpers return new views on every call and the two fields share styling without
 * sharing instances. Visibility, colours, enabled state and commands all come from string
 * bindings. Entry text and focus events and tab taps go to handler methods such as
 * entryFullName_TextChanged and TodayTab_Tapped.
 */
using FentaRia.Behaviors;
using FentaRia.ContentViews;
using FentaRia.CustomControl;
using Refit;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    public partial class RequestCallBackIPNPage : ContentPage
    {
        /// <summary>
        /// Holds both fields and their error labels, so binding its visibility to
        /// IsStkUserDataVisible shows or hides the whole group at once.
        /// </summary>
        private StackLayout stkUserData;
        private Frame frameFullName;
        private BorderlessEntry entryFullName;
        private Image imgFullName;
        /// <summary>
        /// Error labels start as a single space and sit directly under their field inside
        /// stkUserData.
        /// </summary>
        private Label lblErrorFullName;
        private Frame frameMobile;
        private BorderlessEntry entryMobile;
        private Image imgMobile;
        private Label lblErrorMobile;
        /// <summary>
        /// Only Today's text colour is bound. Tomorrow and Next Day labels stay fixed at ColorBlue,
        /// while all three underline colours come from bindings.
        /// </summary>
        private Label txtToday;
        private BoxView todayUnderline;
        private Label tomorrowTab;
        private BoxView tomorrowUnderline;
        private Label nextDayTab;
        private BoxView nextDayUnderline;
        /// <summary>
        /// Items come from Slots and are templated by SlotTemplateLoader, which is handed this page
        /// as root.
        /// </summary>
        private CarouselView timeSlots;
        /// <summary>
        /// Enabled state and background colour are bound separately, so the view model must update
        /// both to keep them consistent.
        /// </summary>
        private Button btnCallBack;

        private static T FromResources<T>(string key)
        {
            // Throws if the key is missing from the application resources or holds a value of
            // another type, so every key used here must be defined before this page is built.
            return (T)Application.Current.Resources[key];
        }

        /// <summary>
        /// Builds the whole page in code; the string bindings only take effect once a binding
        /// context supplying those property names is set.
        /// </summary>
        private void InitializeComponent()
        {
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, false);
            BackgroundColor = Color.White;

            var rootGrid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0)
            };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = Device.RuntimePlatform == Device.iOS ? 100 : 60 });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var backButton = new BackButtonContentView();
            Grid.SetRow(backButton, 0);
            if (Device.RuntimePlatform == Device.iOS || Device.RuntimePlatform == Device.Android)
            {
                backButton.Margin = new Thickness(-10, -5, -10, 0);
            }
            backButton.SetValue(BackButtonContentView.TitleTextProperty, "Request Callback");
            backButton.SetValue(BackButtonContentView.ImageProperty, ImageSource.FromFile("BackArrow"));
            backButton.SetValue(BackButtonContentView.ImageHeaderProperty, ImageSource.FromFile("bgheader"));
            backButton.SetBinding(BackButtonContentView.ClickCommandProperty, "BackButton_Command");
            rootGrid.Children.Add(backButton);

            var contentStack = new StackLayout();
            Grid.SetRow(contentStack, 1);

            var logo = new Image
            {
                Source = ImageSource.FromFile("fentaRialogo"),
                HeightRequest = 40,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 160,
                Aspect = Aspect.Fill,
                Margin = new Thickness(0, 20, 0, 20)
            };
            Grid.SetRow(logo, 2);
            contentStack.Children.Add(logo);

            var formStack = new StackLayout();
            Grid.SetRow(formStack, 3);

            stkUserData = new StackLayout { Padding = new Thickness(20, 10) };
            stkUserData.SetBinding(VisualElement.IsVisibleProperty, "IsStkUserDataVisible");

            Thickness entryMargin = Device.RuntimePlatform == Device.iOS
                ? new Thickness(8, 0, 0, 0)
                : new Thickness(8, -5, 0, -5);

            // Full name
            var fullNameContainer = new Grid();
            fullNameContainer.Children.Add(CreateShadowFrame());

            frameFullName = CreateInputFrame();
            var fullNameStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            var fullNameGrid = new Grid { HeightRequest = 35 };

            entryFullName = new BorderlessEntry { TextColor = Color.Black };
            entryFullName.TextChanged += entryFullName_TextChanged;
            entryFullName.Unfocused += entryFullName_Unfocused;
            entryFullName.Focused += entryFullName_Focused;
            entryFullName.Margin = entryMargin;
            entryFullName.Placeholder = "Full Name";
            entryFullName.PlaceholderColor = Color.FromHex("#C0C0C0");
            entryFullName.ReturnType = ReturnType.Next;
            entryFullName.SetBinding(Entry.TextProperty, "LastName");
            entryFullName.FontFamily = FromResources<string>("Poppins-Medium");
            entryFullName.FontSize = 17;
            Grid.SetRow(entryFullName, 0);
            Grid.SetColumn(entryFullName, 0);
            Grid.SetColumnSpan(entryFullName, 2);
            fullNameGrid.Children.Add(entryFullName);

            imgFullName = CreateCheckImage();
            imgFullName.SetBinding(VisualElement.IsVisibleProperty, "IsImgFullNameVisible");
            fullNameGrid.Children.Add(imgFullName);

            fullNameStack.Children.Add(fullNameGrid);
            frameFullName.Content = fullNameStack;
            fullNameContainer.Children.Add(frameFullName);
            stkUserData.Children.Add(fullNameContainer);

            lblErrorFullName = CreateErrorLabel();
            stkUserData.Children.Add(lblErrorFullName);

            // Mobile number
            var mobileContainer = new Grid { Margin = new Thickness(0, 10, 0, 0) };
            mobileContainer.Children.Add(CreateShadowFrame());

            frameMobile = CreateInputFrame();
            var mobileStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            var mobileGrid = new Grid { HeightRequest = 35 };

            entryMobile = new BorderlessEntry { TextColor = Color.Black };
            entryMobile.TextChanged += entryMobile_TextChanged;
            entryMobile.Unfocused += entryMobile_Unfocused;
            entryMobile.Keyboard = Keyboard.Telephone;
            entryMobile.Focused += entryMobile_Focused;
            entryMobile.Margin = entryMargin;
            entryMobile.Placeholder = "Mobile Number";
            entryMobile.PlaceholderColor = Color.FromHex("#C0C0C0");
            entryMobile.ReturnType = ReturnType.Next;
            entryMobile.SetBinding(Entry.TextProperty, "LastName");
            entryMobile.FontFamily = FromResources<string>("Poppins-Medium");
            entryMobile.FontSize = 17;
            Grid.SetRow(entryMobile, 0);
            Grid.SetColumn(entryMobile, 0);
            Grid.SetColumnSpan(entryMobile, 2);
            entryMobile.Behaviors.Add(new MobileMaskBehaviour { Mask = "XXX XXX XXX XXX " });
            mobileGrid.Children.Add(entryMobile);

            imgMobile = CreateCheckImage();
            imgMobile.SetBinding(VisualElement.IsVisibleProperty, "IsImgMobileVisible");
            mobileGrid.Children.Add(imgMobile);

            mobileStack.Children.Add(mobileGrid);
            frameMobile.Content = mobileStack;
            mobileContainer.Children.Add(frameMobile);
            stkUserData.Children.Add(mobileContainer);

            lblErrorMobile = CreateErrorLabel();
            stkUserData.Children.Add(lblErrorMobile);

            formStack.Children.Add(stkUserData);

            // Day tabs
            var dayTabs = new Grid();
            dayTabs.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            dayTabs.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            dayTabs.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            dayTabs.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            dayTabs.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });

            var tabsLine = new BoxView
            {
                HeightRequest = 3,
                Margin = new Thickness(0, 5, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.FromHex("#F6F6F9")
            };
            Grid.SetRow(tabsLine, 1);
            Grid.SetColumn(tabsLine, 0);
            Grid.SetColumnSpan(tabsLine, 3);
            dayTabs.Children.Add(tabsLine);

            txtToday = new Label
            {
                Text = "Today",
                Margin = new Thickness(20, 0, 0, 0),
                HorizontalTextAlignment = TextAlignment.Start,
                FontSize = 18,
                FontFamily = FromResources<string>("Poppins-Bold")
            };
            Grid.SetRow(txtToday, 0);
            Grid.SetColumn(txtToday, 0);
            txtToday.SetBinding(Label.TextColorProperty, "TxtTodayTextColor");
            var todayTap = new TapGestureRecognizer();
            todayTap.Tapped += TodayTab_Tapped;
            txtToday.GestureRecognizers.Add(todayTap);
            dayTabs.Children.Add(txtToday);

            todayUnderline = new BoxView
            {
                Margin = new Thickness(20, 5, 0, 0),
                HeightRequest = 3,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50,
                HorizontalOptions = LayoutOptions.Start
            };
            Grid.SetRow(todayUnderline, 1);
            Grid.SetColumn(todayUnderline, 0);
            todayUnderline.SetBinding(VisualElement.BackgroundColorProperty, "TodayUnderlineBgColor");
            dayTabs.Children.Add(todayUnderline);

            tomorrowTab = new Label
            {
                Text = "Tomorrow",
                TextColor = FromResources<Color>("ColorBlue"),
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 18,
                FontFamily = FromResources<string>("Poppins-Bold")
            };
            Grid.SetRow(tomorrowTab, 0);
            Grid.SetColumn(tomorrowTab, 1);
            var tomorrowTap = new TapGestureRecognizer();
            tomorrowTap.Tapped += TomorrowTab_Tapped;
            tomorrowTab.GestureRecognizers.Add(tomorrowTap);
            dayTabs.Children.Add(tomorrowTab);

            tomorrowUnderline = new BoxView
            {
                Margin = new Thickness(0, 5, 0, 0),
                HeightRequest = 3,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 80,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(tomorrowUnderline, 1);
            Grid.SetColumn(tomorrowUnderline, 1);
            tomorrowUnderline.SetBinding(VisualElement.BackgroundColorProperty, "TomorrowUnderlineBgColor");
            dayTabs.Children.Add(tomorrowUnderline);

            nextDayTab = new Label
            {
                Margin = new Thickness(0, 0, 20, 0),
                Text = "Next Day",
                TextColor = FromResources<Color>("ColorBlue"),
                HorizontalTextAlignment = TextAlignment.End,
                FontSize = 18,
                FontFamily = FromResources<string>("Poppins-Bold")
            };
            Grid.SetRow(nextDayTab, 0);
            Grid.SetColumn(nextDayTab, 2);
            var nextDayTap = new TapGestureRecognizer();
            nextDayTap.Tapped += NextDayTab_Tapped;
            nextDayTab.GestureRecognizers.Add(nextDayTap);
            dayTabs.Children.Add(nextDayTab);

            nextDayUnderline = new BoxView
            {
                Margin = new Thickness(0, 5, 20, 0),
                HeightRequest = 3,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 70,
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetRow(nextDayUnderline, 1);
            Grid.SetColumn(nextDayUnderline, 2);
            nextDayUnderline.SetBinding(VisualElement.BackgroundColorProperty, "NextDayUnderlineBgColor");
            dayTabs.Children.Add(nextDayUnderline);

            formStack.Children.Add(dayTabs);

            // Time slots
            var slotsScroll = new ScrollView { VerticalScrollBarVisibility = ScrollBarVisibility.Never };

            timeSlots = new CarouselView
            {
                HeightRequest = 200,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                IsScrollAnimated = true,
                Margin = new Thickness(20, 5, 5, 5),
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal)
            };
            timeSlots.SetBinding(ItemsView.ItemsSourceProperty, "Slots");
            timeSlots.ItemTemplate = new DataTemplate(new SlotTemplateLoader { root = this }.LoadDataTemplate);

            slotsScroll.Content = timeSlots;
            formStack.Children.Add(slotsScroll);

            contentStack.Children.Add(formStack);
            rootGrid.Children.Add(contentStack);

            btnCallBack = new Button
            {
                Text = "Request Callback",
                FontSize = 20,
                Margin = new Thickness(20, 0, 20, 20),
                TextColor = Color.White,
                HeightRequest = 52,
                FontFamily = FromResources<string>("Poppins-Bold"),
                CornerRadius = 10
            };
            btnCallBack.SetBinding(VisualElement.IsEnabledProperty, "IsBtnCallBackEnabled");
            Grid.SetRow(btnCallBack, 2);
            btnCallBack.SetBinding(Button.CommandProperty, "BtnCallBack_Clicked");
            btnCallBack.SetBinding(VisualElement.BackgroundColorProperty, "BtnCallBackBackgroundColor");
            rootGrid.Children.Add(btnCallBack);

            Content = rootGrid;
        }

        /// <summary>
        /// Every field container is a grid with no row or column definitions, so all its children
        /// share one cell and are drawn in the order they were added.
        /// </summary>
        private static CustomEntryFrame CreateShadowFrame()
        {
            // Added first to each field container so it sits underneath the white input frame in
            // the same cell, showing only as a faint shadow at 0.08 opacity.
            var shadowFrame = new CustomEntryFrame
            {
                BackgroundColor = Color.FromHex("#F0F0F0"),
                CornerRadius = 0,
                Margin = new Thickness(0, 0, 0, 0),
                Opacity = 0.08,
                Padding = new Thickness(0),
                HasShadow = true
            };
            // Row 0 and column 0 match the input frame added next, which therefore covers this
            // frame.
            Grid.SetRow(shadowFrame, 0);
            Grid.SetColumn(shadowFrame, 0);
            return shadowFrame;
        }

        /// <summary>
        /// Returns a new frame on each call because a view can belong to only one parent.
        /// </summary>
        private static Frame CreateInputFrame()
        {
            return new Frame
            {
                BorderColor = FromResources<Color>("GrayFrameBorderColor"),
                BackgroundColor = Color.White,
                CornerRadius = 0,
                HasShadow = false,
                Padding = new Thickness(5, 5, 5, 5)
            };
        }

        private static Image CreateCheckImage()
        {
            // Column 1 overlaps the right end of the entry, which spans columns 0 and 1, so the
            // check mark shows inside the field.
            var checkImage = new Image
            {
                Source = ImageSource.FromFile("ic_check1"),
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 8, 8, 10),
                HeightRequest = 17,
                WidthRequest = 17
            };
            Grid.SetRow(checkImage, 0);
            Grid.SetColumn(checkImage, 1);
            Grid.SetColumnSpan(checkImage, 1);
            return checkImage;
        }

        private static Label CreateErrorLabel()
        {
            // A single space rather than empty text keeps one line of height reserved, so showing
            // an error doesn't shift the fields below.
            return new Label
            {
                FontFamily = FromResources<string>("Poppins-Medium"),
                Text = " ",
                IsVisible = true,
                TextColor = Color.FromHex("#FF6600"),
                FontSize = 12,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
        }
    }
}
