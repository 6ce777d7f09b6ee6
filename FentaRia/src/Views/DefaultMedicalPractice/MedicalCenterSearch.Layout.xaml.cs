/*
 * Builds the medical-centre search page in code. The header row holds a back button and a search
 * bar that only forwards taps to bound commands. In the body row, the results list, a skeleton
 * placeholder list and a no-results panel overlap in one cell, and view-model bindings show or
 * hide each. Item templates load lazily through loader objects given the template, list, grids and
 * page.
 */
using System;
using FentaRia.ContentViews;
using FentaRia.Converters;
using FentaRia.Models;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.DefaultMedicalPractice;
using Xamarin.Forms;
using Xamarin.Forms.Skeleton;
using Xamarin.Forms.Skeleton.Animations;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.DefaultMedicalPractice
{
    public partial class MedicalCenterSearch : Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// Assigned once in InitializeComponent; every other element built there is a local.
        /// </summary>
        private Frame SearchBox;
        private Label entrySearch;
        private Image imgCancle;
        private ListView lstMedicalCenter;
        private StackLayout imagestack;

        /// <summary>
        /// Shared by the search text and all three "nothing found" labels, so changing it recolours
        /// both.
        /// </summary>
        private static readonly Color AccentColor = Color.FromHex("#5705DB");

        /// <summary>
        /// Picks the value for the current platform; any platform other than iOS or Android gets
        /// other, which defaults to default(T).
        /// </summary>
        private static T OnPlatformValue<T>(T iOS, T android, T other = default)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    return iOS;
                case Device.Android:
                    return android;
                default:
                    return other;
            }
        }

        /// <summary>
        /// Throws if the key is absent or holds a different type.
        /// </summary>
        private static T AppResource<T>(string key)
        {
            return (T)Application.Current.Resources[key];
        }

        /// <summary>
        /// Row 0 is 100 high on iOS, 60 on Android and star elsewhere, since the third argument
        /// replaces default(T).
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary
            {
                { "DoubleToBooleanConverter", new StringToBooleanConverter() },
                { "imageConverter", new ImageUrlToImageConverter() }
            };

            var rootGrid = new Grid();
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = OnPlatformValue(new GridLength(100), new GridLength(60), GridLength.Star) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });

            var backButton = new BackButtonContentView
            {
                Margin = OnPlatformValue(new Thickness(-10, 0, -10, 22), new Thickness(-10, -10, -10, 20))
            };
            Grid.SetRow(backButton, 0);
            Grid.SetColumn(backButton, 0);
            Grid.SetColumnSpan(backButton, 3);
            backButton.SetValue(BackButtonContentView.TitleTextProperty, "");
            backButton.SetValue(BackButtonContentView.ImageProperty, ImageSource.FromFile("BackArrow"));
            backButton.SetValue(BackButtonContentView.ImageHeaderProperty, ImageSource.FromFile("bgheader"));
            backButton.SetBinding(BackButtonContentView.ClickCommandProperty, "Back_Tapped");
            rootGrid.Children.Add(backButton);

            var searchGrid = new Grid
            {
                ColumnSpacing = 0,
                Margin = OnPlatformValue(new Thickness(0, 0, 30, 15), new Thickness(0, 0, 30, 12)),
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.End
            };
            Grid.SetRow(searchGrid, 0);
            Grid.SetColumn(searchGrid, 1);
            Grid.SetColumnSpan(searchGrid, 2);
            searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(65, GridUnitType.Star) });
            searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });

            SearchBox = new Frame
            {
                CornerRadius = 8,
                BackgroundColor = Color.Transparent,
                HeightRequest = OnPlatformValue(8d, 40d, -1d),
                Margin = OnPlatformValue(new Thickness(1, -2, 1, -2), new Thickness(1, 5, 1, 5)),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(SearchBox, 0);
            Grid.SetColumn(SearchBox, 0);
            Grid.SetColumnSpan(SearchBox, 4);
            SearchBox.SetBinding(Frame.BorderColorProperty, "SearchBoxColor");
            var searchBoxTap = new TapGestureRecognizer();
            searchBoxTap.SetBinding(TapGestureRecognizer.CommandProperty, "SearchBox_Tapped");
            SearchBox.GestureRecognizers.Add(searchBoxTap);
            searchGrid.Children.Add(SearchBox);

            var searchIcon = new Image
            {
                Source = ImageSource.FromFile("ic_search"),
                WidthRequest = 17,
                HeightRequest = 17,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(9, 0, 0, 0)
            };
            Grid.SetRow(searchIcon, 0);
            Grid.SetColumn(searchIcon, 0);
            searchGrid.Children.Add(searchIcon);

            entrySearch = new Label
            {
                BackgroundColor = Color.Transparent,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.Center,
                TextColor = AccentColor,
                HorizontalOptions = LayoutOptions.Start,
                Margin = OnPlatformValue(new Thickness(10, 0, 0, 0), new Thickness(10, 0, 0, 0)),
                FontFamily = AppResource<string>("Poppins-Medium"),
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 15
            };
            Grid.SetRow(entrySearch, 0);
            Grid.SetColumn(entrySearch, 1);
            entrySearch.SetBinding(Label.TextProperty, "PlaceText");
            var entrySearchTap = new TapGestureRecognizer();
            entrySearchTap.SetBinding(TapGestureRecognizer.CommandProperty, "SearchBox_Tapped");
            entrySearch.GestureRecognizers.Add(entrySearchTap);
            searchGrid.Children.Add(entrySearch);

            var searchActionFrame = new Frame
            {
                BackgroundColor = Color.Transparent
            };
            Grid.SetRow(searchActionFrame, 0);
            Grid.SetColumn(searchActionFrame, 2);
            Grid.SetColumnSpan(searchActionFrame, 2);
            var searchActionTap = new TapGestureRecognizer();
            searchActionTap.SetBinding(TapGestureRecognizer.CommandProperty, "MedicalPracticeMedicalPracticeSearch");
            searchActionFrame.GestureRecognizers.Add(searchActionTap);
            searchGrid.Children.Add(searchActionFrame);

            imgCancle = new Image
            {
                BackgroundColor = Color.Transparent,
                Source = ImageSource.FromFile("CrossSrch"),
                WidthRequest = 17,
                HeightRequest = 17,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 0, 0)
            };
            imgCancle.SetBinding(VisualElement.IsVisibleProperty, "IsImgCancleVisible");
            Grid.SetRow(imgCancle, 0);
            Grid.SetColumn(imgCancle, 2);
            var cancelTap = new TapGestureRecognizer();
            cancelTap.SetBinding(TapGestureRecognizer.CommandProperty, "MedicalPracticeMedicalPracticeSearch");
            imgCancle.GestureRecognizers.Add(cancelTap);
            searchGrid.Children.Add(imgCancle);

            rootGrid.Children.Add(searchGrid);

            var listGrid = new Grid
            {
                Margin = new Thickness(-5, 0, -10, 0),
                BackgroundColor = Color.Transparent
            };
            Grid.SetRow(listGrid, 1);
            Grid.SetColumn(listGrid, 0);
            Grid.SetColumnSpan(listGrid, 3);
            listGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });
            listGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(95, GridUnitType.Star) });
            listGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
            listGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(90, GridUnitType.Star) });
            listGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });

            var titleLabel = new Label
            {
                TextColor = AppResource<Color>("ColorNavy"),
                BackgroundColor = Color.Transparent,
                Text = "Medical Centres",
                FontSize = 18,
                FontFamily = AppResource<string>("Poppins-Bold"),
                Margin = new Thickness(0, 0, 0, 0),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start
            };
            Grid.SetRow(titleLabel, 0);
            Grid.SetColumn(titleLabel, 1);
            titleLabel.SetBinding(VisualElement.IsVisibleProperty, "IsLableVisible");
            listGrid.Children.Add(titleLabel);

            lstMedicalCenter = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.Transparent,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                SeparatorVisibility = SeparatorVisibility.None,
                SeparatorColor = Color.Transparent,
                Margin = OnPlatformValue(default(Thickness), new Thickness(0, -10, 0, 0)),
                HasUnevenRows = true,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never
            };
            Grid.SetRow(lstMedicalCenter, 1);
            Grid.SetColumn(lstMedicalCenter, 1);
            lstMedicalCenter.SetBinding(ListView.ItemsSourceProperty, "ListOfLocations");
            var medicalCenterTemplate = new DataTemplate();
            var medicalCenterTemplateLoader = new MedicalCenterItemTemplate
            {
                parentValues = new object[] { medicalCenterTemplate, lstMedicalCenter, listGrid, rootGrid, this },
                root = this
            };
            ((Xamarin.Forms.Internals.IDataTemplate)medicalCenterTemplate).LoadTemplate = medicalCenterTemplateLoader.LoadDataTemplate;
            lstMedicalCenter.ItemTemplate = medicalCenterTemplate;
            listGrid.Children.Add(lstMedicalCenter);

            var shimmerList = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                SeparatorVisibility = SeparatorVisibility.None,
                BackgroundColor = Color.White,
                IsPullToRefreshEnabled = false,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                HasUnevenRows = true,
                SelectionMode = ListViewSelectionMode.Single,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = OnPlatformValue(new Thickness(0, -5, 0, 0), new Thickness(0, 10, 0, 0))
            };
            Grid.SetRow(shimmerList, 1);
            Grid.SetColumn(shimmerList, 1);
            shimmerList.SetBinding(VisualElement.IsVisibleProperty, "LocationShimmerListVisible");
            shimmerList.SetBinding(ListView.ItemsSourceProperty, "LocationShimmerDataList");
            shimmerList.SetValue(Xamarin.Forms.Skeleton.Skeleton.IsParentProperty, true);
            shimmerList.SetBinding(Xamarin.Forms.Skeleton.Skeleton.IsBusyProperty, "LocationShimmerListVisible");
            shimmerList.SetValue(Xamarin.Forms.Skeleton.Skeleton.AnimationProperty,
                ((IMarkupExtension<BaseAnimation>)new DefaultAnimationExtension { Source = AnimationTypes.Fade }).ProvideValue(null));
            var shimmerTemplate = new DataTemplate();
            var shimmerTemplateLoader = new LocationShimmerItemTemplate
            {
                parentValues = new object[] { shimmerTemplate, shimmerList, listGrid, rootGrid, this },
                root = this
            };
            ((Xamarin.Forms.Internals.IDataTemplate)shimmerTemplate).LoadTemplate = shimmerTemplateLoader.LoadDataTemplate;
            shimmerList.ItemTemplate = shimmerTemplate;
            listGrid.Children.Add(shimmerList);

            imagestack = new StackLayout
            {
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 0, 0, 0)
            };
            imagestack.SetBinding(VisualElement.IsVisibleProperty, "IsImageStackVisible");
            Grid.SetRow(imagestack, 1);
            Grid.SetColumn(imagestack, 1);

            imagestack.Children.Add(new Label
            {
                Text = "No Medical Centres found.",
                TextColor = AccentColor,
                FontSize = 20,
                FontFamily = AppResource<string>("Poppins-Regular"),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            });
            imagestack.Children.Add(new Label
            {
                Text = "Search again by Postcode or",
                TextColor = AccentColor,
                FontSize = 20,
                FontFamily = AppResource<string>("Poppins-Regular"),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            });
            imagestack.Children.Add(new Label
            {
                Text = "Suburb above",
                TextColor = AccentColor,
                FontSize = 20,
                FontFamily = AppResource<string>("Poppins-Regular"),
                HorizontalOptions = LayoutOptions.Center
            });
            imagestack.Children.Add(new Image
            {
                Source = ImageSource.FromFile("NODataFound"),
                WidthRequest = 500,
                HeightRequest = 260,
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 25, 0, -25)
            });
            listGrid.Children.Add(imagestack);

            rootGrid.Children.Add(listGrid);

            Content = rootGrid;
        }
    }
}
