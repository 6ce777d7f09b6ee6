using System;
using System.Globalization;
using Xamarin.Forms;

namespace FentaRia.Converters
{
    /// <summary>
    /// Shows the blue unread dot for a notification whose ReadUnreadStatus is not "true"; a read
    /// notification gets no image.
    /// </summary>
    public class BlueDotVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (System.Convert.ToString(value).ToLower() == "true")
                return null;

            return ImageSource.FromFile("dotBlue");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
