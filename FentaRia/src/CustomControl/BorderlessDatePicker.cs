using System;
using Xamarin.Forms;

namespace FentaRia.CustomControl
{
    /// <summary>
    /// Date picker without border that can hold no date: NullableDate stays null until a date is
    /// picked, and a date set on it shows in the picker.
    /// </summary>
    public class BorderlessDatePicker : DatePicker
    {
        public static readonly BindableProperty NullableDateProperty =
        BindableProperty.Create(nameof(NullableDate), typeof(DateTime?), typeof(BorderlessDatePicker), null, BindingMode.TwoWay, propertyChanged: OnNullableDateChanged);

        public BorderlessDatePicker()
        {
            DateSelected += (s, e) => NullableDate = e.NewDate;
        }

        public DateTime? NullableDate
        {
            get { return (DateTime?)GetValue(NullableDateProperty); }
            set { SetValue(NullableDateProperty, value); }
        }

        static void OnNullableDateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var picker = (BorderlessDatePicker)bindable;
            if (newValue is DateTime date && picker.Date != date)
            {
                picker.Date = date;
            }
        }
    }
}
