/*
 * Two one-way binding converters: one maps any value to a bool, the other maps a bool-like value
 * to one of two fixed strings. Both ConvertBack methods just return false.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace FentaRia.UtilityClasses
{
	class StringToBooleanConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{

			// Only a value whose string form is exactly "0" gives false; null becomes an empty
			// string and gives true, as do "00" and "false".
			if (System.Convert.ToString(value) == "0")
				return false;
			else
				return true;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return false;
		}
	}

	class BooleanToStringConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			try
			{
				// ToLower makes the match case-insensitive, so "True" also matches; null becomes
				// "" and takes the second string.
				if (System.Convert.ToString(value).ToLower() == "true")
					return "#FF6600";
				else
					return "#4D4D4D";
			}
			catch (Exception ex)
			{
				return "#4D4D4D";
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return false;
		}
	}
}
