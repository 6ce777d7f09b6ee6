/*
 * Shows "Today" when the bound DateTime equals today at midnight, otherwise passes the date
 * through. Any time other than midnight never matches, a non-DateTime value throws on the cast,
 * and ConvertBack throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace FentaRia.UtilityClasses
{
    public class DateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var date = (DateTime)value;
            if (date.Equals(DateTime.Today))
                return "Today";
            else
                return date;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
