using FentaRia.Models;
using Xamarin.Forms;

namespace FentaRia.ContentViews
{
    /// <summary>
    /// One appointment type of a practice: its name and description on a card, bordered in blue
    /// while highlighted; a tap raises AppointmentTypeSelectedCommand with the type.
    /// </summary>
    public class AppointmentTypeView : ContentView
    {
        public event AppointmentTypeSelectedCommandDelegate AppointmentTypeSelectedCommand;

        public AppointmentTypeModel AppointmentType { get; }

        public AppointmentTypeView(AppointmentTypeModel appointmentType)
        {
            AppointmentType = appointmentType;
            BindingContext = appointmentType;

            var name = new Label
            {
                Text = appointmentType?.name,
                TextColor = Color.FromHex("#030D4F"),
                FontSize = 18,
                FontFamily = "Poppins-Medium"
            };
            var description = new Label
            {
                Text = appointmentType?.description,
                TextColor = Color.FromHex("#4D4D4D"),
                FontSize = 14,
                FontFamily = "Poppins-Regular",
                IsVisible = !string.IsNullOrEmpty(appointmentType?.description)
            };

            var frame = new Frame
            {
                HasShadow = false,
                BorderColor = Color.FromHex("#F0F0F0"),
                CornerRadius = 8,
                Padding = new Thickness(15, 10),
                Margin = new Thickness(4),
                Content = new StackLayout { Spacing = 2, Children = { name, description } }
            };

            // The chosen type's card gets a blue border while its IsHeighlighted is true.
            var highlighted = new DataTrigger(typeof(Frame))
            {
                Binding = new Binding(nameof(AppointmentTypeModel.IsHeighlighted)),
                Value = true
            };
            highlighted.Setters.Add(new Setter { Property = Frame.BorderColorProperty, Value = Color.FromHex("#5705DB") });
            frame.Triggers.Add(highlighted);

            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => AppointmentTypeSelectedCommand?.Invoke(AppointmentType);
            frame.GestureRecognizers.Add(tap);

            Content = frame;
        }
    }
}
