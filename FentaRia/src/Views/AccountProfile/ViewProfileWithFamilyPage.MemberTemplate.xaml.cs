/*
 * Builds the row template for a family-member list: each row is a swipe view whose right-hand
 * Delete item and tap gesture both invoke commands on the FamilyList element's BindingContext, not
 * on the row's own item. A white card holds a two-column grid. The grid shows full name and
 * relation on one line, then date of birth and gender, between two separators. Each label binds to
 * a property of the row's data item, so the template only works with items that expose FullName,
 * Relation, DOB, Gender and IsArrow.
 */
using System.Collections.Generic;
using FentaRia.ViewModels.Login;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.AccountProfile
{
    public partial class ViewProfileWithFamilyPage : ContentPage
    {
        private DataTemplate CreateFamilyMemberTemplate()
        {
            // The factory runs once for each row that is created, so every row gets its own
            // controls and bindings rather than sharing one visual tree.
            return new DataTemplate(() =>
            {
                var deleteItem = new SwipeItem
                {
                    Text = "Delete",
                    BackgroundColor = Color.FromHex("#FF6600")
                };
                // The row's BindingContext is the member, so the delete command is reached through
                // the list's BindingContext.
                deleteItem.SetBinding(MenuItem.CommandProperty, new Binding("BindingContext.MemberDeletedCommand", source: FamilyList));
                // The parameter is the swipe item's own BindingContext, read through a
                // Self-relative binding, so the command receives that context object rather than
                // the list's.
                deleteItem.SetBinding(MenuItem.CommandParameterProperty, new Binding("BindingContext", source: RelativeBindingSource.Self));

                // Close makes the swipe view close again once Delete is invoked.
                var swipeItems = new SwipeItems
                {
                    SwipeBehaviorOnInvoked = SwipeBehaviorOnInvoked.Close
                };
                swipeItems.Add(deleteItem);

                var grid = new Grid
                {
                    RowSpacing = 0,
                    Padding = new Thickness(5, 0, 5, 0),
                    BackgroundColor = Color.Transparent
                };
                // Four auto-height rows: top separator, name/relation line, date-of-birth/gender
                // line, bottom separator.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // Both columns are 5-star, so each gets 5/(5+5), that is half of the row width.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });

                var topSeparator = new BoxView
                {
                    BackgroundColor = Color.FromHex("#E2E4EB"),
                    HeightRequest = 1,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 0, 0, 15)
                };
                Grid.SetRow(topSeparator, 0);
                Grid.SetColumn(topSeparator, 0);
                // Spanning both columns lets the separator run across the full card width.
                Grid.SetColumnSpan(topSeparator, 2);
                grid.Children.Add(topSeparator);

                var fullNameLabel = new Label
                {
                    StyleClass = new List<string> { "txt-navy", "txt-4-medium", "txt-ver-ali-center", "txt-hor-ali-start" },
                    Margin = new Thickness(20, 5, 0, 5)
                };
                // Left column pairs with a right column label; start/end alignment style classes
                // push the two texts to opposite edges.
                fullNameLabel.SetBinding(Label.TextProperty, new Binding("FullName", BindingMode.OneWay));
                Grid.SetRow(fullNameLabel, 1);
                Grid.SetColumn(fullNameLabel, 0);
                grid.Children.Add(fullNameLabel);

                var relationLabel = new Label
                {
                    StyleClass = new List<string> { "txt-teal", "txt-4-medium", "txt-ver-ali-center", "txt-hor-ali-end" },
                    Margin = new Thickness(0, 5, 20, 5)
                };
                relationLabel.SetBinding(Label.TextProperty, "Relation");
                Grid.SetRow(relationLabel, 1);
                Grid.SetColumn(relationLabel, 1);
                grid.Children.Add(relationLabel);

                var dobLabel = new Label
                {
                    StyleClass = new List<string> { "txt-navy", "txt-4-medium", "txt-ver-ali-center", "txt-hor-ali-start" },
                    Margin = new Thickness(20, 10, 0, 17)
                };
                // The date is shown as a two-digit day, the full month name and a four-digit year.
                dobLabel.SetBinding(Label.TextProperty, new Binding("DOB", stringFormat: "{0:dd MMMM yyyy}"));
                Grid.SetRow(dobLabel, 2);
                Grid.SetColumn(dobLabel, 0);
                grid.Children.Add(dobLabel);

                var genderLabel = new Label
                {
                    StyleClass = new List<string> { "txt-teal", "txt-4-medium", "txt-ver-ali-center", "txt-hor-ali-end" },
                    Margin = new Thickness(0, 10, 20, 17)
                };
                genderLabel.SetBinding(Label.TextProperty, "Gender");
                Grid.SetRow(genderLabel, 2);
                Grid.SetColumn(genderLabel, 1);
                grid.Children.Add(genderLabel);

                var bottomSeparator = new BoxView
                {
                    BackgroundColor = Color.FromHex("#E2E4EB"),
                    HeightRequest = 1,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 10, 0, 0)
                };
                // The bottom separator is visible only for items whose IsArrow value is true, so
                // rows can end without a divider.
                bottomSeparator.SetBinding(VisualElement.IsVisibleProperty, "IsArrow");
                Grid.SetRow(bottomSeparator, 3);
                Grid.SetColumn(bottomSeparator, 0);
                Grid.SetColumnSpan(bottomSeparator, 2);
                grid.Children.Add(bottomSeparator);

                var container = new StackLayout
                {
                    BackgroundColor = Color.White
                };
                container.Children.Add(grid);
                // A tap on the card opens the member's edit page through MemberEditCommand.
                var editTap = new TapGestureRecognizer();
                editTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.MemberEditCommand", source: FamilyList));
                // The "." path binds to the row's item itself, so the edit command receives the
                // member object.
                editTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                container.GestureRecognizers.Add(editTap);

                // The Delete item sits on the right side, and the white card is the swipeable
                // content.
                var swipeView = new SwipeView
                {
                    Padding = new Thickness(0),
                    RightItems = swipeItems,
                    Content = container
                };
                // The swipe view is the root of each generated row.
                return swipeView;
            });
        }
    }
}
