/*
 * Builds the profile-and-family page in code: a back-button header, two tappable tabs with bound
 * underline colours, and one content cell where the profile form, the family list and a shimmer
 * placeholder list overlap, each shown or hidden by bound flags. Controls take their data and
 * commands from binding paths on the page's BindingContext, and each profile field takes its own
 * context from a named property.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FentaRia.ContentViews;
using FentaRia.CustomControl;
using FentaRia.GenericControls.Views;
using Xamarin.Forms;
using Xamarin.Forms.Skeleton;
using Xamarin.Forms.Skeleton.Animations;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.AccountProfile
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ViewProfileWithFamilyPage : ContentPage
	{
		private StackLayout MyProfileStk;
		private TextBox MedicareRefNumber;
		private Button btnUpdateProfile;
		private Grid FamilyList1;
		private CollectionView FamilyList;
		private CustomButton btnAddfamily;

		private void InitializeComponent()
		{
			BackgroundColor = Color.White;

			var mainGrid = new Grid
			{
				ColumnSpacing = 0,
				RowSpacing = 0,
				Padding = new Thickness(0)
			};
			RelativeLayout.SetHeightConstraint(mainGrid, Constraint.RelativeToParent(parent => parent.Height));
			RelativeLayout.SetWidthConstraint(mainGrid, Constraint.RelativeToParent(parent => parent.Width));
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(63, GridUnitType.Star) });
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15, GridUnitType.Star) });
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });
			mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
			mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
			mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });

			// Header with back button
			var backButton = new BackButtonContentView
			{
				Margin = new Thickness(-10, 0, -10, 0)
			};
			Grid.SetRow(backButton, 0);
			Grid.SetColumn(backButton, 0);
			Grid.SetColumnSpan(backButton, 3);
			backButton.SetValue(BackButtonContentView.TitleTextProperty, "My Account");
			backButton.SetValue(BackButtonContentView.ImageProperty, ImageSource.FromFile("BackArrow"));
			backButton.SetValue(BackButtonContentView.ImageHeaderProperty, ImageSource.FromFile("bgheader"));
			backButton.SetBinding(BackButtonContentView.ClickCommandProperty, "BackProfileCommand");
			mainGrid.Children.Add(backButton);

			// Tabs
			var tabGrid = new Grid
			{
				Margin = new Thickness(0, 0, 0, 0)
			};
			Grid.SetRow(tabGrid, 1);
			Grid.SetColumn(tabGrid, 0);
			Grid.SetColumnSpan(tabGrid, 3);
			tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
			tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
			tabGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
			tabGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(3.2) });

			var myProfileTab = new Frame
			{
				CornerRadius = 0f,
				HasShadow = false,
				HorizontalOptions = LayoutOptions.Fill,
				Padding = new Thickness(0),
				Margin = new Thickness(0, 0, -5, 0)
			};
			Grid.SetColumn(myProfileTab, 0);
			Grid.SetRow(myProfileTab, 0);
			var myProfileTap = new TapGestureRecognizer();
			myProfileTap.SetBinding(TapGestureRecognizer.CommandProperty, "MyProfileTabCommand");
			myProfileTab.GestureRecognizers.Add(myProfileTap);
			myProfileTab.Content = new Label
			{
				Text = "My Profile",
				StyleClass = new List<string> { "txt-blue", "txt-3-b", "txt-hor-opt-CE", "txt-ver-opt-CE" }
			};
			tabGrid.Children.Add(myProfileTab);

			var myProfileUnderline = new Label
			{
				HorizontalOptions = LayoutOptions.Fill,
				Padding = new Thickness(0),
				Margin = new Thickness(-5, 0, -5, 0)
			};
			Grid.SetColumn(myProfileUnderline, 0);
			Grid.SetRow(myProfileUnderline, 1);
			myProfileUnderline.SetBinding(VisualElement.BackgroundColorProperty, "MyProfileBg");
			tabGrid.Children.Add(myProfileUnderline);

			var familyTab = new Frame
			{
				CornerRadius = 0f,
				HasShadow = false,
				HorizontalOptions = LayoutOptions.Fill,
				Padding = new Thickness(0),
				Margin = new Thickness(-5, 0, 0, 0)
			};
			Grid.SetColumn(familyTab, 1);
			Grid.SetRow(familyTab, 0);
			var familyTap = new TapGestureRecognizer();
			familyTap.SetBinding(TapGestureRecognizer.CommandProperty, "FamilyTabCommand");
			familyTab.GestureRecognizers.Add(familyTap);
			familyTab.Content = new Label
			{
				Text = "Family",
				StyleClass = new List<string> { "txt-orange", "txt-3-b", "txt-hor-opt-CE", "txt-ver-opt-CE" }
			};
			tabGrid.Children.Add(familyTab);

			var familyUnderline = new BoxView
			{
				HorizontalOptions = LayoutOptions.Fill,
				Margin = new Thickness(-5, 0, -5, 0)
			};
			Grid.SetColumn(familyUnderline, 1);
			Grid.SetRow(familyUnderline, 1);
			familyUnderline.SetBinding(VisualElement.BackgroundColorProperty, "FamilyBg");
			tabGrid.Children.Add(familyUnderline);

			mainGrid.Children.Add(tabGrid);

			// Tab content
			var contentGrid = new Grid
			{
				Padding = new Thickness(0, 0, 0, 30)
			};
			Grid.SetRow(contentGrid, 2);
			Grid.SetRowSpan(contentGrid, 3);
			Grid.SetColumn(contentGrid, 0);
			Grid.SetColumnSpan(contentGrid, 3);

			// My profile
			MyProfileStk = new StackLayout
			{
				Margin = new Thickness(10, 15, 10, 0),
				BackgroundColor = Color.Transparent
			};
			Grid.SetRow(MyProfileStk, 0);
			MyProfileStk.SetBinding(VisualElement.IsVisibleProperty, "IsMyProfileVisible");

			var fieldsScroll = new ScrollView
			{
				HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
				VerticalScrollBarVisibility = ScrollBarVisibility.Never
			};
			var fieldsStack = new StackLayout
			{
				Margin = new Thickness(0, 0, 0, 30),
				Spacing = 10
			};

			View AddField(View field, string path)
			{
				field.SetBinding(BindableObject.BindingContextProperty, path);
				fieldsStack.Children.Add(field);
				return field;
			}

			AddField(new TextBox(), "FirstNameField");
			AddField(new TextBox(), "LastNameField");
			AddField(new PickerBox(), "GenderField");
			AddField(new PickerBox(), "IdentityField");
			AddField(new DateBox(), "DateOfBirthField");
			AddField(new TextBox(), "MobileNumberField");
			AddField(new TextBox(), "EmailField");
			AddField(new TextBox(), "ConfirmEmailField");
			AddField(new TextBox(), "MedicareNumberField");
			MedicareRefNumber = new TextBox();
			AddField(MedicareRefNumber, "MedicareRefNumberField");
			AddField(new TextBox(), "MedicareExpiryDateField");

			fieldsScroll.Content = fieldsStack;
			MyProfileStk.Children.Add(fieldsScroll);

			btnUpdateProfile = new Button
			{
				Margin = new Thickness(15, 0, 15, 20),
				HeightRequest = 52,
				Text = "Update Profile",
				TextColor = Color.White,
				FontFamily = (string)Application.Current.Resources["Poppins-Bold"],
				FontSize = 22,
				BackgroundColor = (Color)Application.Current.Resources["ColorBlue"],
				CornerRadius = 10
			};
			btnUpdateProfile.SetBinding(Button.CommandProperty, "UpdateProfileCommand");
			MyProfileStk.Children.Add(btnUpdateProfile);

			contentGrid.Children.Add(MyProfileStk);

			// Family
			FamilyList1 = new Grid
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(0, 20, 0, 0)
			};
			FamilyList1.SetBinding(VisualElement.IsVisibleProperty, "IsFamilyVisible");
			FamilyList1.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
			FamilyList1.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			var noFamilyLabel = new Label
			{
				Text = "No Family Members Added",
				StyleClass = new List<string> { "txt-navy", "txt-2-medium", "txt-hor-opt-CE", "txt-ver-opt-CE", "txt-ver-ali-center" },
				BackgroundColor = Color.Transparent,
				LineBreakMode = LineBreakMode.WordWrap,
				Margin = new Thickness(40, 0, 40, 40)
			};
			Grid.SetRow(noFamilyLabel, 0);
			noFamilyLabel.SetBinding(VisualElement.IsVisibleProperty, "IsNoFamilyVisible");
			FamilyList1.Children.Add(noFamilyLabel);

			FamilyList = new CollectionView
			{
				VerticalScrollBarVisibility = ScrollBarVisibility.Never,
				ItemTemplate = CreateFamilyMemberTemplate()
			};
			Grid.SetRow(FamilyList, 0);
			FamilyList.SetBinding(ItemsView.ItemsSourceProperty, "FamilyMembernewList");
			FamilyList.SetBinding(VisualElement.IsVisibleProperty, "IsFamilyListVisible");
			FamilyList1.Children.Add(FamilyList);

			btnAddfamily = new CustomButton
			{
				Margin = new Thickness(25, 25, 25, 5),
				HeightRequest = 52,
				Text = "Add Family Member",
				TextColor = Color.White,
				FontFamily = (string)Application.Current.Resources["Poppins-Bold"],
				FontSize = 22,
				VerticalOptions = LayoutOptions.EndAndExpand,
				BackgroundColor = Color.FromRgb(87, 5, 219),
				CornerRadius = 10
			};
			Grid.SetRow(btnAddfamily, 1);
			btnAddfamily.SetBinding(Button.CommandProperty, "AddFamilyMember");
			FamilyList1.Children.Add(btnAddfamily);

			contentGrid.Children.Add(FamilyList1);

			// Loading placeholders
			var shimmerBackground = new Grid
			{
				BackgroundColor = Color.White
			};
			shimmerBackground.SetBinding(VisualElement.IsVisibleProperty, "MemberShimmerListVisible");
			contentGrid.Children.Add(shimmerBackground);

			var shimmerList = new ListView(ListViewCachingStrategy.RecycleElement)
			{
				SeparatorVisibility = SeparatorVisibility.None,
				BackgroundColor = Color.White,
				IsPullToRefreshEnabled = false,
				VerticalScrollBarVisibility = ScrollBarVisibility.Never,
				HasUnevenRows = true,
				SelectionMode = ListViewSelectionMode.Single,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			shimmerList.SetBinding(VisualElement.IsVisibleProperty, "MemberShimmerListVisible");
			shimmerList.SetBinding(ListView.ItemsSourceProperty, "MemberShimmerDataList");
			shimmerList.SetValue(Skeleton.IsParentProperty, true);
			shimmerList.SetBinding(Skeleton.IsBusyProperty, "MemberShimmerListVisible");
			shimmerList.SetValue(Skeleton.AnimationProperty,
				((IMarkupExtension<BaseAnimation>)new DefaultAnimationExtension { Source = AnimationTypes.Fade }).ProvideValue(null));
			if (Device.RuntimePlatform == Device.iOS)
			{
				shimmerList.Margin = new Thickness(0, 0, 0, 0);
			}
			else if (Device.RuntimePlatform == Device.Android)
			{
				shimmerList.Margin = new Thickness(0, 10, 0, 0);
			}
			shimmerList.ItemTemplate = new DataTemplate(LoadShimmerTemplate);
			contentGrid.Children.Add(shimmerList);

			mainGrid.Children.Add(contentGrid);

			var rootLayout = new RelativeLayout();
			// The plain list Add keeps the width and height constraints set on mainGrid above.
			((IList<View>)rootLayout.Children).Add(mainGrid);
			Content = rootLayout;
		}

		/// <summary>
		/// The shimmer row of ViewProfileWithFamilyPage.ShimmerRow.xaml: a separator over two rows of
		/// two placeholder bars.
		/// </summary>
		private object LoadShimmerTemplate()
		{
			var grid = new Grid { RowSpacing = 0, Padding = new Thickness(5, 0, 5, 0), BackgroundColor = Color.Transparent };
			for (int i = 0; i < 4; i++)
				grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
			var separator = new BoxView { BackgroundColor = Color.FromHex("#E2E4EB"), HeightRequest = 1, HorizontalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(0, 0, 0, 15) };
			// The separator stays in row 0, above the bars in rows 1 and 2.
			Grid.SetColumnSpan(separator, 2);
			grid.Children.Add(separator);
			for (int row = 1; row <= 2; row++)
			{
				for (int column = 0; column < 2; column++)
				{
					var bar = new BoxView
					{
						HeightRequest = 20,
						WidthRequest = 100,
						HorizontalOptions = column == 0 ? LayoutOptions.Start : LayoutOptions.End,
						Margin = column == 0 ? new Thickness(20, 5, 0, 5) : new Thickness(0, 5, 20, 5)
					};
					// Each bar takes its busy state from the row item's IsBusy rather than from
					// the list's flag.
					bar.SetBinding(Skeleton.IsBusyProperty, "IsBusy");
					bar.SetValue(Skeleton.BackgroundColorProperty, Application.Current.Resources["SimmerGrayColor"]);
					grid.Children.Add(bar, column, row);
				}
			}
			return new NativeViewCell { View = new StackLayout { BackgroundColor = Color.White, Children = { grid } } };
		}
	}
}
