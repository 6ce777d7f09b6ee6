/*
 * Binding converter that picks a background image name. A value whose text is "true" in any letter
 * case gives ic_bghealth; everything else, including null, gives ic_framebg. ConvertBack always
 * returns false.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace FentaRia.UtilityClasses
{
    class BooleanToFrameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (System.Convert.ToString(value).ToLower() == "true")
                {
                    return "ic_bghealth";
                }
                else
                {
                    return "ic_framebg";
                }
            }
            catch (Exception)
            {
                return "ic_framebg";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }
}
