/*
 * Formats an opening-hours string "HH:mm:ss-HH:mm:ss" as lower-case 12-hour text, with am/pm as
 * the current culture writes them, so "08:30:00-17:00:00" becomes "08:30am - 05:00pm". A missing
 * part or bad time returns a single space, and ConvertBack returns false.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace FentaRia.UtilityClasses
{
    class OpneingHoursConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                string[] StartEndTime = System.Convert.ToString(value).Split('-');
                return (DateTime.ParseExact(StartEndTime[0], "HH:mm:ss", CultureInfo.InvariantCulture).ToString("hh:mmtt") + " - " + DateTime.ParseExact(StartEndTime[1], "HH:mm:ss", CultureInfo.InvariantCulture).ToString("hh:mmtt")).ToLower();
            }
            catch (Exception)
            {
                return " ";
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }
}
