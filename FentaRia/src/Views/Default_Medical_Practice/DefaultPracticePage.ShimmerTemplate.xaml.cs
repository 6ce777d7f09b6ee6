/*
 * Builds the placeholder list cell shown for a location row while data loads. The cell is a
 * one-row grid with a square frame on the left and two stacked bars on the right. Each placeholder
 * binds the skeleton IsBusy attached property to the row's IsBusy value and takes its skeleton
 * colour from the "SimmerGrayColor" resource. Each call to LoadDataTemplate returns a new cell,
 * and FindResource resolves that colour by searching parentValues first, then the application
 * resources.
 */
#pragma warning disable
namespace FentaRia.Views.Default_Medical_Practice {
	using Xamarin.Forms;
	
	
	public partial class DefaultPracticePage : ContentPage {
		private sealed class LocationShimmerItemTemplate {
			
			internal object[] parentValues;
			
			internal DefaultPracticePage root;
			
			public LocationShimmerItemTemplate() {
			}
			
			internal object LoadDataTemplate() {
				var viewCell = new global::FentaRia.CustomControl.NativeViewCell();
				
				var grid = new Grid();
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(90) });
				// The 25/75 star widths give the frame a quarter of the row width and the bars
				// three quarters.
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(75, GridUnitType.Star) });
				
				var frame = new Frame {
					HasShadow = false,
					Padding = new Thickness(0),
					WidthRequest = 70,
					HeightRequest = 70,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center
				};
				Grid.SetRow(frame, 0);
				Grid.SetColumn(frame, 0);
				frame.SetBinding(global::Xamarin.Forms.Skeleton.Skeleton.IsBusyProperty, new Binding("IsBusy"));
				// The key must resolve to a Color in a parent's or the application's resources,
				// because the cast unboxes whatever FindResource returns.
				frame.SetValue(global::Xamarin.Forms.Skeleton.Skeleton.BackgroundColorProperty, (Color)FindResource("SimmerGrayColor"));
				grid.Children.Add(frame);
				
				var stackLayout = new StackLayout {
					Orientation = StackOrientation.Vertical,
					VerticalOptions = LayoutOptions.Center
				};
				Grid.SetRow(stackLayout, 0);
				Grid.SetColumn(stackLayout, 1);
				// Platforms other than iOS and Android keep the default StackLayout spacing and
				// margin.
				switch (Device.RuntimePlatform) {
					case Device.iOS:
						stackLayout.Spacing = 7;
						stackLayout.Margin = new Thickness(0, -1, 0, 0);
						break;
					case Device.Android:
						stackLayout.Spacing = 4;
						// On Android the bars also move 10 units left, toward the frame.
						stackLayout.Margin = new Thickness(-10, -1, 0, 0);
						break;
				}
				
				var TopboxView = new BoxView { HeightRequest = 20 };
				TopboxView.SetBinding(global::Xamarin.Forms.Skeleton.Skeleton.IsBusyProperty, new Binding("IsBusy"));
				TopboxView.SetValue(global::Xamarin.Forms.Skeleton.Skeleton.BackgroundColorProperty, (Color)FindResource("SimmerGrayColor"));
				stackLayout.Children.Add(TopboxView);
				
				var BottomBoxView = new BoxView { HeightRequest = 20 };
				BottomBoxView.SetBinding(global::Xamarin.Forms.Skeleton.Skeleton.IsBusyProperty, new Binding("IsBusy"));
				BottomBoxView.SetValue(global::Xamarin.Forms.Skeleton.Skeleton.BackgroundColorProperty, (Color)FindResource("SimmerGrayColor"));
				stackLayout.Children.Add(BottomBoxView);
				
				grid.Children.Add(stackLayout);
				viewCell.View = grid;
				return viewCell;
			}
			
			private object FindResource(string key) {
				// Entries are checked in array order, and the first VisualElement whose resources
				// hold the key wins. Entries that are not VisualElements are skipped.
				if (parentValues != null) {
					foreach (var parent in parentValues) {
						if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
							return value;
					}
				}
				// The lookup falls back to the application resources and returns null when there
				// is no current application or the key is absent there too.
				if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
					return appValue;
				return null;
			}
		}
	}
}
