/*
 * Declares an attached StatusBarStyle property for pages, defaulting to StatusBarStyle.Default.
 * Static accessors serve the XAML attached-property syntax, and extension methods let code read or
 * write it through page.On<iOS>(). Those extension forms forward to the static ones through
 * config.Element.
 */
using FentaRia.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Page = Xamarin.Forms.Page;

namespace FentaRia.CustomControl
{
	public static class StatusBar
	{
		public static readonly BindableProperty StatusBarStyleProperty =
		BindableProperty.CreateAttached(
		"StatusBarStyle",
		typeof(StatusBarStyle),
		typeof(Page),
		StatusBarStyle.Default);

		public static void SetStatusBarStyle(BindableObject page, StatusBarStyle value)
		{
			page.SetValue(StatusBarStyleProperty, value);
		}

		public static StatusBarStyle GetStatusBarStyle(BindableObject page)
		{
			return (StatusBarStyle)page.GetValue(StatusBarStyleProperty);
		}

		public static StatusBarStyle GetStatusBarStyle(this IPlatformElementConfiguration<iOS, Page> config)
		{
			return GetStatusBarStyle(config.Element);
		}

		/// <summary>
		/// Returns the same config so further iOS-specific calls can be chained.
		/// </summary>
		public static IPlatformElementConfiguration<iOS, Page> SetStatusBarStyle(this IPlatformElementConfiguration<iOS, Page> config, StatusBarStyle value)
		{
			SetStatusBarStyle(config.Element, value);
			return config;
		}
	}
}
