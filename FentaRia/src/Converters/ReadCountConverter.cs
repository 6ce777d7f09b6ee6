using System;
using System.Globalization;
using Xamarin.Forms;

namespace FentaRia.Converters
{
    /// <summary>
    /// Shows an unread count: bound to a flag it says whether there is anything unread, bound to
    /// text it gives the count, or nothing when the count is zero.
    /// </summary>
    public class ReadCountConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int.TryParse(System.Convert.ToString(value), out int count);

            if (targetType == typeof(bool))
                return count > 0;

            return count > 0 ? count.ToString() : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
