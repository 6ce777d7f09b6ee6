/*
 * Builds, in code, a vertical stack of four tappable time-slot rows for the callback request page.
 * LoadDataTemplate creates the stack and calls CreateSlotRow once per slot, in order from morning
 * to evening. Each row takes its visibility and icon from bindings resolved against the inherited
 * binding context. Every row binds the same command path and passes its own slot number as the
 * parameter, so that number alone tells the slots apart.
 */
using Xamarin.Forms;

namespace FentaRia.Views.Home {
    public partial class RequestCallBackPage : global::Xamarin.Forms.ContentPage {
        private sealed class TimeSlotTemplate {
            /// <summary>
            /// Each call builds a new layout tree, so rows are never shared between uses.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var root = new global::Xamarin.Forms.StackLayout();
                root.Children.Add(CreateSlotRow("MorningSlot", "1", "ImgMorningSlot", "imgMorning", "Morning - ", "9 am - 11 am"));
                root.Children.Add(CreateSlotRow("MidDaySlot", "2", "ImgMiddaySlot", "imgMidday", "Midday - ", "11 am - 1 pm"));
                root.Children.Add(CreateSlotRow("AfternoonSlot", "3", "ImgAfternoonSlot", "imgAfternoon", "Afternoon - ", "1 pm - 4 pm"));
                root.Children.Add(CreateSlotRow("EveningSlot", "4", "ImgEveningSlot", "imgEvening", "Evening - ", "4 pm - 7 pm"));
                return root;
            }

            /// <summary>
            /// visibilityPath and imagePath are binding paths; slotNumber is a string command
            /// parameter, e.g. "3" for the afternoon row; title and hours are fixed text.
            /// </summary>
            private static global::Xamarin.Forms.StackLayout CreateSlotRow(string visibilityPath, string slotNumber, string imagePath, string imageName, string title, string hours)
            {
                var row = new global::Xamarin.Forms.StackLayout { Margin = new global::Xamarin.Forms.Thickness(0, 10, 0, 0) };
                // With no source set, the path resolves against the inherited BindingContext, and
                // a false value hides the whole row.
                row.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding(visibilityPath));
                row.SetValue(global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Horizontal);
                row.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(5));
                // Zero spacing leaves the title label's 15-unit left margin as the only gap after
                // the icon.
                row.SetValue(global::Xamarin.Forms.StackLayout.SpacingProperty, 0d);

                var tapGestureRecognizer = new global::Xamarin.Forms.TapGestureRecognizer();
                // All four rows bind "MorningSlotClick", so one command serves every slot.
                tapGestureRecognizer.SetBinding(global::Xamarin.Forms.TapGestureRecognizer.CommandProperty, new global::Xamarin.Forms.Binding("MorningSlotClick"));
                tapGestureRecognizer.SetValue(global::Xamarin.Forms.TapGestureRecognizer.CommandParameterProperty, slotNumber);
                row.GestureRecognizers.Add(tapGestureRecognizer);

                var image = new global::Xamarin.Forms.Image { StyleId = imageName, Aspect = global::Xamarin.Forms.Aspect.AspectFill, HeightRequest = 20, WidthRequest = 20, VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center, HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Center };
                image.SetBinding(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.Binding(imagePath));
                row.Children.Add(image);

                var titleLabel = new global::Xamarin.Forms.Label { Margin = new global::Xamarin.Forms.Thickness(15, 0, 0, 0), Text = title, VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center, FontSize = 20d, TextColor = global::Xamarin.Forms.Color.Black };
                // A dynamic resource re-applies if the dictionary entry changes; a missing key
                // leaves the default font.
                titleLabel.SetDynamicResource(global::Xamarin.Forms.Label.FontFamilyProperty, "Poppins-Medium");
                row.Children.Add(titleLabel);

                var hoursLabel = new global::Xamarin.Forms.Label { Text = hours, VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center, FontSize = 20d };
                // Unlike the fixed black title, the hours colour comes from a resource.
                hoursLabel.SetDynamicResource(global::Xamarin.Forms.Label.TextColorProperty, "ColorOrange");
                hoursLabel.SetDynamicResource(global::Xamarin.Forms.Label.FontFamilyProperty, "Poppins-Medium");
                row.Children.Add(hoursLabel);

                return row;
            }
        }
    }
}
