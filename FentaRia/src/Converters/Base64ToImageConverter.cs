using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;

namespace FentaRia.Converters
{
    /// <summary>
    /// Makes an image from a photo sent as base64 text; empty text gives no image.
    /// </summary>
    public class Base64ToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var photoData = value as string;
            if (string.IsNullOrEmpty(photoData))
                return null;

            return ImageSource.FromStream(() => new MemoryStream(System.Convert.FromBase64String(photoData)));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
