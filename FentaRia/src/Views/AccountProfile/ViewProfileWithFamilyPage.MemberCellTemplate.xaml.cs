/*
 * Builds the item template for one family member row in the profile page's list. Each row is a
 * ViewCell holding a two-column grid: the member's name, relation, date of birth and gender are
 * stacked on the left, and an arrow image on the right is shown or hidden by the member's IsArrow
 * value.
 */
using FentaRia.SQLiteDB;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.AccountProfile {
    public partial class ViewProfileWithFamilyPage : ContentPage {

        // Item template for one family member row.
        private DataTemplate CreateFamilyMemberTemplate() {
            // The factory runs once for each cell it creates, so every row gets its own controls,
            // bound to that row's item.
            return new DataTemplate(() => {
                var fullNameLabel = new Label();
                fullNameLabel.SetBinding(Label.TextProperty, new Binding(nameof(UserFamilyMember.FullName), BindingMode.OneWay));

                var relationLabel = new Label();
                relationLabel.SetBinding(Label.TextProperty, new Binding(nameof(UserFamilyMember.Relation), BindingMode.TwoWay));

                var dobLabel = new Label();
                // With no StringFormat or converter, DOB appears in its default string form.
                dobLabel.SetBinding(Label.TextProperty, new Binding(nameof(UserFamilyMember.DOB), BindingMode.TwoWay));

                var genderLabel = new Label();
                genderLabel.SetBinding(Label.TextProperty, new Binding(nameof(UserFamilyMember.Gender), BindingMode.TwoWay));

                var arrowImage = new Image();
                arrowImage.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(UserFamilyMember.IsArrow), BindingMode.TwoWay));

                var details = new StackLayout {
                    Children = { fullNameLabel, relationLabel, dobLabel, genderLabel }
                };

                // The Auto column is sized to the arrow, and the Star column gives the details all
                // remaining width.
                var row = new Grid {
                    ColumnDefinitions = {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };
                row.Children.Add(details, 0, 0);
                row.Children.Add(arrowImage, 1, 0);

                // The grid is wrapped in a ViewCell because a cell-based list needs its template
                // to return a Cell.
                return new ViewCell { View = row };
            });
        }
    }
}
