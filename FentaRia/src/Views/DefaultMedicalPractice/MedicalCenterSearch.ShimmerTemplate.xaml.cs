/*
 * Builds, in code, a list-cell template of grey skeleton placeholders: a 70-unit square frame in a
 * quarter-width column beside two 20-high bars in the remaining three quarters. Each placeholder
 * binds its Skeleton busy flag to IsBusy on the item the cell is bound to, so the shapes follow
 * that item's busy state.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Skeleton;
using FentaRia.CustomControl;
using FentaRia.ViewModels;
using FentaRia.Models;
using Plugin.Settings;
using Rg.Plugins.Popup.Services;
using FentaRia.ContentViews;

namespace FentaRia.Views.DefaultMedicalPractice
{
    public partial class MedicalCenterSearch : ContentPage
    {
        #region Shimmer Template
        /// <summary>
        /// Returns the finished cell typed as object; the grid it builds becomes the cell's view at
        /// the end.
        /// </summary>
        private object LoadDataTemplate()
        {
            Grid main = new Grid();
            NativeViewCell list = new NativeViewCell();
            // Gives the cell its own name scope, separate from the page's.
            NameScope.SetNameScope(list, new NameScope());
            RowDefinition row = new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("90") };
            main.RowDefinitions.Add(row);
            // Star widths split the row 1:3, so a 360-wide cell gives 90 to the image column and
            // 270 to the text column.
            ColumnDefinition col = new ColumnDefinition() { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("25*") };
            ColumnDefinition col1 = new ColumnDefinition() { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("75*") };
            main.ColumnDefinitions.Add(col);
            main.ColumnDefinitions.Add(col1);
            // Looks in the page's resources first; if the key is missing there, the application
            // indexer throws KeyNotFoundException when it is absent there too.
            Color simmerGray = Resources.TryGetValue("SimmerGrayColor", out object pageColor)
                ? (Color)pageColor
                : (Color)Application.Current.Resources["SimmerGrayColor"];
            Frame userimg = new Frame()
            {
                HasShadow = false,
                Padding = 0,
                WidthRequest = 70,
                HeightRequest = 70
            };
            Grid.SetRow(userimg, 0);
            Grid.SetColumn(userimg, 0);
            // The path is resolved at runtime against each cell's binding context, not against
            // this page.
            userimg.SetBinding(Skeleton.IsBusyProperty, nameof(ShimmerModel.IsBusy));
            userimg.VerticalOptions = userimg.HorizontalOptions = LayoutOptions.Center;
            userimg.SetValue(Skeleton.BackgroundColorProperty, simmerGray);

            main.Children.Add(userimg);
            // UWP uses spacing 10, iOS 7 and all other platforms 4; on those other platforms the
            // -10 left margin pulls the bars into the image column.
            StackLayout userStack = new StackLayout()
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Center,
                Spacing = Device.RuntimePlatform == Device.UWP ? 10 : Device.RuntimePlatform == Device.iOS ? 7 : 4,
                Margin = Device.RuntimePlatform == Device.UWP ? new Thickness(10, 10, 10, 10) : Device.RuntimePlatform == Device.iOS ? new Thickness(0, -1, 0, 0) : new Thickness(-10, -1, 0, 0)

            };
            Grid.SetRow(userStack, 0);
            Grid.SetColumn(userStack, 1);
            BoxView namePlaceholder = new BoxView()
            {
                HeightRequest = 20
            };
            namePlaceholder.SetBinding(Skeleton.IsBusyProperty, nameof(ShimmerModel.IsBusy));
            namePlaceholder.SetValue(Skeleton.BackgroundColorProperty, simmerGray);
            userStack.Children.Add(namePlaceholder);
            BoxView orgplaceholder = new BoxView()
            {
                HeightRequest = 20
            };
            orgplaceholder.SetBinding(Skeleton.IsBusyProperty, nameof(ShimmerModel.IsBusy));
            orgplaceholder.SetValue(Skeleton.BackgroundColorProperty, simmerGray);

            userStack.Children.Add(orgplaceholder);
            main.Children.Add(userStack);
            list.View = main;
            return list;
        }
        #endregion
    }



}
