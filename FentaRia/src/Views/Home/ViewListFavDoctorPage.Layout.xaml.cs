/*
 * Builds the regular-doctors page in code. The header row layers a background image, the title and
 * a back arrow whose tap runs ClosedCommand. The content row holds the doctor list with infinite
 * scrolling, with a white cover and a fading skeleton list on top of it.
 */
using FentaRia.Services;
using FentaRia.ViewModels;
using FentaRia.ViewModels.DoctorDetails;
using OpenNETCF.IoC;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Extended;
using Xamarin.Forms.Skeleton;
using Xamarin.Forms.Skeleton.Animations;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    public partial class ViewListFavDoctorPage : ContentPage
    {
        #region Renderer
        CellOneRenderer objDoctorListRenderer_;
        CellTwoRenderer objDoctorListRendererR_;
        #endregion
        List<DoctorListModel> listDoctor;
        List<RegularDoctorModel> listDoctorregular;
        bool ispopUpDoctorDetailpageIsOpen = false;
        ViewListFavDoctorViewModel objViewListFavDoctorViewModel;

        /// <summary>
        /// imgLogo is a Label showing the title text, and it spans the back arrow's column as well
        /// as its own.
        /// </summary>
        private Label imgLogo;
        private Image imgBack;
        private ListView regularDoctorListView;

        /// <summary>
        /// Builds the page in code. The binding paths are plain strings resolved against the
        /// BindingContext at runtime, so renaming a view-model property breaks them without a
        /// compile error. The shimmer grid and list are added after the doctor list in the same
        /// cell, so they cover it while RegularDoctorsShimmerListVisible is true.
        /// </summary>
        private void InitializeComponent()
        {
            var rootGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                Padding = new Thickness(0),
                BackgroundColor = Color.White
            };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = Device.RuntimePlatform == Device.iOS ? 100 : 60 });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            // Header
            var headerGrid = new Grid();
            Grid.SetRow(headerGrid, 0);
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = Device.RuntimePlatform == Device.iOS ? 100 : 65 });

            var headerFrame = new Frame
            {
                HasShadow = true,
                BackgroundColor = Color.FromHex("#FCFCFC"),
                CornerRadius = 0,
                IsVisible = false
            };
            Grid.SetRow(headerFrame, 0);
            Grid.SetColumn(headerFrame, 0);
            Grid.SetColumnSpan(headerFrame, 4);
            headerGrid.Children.Add(headerFrame);

            var titleGrid = new Grid
            {
                BackgroundColor = Color.Transparent,
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            Grid.SetRow(titleGrid, 0);
            Grid.SetColumn(titleGrid, 0);
            Grid.SetColumnSpan(titleGrid, 4);
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
            titleGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100, GridUnitType.Star) });

            var headerBackground = new Image
            {
                Source = "bgheader",
                Margin = new Thickness(-15, -5, -35, 0),
                BackgroundColor = Color.FromHex("#FCFCFC"),
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(headerBackground, 0);
            Grid.SetColumn(headerBackground, 0);
            Grid.SetColumnSpan(headerBackground, 4);
            titleGrid.Children.Add(headerBackground);

            var headerItemMargin = Device.RuntimePlatform == Device.iOS ? new Thickness(0, 15, 0, 0) : new Thickness(0);

            imgLogo = new Label
            {
                Text = "Regular Doctors",
                Margin = headerItemMargin,
                FontSize = 25,
                TextColor = Color.FromHex("#030D4F"),
                FontFamily = (string)Application.Current.Resources["Poppins-Bold"],
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(imgLogo, 0);
            Grid.SetColumn(imgLogo, 0);
            Grid.SetColumnSpan(imgLogo, 2);
            titleGrid.Children.Add(imgLogo);

            imgBack = new Image
            {
                Margin = headerItemMargin,
                WidthRequest = 28,
                HeightRequest = 28,
                Source = "BackArrow",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(imgBack, 0);
            Grid.SetColumn(imgBack, 0);
            var backTap = new TapGestureRecognizer();
            backTap.SetBinding(TapGestureRecognizer.CommandProperty, "ClosedCommand");
            imgBack.GestureRecognizers.Add(backTap);
            titleGrid.Children.Add(imgBack);

            headerGrid.Children.Add(titleGrid);
            rootGrid.Children.Add(headerGrid);

            // Doctor list
            var contentGrid = new Grid();
            Grid.SetRow(contentGrid, 1);

            regularDoctorListView = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true,
                SelectionMode = ListViewSelectionMode.Single,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            regularDoctorListView.SetBinding(ListView.ItemsSourceProperty, "RegularDoctorsData");
            var infiniteScroll = new InfiniteScrollBehavior();
            infiniteScroll.SetBinding(InfiniteScrollBehavior.IsLoadingMoreProperty, "isBusyRegularDoctors");
            regularDoctorListView.Behaviors.Add(infiniteScroll);
            regularDoctorListView.ItemTemplate = new DataTemplate(CreateFavDoctorCell);
            contentGrid.Children.Add(regularDoctorListView);

            var shimmerBackground = new Grid
            {
                BackgroundColor = Color.White
            };
            shimmerBackground.SetBinding(VisualElement.IsVisibleProperty, "RegularDoctorsShimmerListVisible");
            contentGrid.Children.Add(shimmerBackground);

            // Loading placeholder list
            var shimmerListView = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                HeightRequest = 400,
                SeparatorVisibility = SeparatorVisibility.None,
                BackgroundColor = Color.White,
                IsPullToRefreshEnabled = false,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                HasUnevenRows = true,
                SelectionMode = ListViewSelectionMode.Single,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = Device.RuntimePlatform == Device.iOS ? new Thickness(0, -5, 0, 0) : new Thickness(0, 10, 0, 0)
            };
            shimmerListView.SetBinding(VisualElement.IsVisibleProperty, "RegularDoctorsShimmerListVisible");
            shimmerListView.SetBinding(ListView.ItemsSourceProperty, "RegularDoctorsShimmerDataList");
            shimmerListView.SetValue(Xamarin.Forms.Skeleton.Skeleton.IsParentProperty, true);
            shimmerListView.SetBinding(Xamarin.Forms.Skeleton.Skeleton.IsBusyProperty, "RegularDoctorsShimmerListVisible");
            shimmerListView.SetValue(Xamarin.Forms.Skeleton.Skeleton.AnimationProperty,
                ((IMarkupExtension<BaseAnimation>)new DefaultAnimationExtension { Source = AnimationTypes.Fade }).ProvideValue(null));
            shimmerListView.ItemTemplate = new DataTemplate(CreateShimmerCell);
            contentGrid.Children.Add(shimmerListView);

            rootGrid.Children.Add(contentGrid);
            Content = rootGrid;
        }

    }

}
