/*
 * Label subclass adding an IsUnderlined bindable property, false by default, read and written
 * through GetValue and SetValue so bindings and styles can set it; also nests a practice
 * opening-status enum.
 */
using Xamarin.Forms;

namespace FentaRia.UtilityClasses
{
    public class CustomLabel : Label
    {
        public static readonly BindableProperty IsUnderlinedProperty =
BindableProperty.Create("IsUnderlined", typeof(bool), typeof(CustomLabel), false);

        public enum CurrentMedicalPracticeTimeStatus
        {
            Open=1,
            OpenToday=2,
            Closed=3
        }

        public bool IsUnderlined
        {
            get { return (bool)GetValue(IsUnderlinedProperty); }
            set { SetValue(IsUnderlinedProperty, value); }
        }
    }
}
