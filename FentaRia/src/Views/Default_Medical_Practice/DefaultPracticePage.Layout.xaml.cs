/*
 * Builds the default-practice selection page in code on one outer grid. The header has a
 * background, back, logo and help images and a search bar that only forwards taps. Below it sit a
 * practice list with infinite scroll, a not-found message, and a skeleton list drawn over both
 * while loading. Rows 2–4 hold a sign-in prompt, a sign-in link and an empty stack, but those rows
 * have zero height and the first two start hidden.
 */
using FentaRia.Converters;
using FentaRia.CustomControl;
using FentaRia.UtilityClasses;
using OpenNETCF.IoC;
using Refit;
using System;
using System.Linq;
using System.Net.Http;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Extended;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Skeleton;
using Xamarin.Forms.Skeleton.Animations;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Default_Medical_Practice
{
    public partial class DefaultPracticePage : ContentPage
    {
        /// <summary>
        /// Assigned in InitializeComponent; SignInText and SignInView start hidden.
        /// </summary>
        private Grid DefaultPracticeViewGrid;
        private Image imgBack;
        private Image imgLogo;
        private Image imgNeedHelp;
        private Grid gridSearchPractice;
        private Label lblSuggestions;
        private ListView lstDefaultPractice;
        private Label SignInText;
        private StackLayout SignInView;

        public DefaultPracticePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the whole view tree in code.
        /// </summary>
        private void InitializeComponent()
        {
            var surfaceColor = Color.FromHex("#FCFCFC");
            var purpleColor = Color.FromHex("#5705DB");
            var navyColor = Color.FromHex("#030D4F");
            var orangeColor = Color.FromHex("#FF6600");

            Resources = new ResourceDictionary
            {
                { "DoubleToBooleanConverter", new StringToBooleanConverter() },
                { "imageConverter", new ImageUrlToImageConverter() }
            };
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, false);
            BackgroundColor = Color.White;

            DefaultPracticeViewGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                Padding = new Thickness(0),
                Margin = new Thickness(0, 0, 0, 2),
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = new GridLength(0) },
                    new RowDefinition { Height = new GridLength(0) },
                    new RowDefinition { Height = new GridLength(0) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) }
                }
            };

            // Header: background, back button, logo, help button and search bar
            var headerGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                Margin = OnPlatformValue(new Thickness(15, 35, 7.5, 0), new Thickness(15, 0, 7.5, 0)),
                BackgroundColor = Color.Transparent,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(45) },
                    new RowDefinition { Height = new GridLength(55) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(50) },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(58) }
                }
            };
            Grid.SetRow(headerGrid, 0);
            Grid.SetColumnSpan(headerGrid, 2);

            var backgroundImage = new Image
            {
                Source = "bg",
                Margin = new Thickness(-45, 0, -45, 0),
                IsVisible = true,
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(backgroundImage, 0);
            Grid.SetRowSpan(backgroundImage, 2);
            Grid.SetColumn(backgroundImage, 0);
            Grid.SetColumnSpan(backgroundImage, 3);
            headerGrid.Children.Add(backgroundImage);

            imgBack = new Image
            {
                IsVisible = true,
                WidthRequest = 25,
                Source = "BackArrow",
                Margin = new Thickness(10),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(imgBack, 0);
            Grid.SetColumn(imgBack, 0);
            var backTap = new TapGestureRecognizer();
            backTap.SetBinding(TapGestureRecognizer.CommandProperty, "BackButton_Clicked");
            imgBack.GestureRecognizers.Add(backTap);
            headerGrid.Children.Add(imgBack);

            imgLogo = new Image
            {
                BackgroundColor = Color.Transparent,
                Source = "fentaRialogo",
                Margin = new Thickness(5, 7, 5, 7)
            };
            Grid.SetRow(imgLogo, 0);
            Grid.SetColumn(imgLogo, 1);
            headerGrid.Children.Add(imgLogo);

            imgNeedHelp = new Image
            {
                BackgroundColor = Color.Transparent,
                IsVisible = true,
                WidthRequest = 35,
                Source = "Home_icon_help",
                Margin = new Thickness(10, 10, 21, 10),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(imgNeedHelp, 0);
            Grid.SetColumn(imgNeedHelp, 2);
            var helpTap = new TapGestureRecognizer();
            helpTap.SetBinding(TapGestureRecognizer.CommandProperty, "RequestHelp_TappedCommand");
            imgNeedHelp.GestureRecognizers.Add(helpTap);
            headerGrid.Children.Add(imgNeedHelp);

            var searchGrid = new Grid
            {
                HeightRequest = 35,
                Margin = new Thickness(10, 0, 20, 15),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumnSpan(searchGrid, 3);
            Grid.SetRow(searchGrid, 1);

            searchGrid.Children.Add(new CustomFrame
            {
                HeightRequest = 35,
                CornerRadius = 0,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = surfaceColor,
                HasShadow = true,
                Padding = new Thickness(0)
            });

            searchGrid.Children.Add(new Frame
            {
                IsVisible = OnPlatformValue(true, false),
                HeightRequest = 35,
                CornerRadius = 0,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = surfaceColor,
                HasShadow = false,
                Padding = new Thickness(0),
                Margin = new Thickness(0, 0, -5, 0)
            });

            var searchStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HeightRequest = 30
            };
            var searchStackTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            searchStackTap.SetBinding(TapGestureRecognizer.CommandProperty, "Search_Tapped");
            searchStack.GestureRecognizers.Add(searchStackTap);

            searchStack.Children.Add(new Image
            {
                Source = "ic_search",
                Margin = new Thickness(10, 0, 0, 0),
                HeightRequest = 20,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 20,
                Aspect = Aspect.Fill
            });

            var searchLabel = new Label
            {
                Text = "Search Medical Centre",
                BackgroundColor = Color.Transparent,
                TextColor = GetAppResource<Color>("ColorPinkSwan"),
                FontFamily = GetAppResource<string>("Poppins-Medium"),
                Margin = new Thickness(22, 0, 1, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = 14,
                VerticalTextAlignment = TextAlignment.Center
            };
            var searchLabelTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            searchLabelTap.SetBinding(TapGestureRecognizer.CommandProperty, "Search_Tapped");
            searchLabel.GestureRecognizers.Add(searchLabelTap);
            searchStack.Children.Add(searchLabel);

            searchGrid.Children.Add(searchStack);
            headerGrid.Children.Add(searchGrid);
            DefaultPracticeViewGrid.Children.Add(headerGrid);

            // Practice selection area
            gridSearchPractice = new Grid
            {
                ColumnSpacing = 0,
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                BackgroundColor = Color.White,
                Margin = new Thickness(0, 0, 0, 0),
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(88, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(6, GridUnitType.Star) }
                }
            };
            Grid.SetRow(gridSearchPractice, 1);
            Grid.SetColumn(gridSearchPractice, 0);
            Grid.SetColumnSpan(gridSearchPractice, 2);
            gridSearchPractice.SetBinding(Grid.RowSpacingProperty, "GridSearchPracticeRowSpan");

            var titleLabel = new Label
            {
                Text = "Select a default practice to begin registration",
                FontSize = 20,
                TextColor = purpleColor,
                Margin = new Thickness(0, 10, 0, 0),
                FontFamily = GetAppResource<string>("Poppins-Bold"),
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(titleLabel, 0);
            Grid.SetColumn(titleLabel, 1);
            gridSearchPractice.Children.Add(titleLabel);

            lblSuggestions = new Label
            {
                Text = "Suggestions near you",
                Margin = new Thickness(0, 15, 15, 0),
                FontSize = 20,
                TextColor = navyColor,
                FontFamily = GetAppResource<string>("Poppins-Bold"),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(lblSuggestions, 1);
            Grid.SetColumn(lblSuggestions, 1);
            Grid.SetColumnSpan(lblSuggestions, 2);
            gridSearchPractice.Children.Add(lblSuggestions);

            lstDefaultPractice = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = Color.White,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                SeparatorVisibility = SeparatorVisibility.None,
                SeparatorColor = Color.Transparent,
                HasUnevenRows = true,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                Margin = new Thickness(0, 5, 0, 10),
                ItemTemplate = new DataTemplate(CreateLocationItemView),
                Footer = new StackLayout()
            };
            Grid.SetRow(lstDefaultPractice, 2);
            Grid.SetColumn(lstDefaultPractice, 1);
            lstDefaultPractice.SetBinding(ItemsView<Cell>.ItemsSourceProperty, "ListOfLocations");
            var infiniteScroll = new InfiniteScrollBehavior();
            infiniteScroll.SetBinding(InfiniteScrollBehavior.IsLoadingMoreProperty, "IsBusy");
            lstDefaultPractice.Behaviors.Add(infiniteScroll);
            gridSearchPractice.Children.Add(lstDefaultPractice);

            var notFoundStack = new StackLayout { Spacing = 7 };
            Grid.SetRow(notFoundStack, 2);
            Grid.SetColumn(notFoundStack, 1);
            notFoundStack.SetBinding(VisualElement.IsVisibleProperty, "LocationDataNotFound");
            notFoundStack.Children.Add(new Label
            {
                Text = "\nCan't find your centre?",
                Margin = new Thickness(0, -10, 0, 0),
                TextColor = orangeColor,
                FontSize = 16,
                FontFamily = GetAppResource<string>("Poppins-Regular"),
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            });
            notFoundStack.Children.Add(new Label
            {
                Text = "Search by Postcode or Suburb above.",
                Margin = new Thickness(0, 0, 0, 0),
                TextColor = orangeColor,
                FontSize = 16,
                FontFamily = GetAppResource<string>("Poppins-Regular"),
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                LineHeight = 1
            });
            gridSearchPractice.Children.Add(notFoundStack);

            var shimmerBackground = new Grid { BackgroundColor = Color.White };
            Grid.SetRow(shimmerBackground, 2);
            Grid.SetColumn(shimmerBackground, 1);
            shimmerBackground.SetBinding(VisualElement.IsVisibleProperty, "LocationShimmerListVisible");
            gridSearchPractice.Children.Add(shimmerBackground);

            IMarkupExtension<BaseAnimation> shimmerAnimation = new DefaultAnimationExtension { Source = AnimationTypes.Fade };
            var shimmerList = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                SeparatorVisibility = SeparatorVisibility.None,
                BackgroundColor = Color.White,
                IsPullToRefreshEnabled = false,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                HasUnevenRows = true,
                SelectionMode = ListViewSelectionMode.Single,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = OnPlatformValue(new Thickness(0, 0, 0, 0), new Thickness(0, 10, 0, 0)),
                ItemTemplate = new DataTemplate(new LocationShimmerItemTemplate { root = this }.LoadDataTemplate)
            };
            Grid.SetRow(shimmerList, 2);
            Grid.SetColumn(shimmerList, 1);
            shimmerList.SetBinding(VisualElement.IsVisibleProperty, "LocationShimmerListVisible");
            shimmerList.SetBinding(ItemsView<Cell>.ItemsSourceProperty, "LocationShimmerDataList");
            shimmerList.SetValue(Xamarin.Forms.Skeleton.Skeleton.IsParentProperty, true);
            shimmerList.SetBinding(Xamarin.Forms.Skeleton.Skeleton.IsBusyProperty, "LocationShimmerListVisible");
            shimmerList.SetValue(Xamarin.Forms.Skeleton.Skeleton.AnimationProperty, shimmerAnimation.ProvideValue(null));
            gridSearchPractice.Children.Add(shimmerList);

            DefaultPracticeViewGrid.Children.Add(gridSearchPractice);

            // Sign in prompt
            SignInText = new Label
            {
                FontSize = 20,
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, 5, 0, 10),
                Text = "*Register or Sign in to Book \nand manage your \ndoctor's appointment",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontFamily = GetAppResource<string>("Poppins-Medium"),
                TextColor = orangeColor,
                VerticalTextAlignment = TextAlignment.Center,
                IsVisible = false,
                BackgroundColor = Color.White
            };
            Grid.SetRow(SignInText, 2);
            Grid.SetColumn(SignInText, 0);
            Grid.SetColumnSpan(SignInText, 2);
            DefaultPracticeViewGrid.Children.Add(SignInText);

            SignInView = new StackLayout { IsVisible = false };
            Grid.SetRow(SignInView, 3);
            Grid.SetColumn(SignInView, 0);
            Grid.SetColumnSpan(SignInView, 2);

            var haveAccountSpan = new Span
            {
                Text = "Have an account?  ",
                TextColor = purpleColor,
                FontSize = 22,
                FontFamily = GetAppResource<string>("Poppins-Bold")
            };
            var signInSpan = new Span
            {
                Text = "Sign In",
                TextDecorations = TextDecorations.Underline,
                TextColor = orangeColor,
                FontSize = 22,
                FontFamily = GetAppResource<string>("Poppins-Bold")
            };
            var signInTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            signInTap.SetBinding(TapGestureRecognizer.CommandProperty, "SignIn_Tapped");
            signInTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            signInSpan.GestureRecognizers.Add(signInTap);

            var signInFormatted = new FormattedString();
            signInFormatted.Spans.Add(haveAccountSpan);
            signInFormatted.Spans.Add(signInSpan);

            SignInView.Children.Add(new Label
            {
                FontSize = 22,
                VerticalTextAlignment = TextAlignment.Start,
                FormattedText = signInFormatted
            });
            DefaultPracticeViewGrid.Children.Add(SignInView);

            var bottomStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.Start,
                Margin = OnPlatformValue(new Thickness(45, -10, 35, 20), new Thickness(20, -10, 20, 10))
            };
            Grid.SetRow(bottomStack, 4);
            Grid.SetColumn(bottomStack, 0);
            Grid.SetColumnSpan(bottomStack, 2);
            DefaultPracticeViewGrid.Children.Add(bottomStack);

            Content = DefaultPracticeViewGrid;
        }

        private static T GetAppResource<T>(string key)
        {
            // Throws if the key is missing from the application resources or holds another type,
            // so every font and colour key used here must be defined before this page is built.
            return (T)Application.Current.Resources[key];
        }

        /// <summary>
        /// Unlike the search page's helper, there is no third argument for other platforms.
        /// </summary>
        private static T OnPlatformValue<T>(T iOS, T android)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    return iOS;
                case Device.Android:
                    return android;
                default:
                    // Any platform other than iOS or Android gets default(T): a zero Thickness for
                    // margins and false for IsVisible, so such elements show no margin or stay
                    // hidden.
                    return default(T);
            }
        }
    }
}
