using Xamarin.Forms;

namespace FentaRia.CustomControl
{
    /// <summary>
    /// Date picker with a prompt text (EnterText) for when no date has been chosen yet.
    /// </summary>
    public class DatePickerCtrl : DatePicker
    {
        public static readonly BindableProperty EnterTextProperty =
        BindableProperty.Create(nameof(EnterText), typeof(string), typeof(DatePickerCtrl), default(string));

        public string EnterText
        {
            get { return (string)GetValue(EnterTextProperty); }
            set { SetValue(EnterTextProperty, value); }
        }
    }
}
