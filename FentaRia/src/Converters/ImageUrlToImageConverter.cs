using System;
using System.Globalization;
using Xamarin.Forms;

namespace FentaRia.Converters
{
    /// <summary>
    /// Makes an image from a web address; text that is not an absolute address names a bundled
    /// image file, and empty text gives no image.
    /// </summary>
    public class ImageUrlToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var url = value as string;
            if (string.IsNullOrWhiteSpace(url))
                return null;

            if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                return ImageSource.FromUri(uri);

            return ImageSource.FromFile(url);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
