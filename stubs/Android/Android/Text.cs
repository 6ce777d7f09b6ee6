// Stand-in for Mono.Android's smaller namespaces the project calls: Android.Text (HTML to text,
// input types), Android.Util (display metrics, unit conversion), Android.Webkit, Android.Media,
// Android.Net, Android.Animation and the Bluetooth types the beacon binding names.
using System;
using System.Net;
using System.Text.RegularExpressions;
using Android.Runtime;

namespace Android.Text
{
	public enum FromHtmlOptions
	{
		ModeLegacy = 0,
		ModeCompact = 63,
	}

	[Flags]
	public enum InputTypes
	{
		ClassText = 1,
		ClassNumber = 2,
		ClassPhone = 3,
		TextVariationPassword = 128,
		TextVariationVisiblePassword = 144,
		TextFlagCapCharacters = 4096,
	}

	[Register ("android/text/Spanned", "", "Android.Text.ISpannedInvoker")]
	public interface ISpanned : IJavaObject, Java.Interop.IJavaPeerable
	{
	}

	sealed class SpannedString : Java.Lang.Object, ISpanned
	{
		readonly string text;
		public SpannedString (string text) { this.text = text; }
		public override string ToString () => text;
	}

	[Register ("android/text/Html", DoNotGenerateAcw = true)]
	public class Html : Java.Lang.Object
	{
		/// <summary>The displayed text of an HTML fragment: line breaks and paragraphs kept, tags dropped, entities decoded.</summary>
		public static ISpanned FromHtml (string source, [GeneratedEnum] FromHtmlOptions flags)
		{
			// The flags are ignored and no styling spans survive. In compact mode Android
			// separates paragraphs with a single newline, not the two written here.
			var text = Regex.Replace (source ?? "", @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
			text = Regex.Replace (text, @"</p\s*>", "\n\n", RegexOptions.IgnoreCase);
			text = Regex.Replace (text, @"<[^>]*>", "");
			return new SpannedString (WebUtility.HtmlDecode (text));
		}
	}
}

namespace Android.Text.Method
{
	[Register ("android/text/method/LinkMovementMethod", DoNotGenerateAcw = true)]
	public class LinkMovementMethod : Java.Lang.Object
	{
	}
}

namespace Android.Text.Util
{
	[Flags]
	public enum MatchOptions
	{
		WebUrls = 1,
		EmailAddresses = 2,
		PhoneNumbers = 4,
		MapAddresses = 8,
		All = 15,
	}

	[Register ("android/text/util/Linkify", DoNotGenerateAcw = true)]
	public class Linkify : Java.Lang.Object
	{
	}
}

namespace Android.Util
{
	public enum ComplexUnitType
	{
		Px = 0,
		Dip = 1,
		Sp = 2,
		Pt = 3,
		In = 4,
		Mm = 5,
	}

	[Register ("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
	public class DisplayMetrics : Java.Lang.Object
	{
		public DisplayMetrics () { }

		public float Density { get; set; }
		public int DensityDpi { get; set; }
		public int HeightPixels { get; set; }
		public int WidthPixels { get; set; }
		public float ScaledDensity { get; set; }
		public float Xdpi { get; set; }
		public float Ydpi { get; set; }
	}

	[Register ("android/util/TypedValue", DoNotGenerateAcw = true)]
	public class TypedValue : Java.Lang.Object
	{
		public static float ApplyDimension ([GeneratedEnum] ComplexUnitType unit, float value, DisplayMetrics metrics)
		{
			switch (unit) {
			case ComplexUnitType.Px: return value;
			case ComplexUnitType.Dip: return value * metrics.Density;
			case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
			case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
			case ComplexUnitType.In: return value * metrics.Xdpi;
			case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
			default: return 0;
			}
		}
	}
}

namespace Android.Net
{
	[Register ("android/net/Uri", DoNotGenerateAcw = true)]
	public abstract class Uri : Java.Lang.Object
	{
		public static Uri Parse (string uriString) => new StringUri (uriString);

		sealed class StringUri : Uri
		{
			readonly string text;
			public StringUri (string text) { this.text = text; }
			public override string ToString () => text;
		}
	}
}

namespace Android.Webkit
{
	[Register ("android/webkit/WebResourceRequest", "", "Android.Webkit.IWebResourceRequestInvoker")]
	public interface IWebResourceRequest : IJavaObject, Java.Interop.IJavaPeerable
	{
		Android.Net.Uri Url { get; }
	}

	[Register ("android/webkit/WebViewClient", DoNotGenerateAcw = true)]
	public class WebViewClient : Java.Lang.Object
	{
		public WebViewClient () { }

		public virtual bool ShouldOverrideUrlLoading (WebView view, IWebResourceRequest request) => false;
	}

	[Register ("android/webkit/WebView", DoNotGenerateAcw = true)]
	public class WebView : Android.Widget.FrameLayout
	{
		public WebView (Android.Content.Context context) : base (context) { }

		public string Url { get; private set; }
		internal WebViewClient Client { get; private set; }

		/// <summary>
		/// Only records the address. No page is fetched and no WebViewClient callback is raised,
		/// unlike Android.
		/// </summary>
		public virtual void LoadUrl (string url) => Url = url;
		public virtual void SetWebViewClient (WebViewClient client) => Client = client;
	}
}

namespace Android.Media
{
	public enum RingtoneType
	{
		Ringtone = 1,
		Notification = 2,
		Alarm = 4,
	}

	[Register ("android/media/RingtoneManager", DoNotGenerateAcw = true)]
	public class RingtoneManager : Java.Lang.Object
	{
		/// <summary>
		/// Any type other than Ringtone or Alarm gives the notification URI here. Android returns
		/// null for types it does not map, such as a combination of flags.
		/// </summary>
		public static Android.Net.Uri GetDefaultUri ([GeneratedEnum] RingtoneType type) =>
			Android.Net.Uri.Parse ("content://settings/system/" + (type == RingtoneType.Ringtone ? "ringtone" : type == RingtoneType.Alarm ? "alarm_alert" : "notification_sound"));
	}
}

namespace Android.Animation
{
	[Register ("android/animation/StateListAnimator", DoNotGenerateAcw = true)]
	public class StateListAnimator : Java.Lang.Object
	{
		public StateListAnimator () { }
	}
}

namespace Android.Bluetooth
{
	[Register ("android/bluetooth/BluetoothAdapter", DoNotGenerateAcw = true)]
	public sealed class BluetoothAdapter : Java.Lang.Object
	{
		internal BluetoothAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		[Register ("android/bluetooth/BluetoothAdapter$LeScanCallback", "", "Android.Bluetooth.BluetoothAdapter/ILeScanCallbackInvoker")]
		public interface ILeScanCallback : IJavaObject, Java.Interop.IJavaPeerable
		{
			void OnLeScan (BluetoothDevice device, int rssi, byte [] scanRecord);
		}
	}

	[Register ("android/bluetooth/BluetoothDevice", DoNotGenerateAcw = true)]
	public sealed class BluetoothDevice : Java.Lang.Object
	{
		internal BluetoothDevice (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.Bluetooth.LE
{
	[Register ("android/bluetooth/le/ScanResult", DoNotGenerateAcw = true)]
	public sealed class ScanResult : Java.Lang.Object
	{
		internal ScanResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
