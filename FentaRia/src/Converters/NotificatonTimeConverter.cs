using System;
using System.Globalization;
using Xamarin.Forms;

namespace FentaRia.Converters
{
    /// <summary>
    /// Shows when a notification arrived: "Today 9.30 am" for today, "Yesterday 9.30 am" for the
    /// day before, otherwise the date as "Mon, 5 Apr 2021". Text that is not a date shows as is.
    /// </summary>
    public class NotificatonTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime dateTime;
            if (value is DateTime date)
                dateTime = date;
            else if (!DateTime.TryParse(System.Convert.ToString(value), out dateTime))
                return value;

            if (dateTime.Date == DateTime.Today)
                return "Today " + dateTime.ToString("h.mm tt").ToLower();
            if (dateTime.Date == DateTime.Today.AddDays(-1))
                return "Yesterday " + dateTime.ToString("h.mm tt").ToLower();

            return dateTime.ToString("ddd, d MMM yyyy");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
