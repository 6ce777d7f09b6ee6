// Stand-in for the AndroidX and Material component libraries (Xamarin.AndroidX.*,
// Xamarin.Google.Android.Material): notification builder, task stack, compat helpers and the view
// classes renderers build on.
using System;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Core.App
{
	[Register ("androidx/core/app/NotificationCompat", DoNotGenerateAcw = true)]
	public class NotificationCompat : Java.Lang.Object
	{
		[Register ("androidx/core/app/NotificationCompat$Builder", DoNotGenerateAcw = true)]
		public class Builder : Java.Lang.Object
		{
			readonly Notification notification = new Notification ();

			[Obsolete ("use Builder(Context, string)")]
			public Builder (Context context) { }
			public Builder (Context context, string channelId) { notification.ChannelId = channelId; }

			public Builder SetContentTitle (string title)
			{
				notification.Extras.PutString (Notification.ExtraTitle, title);
				return this;
			}

			public Builder SetContentText (string text)
			{
				notification.Extras.PutString (Notification.ExtraText, text);
				return this;
			}

			public Builder SetSmallIcon (int icon)
			{
				notification.Icon = icon;
				return this;
			}

			public Builder SetSound (Android.Net.Uri sound)
			{
				notification.Sound = sound;
				return this;
			}

			public Builder SetAutoCancel (bool autoCancel)
			{
				notification.Flags = autoCancel ? notification.Flags | NotificationFlags.AutoCancel : notification.Flags & ~NotificationFlags.AutoCancel;
				return this;
			}

			public Builder SetContentIntent (PendingIntent intent)
			{
				notification.ContentIntent = intent;
				return this;
			}

			public Builder SetChannelId (string channelId)
			{
				notification.ChannelId = channelId;
				return this;
			}

			public Notification Build ()
			{
				var built = new Notification { ChannelId = notification.ChannelId, ContentIntent = notification.ContentIntent, Icon = notification.Icon, Sound = notification.Sound, Flags = notification.Flags };
				built.Extras = new Android.OS.Bundle (notification.Extras);
				return built;
			}
		}
	}

	/// <summary>Builds the back stack a notification tap opens; its pending intent starts the last intent added.</summary>
	[Register ("androidx/core/app/TaskStackBuilder", DoNotGenerateAcw = true)]
	public sealed class TaskStackBuilder : Java.Lang.Object
	{
		readonly Context context;
		Intent last;

		TaskStackBuilder (Context context) { this.context = context; }

		public static TaskStackBuilder Create (Context context) => new TaskStackBuilder (context);

		/// <summary>
		/// Earlier intents are dropped in this stub; the AndroidX builder keeps every intent added
		/// and puts the earlier ones on the back stack under the last.
		/// </summary>
		public TaskStackBuilder AddNextIntent (Intent nextIntent)
		{
			last = nextIntent;
			return this;
		}

		public PendingIntent GetPendingIntent (int requestCode, int flags) =>
			last == null ? throw new InvalidOperationException ("No intents added to TaskStackBuilder; cannot getPendingIntent") : PendingIntent.GetActivity (context, requestCode, last, (PendingIntentFlags) flags);
	}
}

namespace AndroidX.Core.Content
{
	[Register ("androidx/core/content/ContextCompat", DoNotGenerateAcw = true)]
	public class ContextCompat : Java.Lang.Object
	{
		/// <summary>The app's drawables are blank placeholders in this host.</summary>
		public static Drawable GetDrawable (Context context, int id) => new ColorDrawable (Android.Graphics.Color.Transparent);
	}
}

namespace AndroidX.Core.View
{
	[Register ("androidx/core/view/ViewCompat", DoNotGenerateAcw = true)]
	public class ViewCompat : Java.Lang.Object
	{
		public static void SetElevation (Android.Views.View view, float elevation) => view.Elevation = elevation;
		public static void SetTranslationZ (Android.Views.View view, float translationZ) => view.TranslationZ = translationZ;
	}
}

namespace AndroidX.AppCompat.App
{
	[Register ("androidx/appcompat/app/AppCompatActivity", DoNotGenerateAcw = true)]
	public class AppCompatActivity : Activity
	{
		public AppCompatActivity () { }
		protected AppCompatActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace AndroidX.CardView.Widget
{
	[Register ("androidx/cardview/widget/CardView", DoNotGenerateAcw = true)]
	public class CardView : Android.Widget.FrameLayout
	{
		public CardView (Context context) : base (context) { }
		protected CardView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace AndroidX.ViewPager.Widget
{
	[Register ("androidx/viewpager/widget/ViewPager", DoNotGenerateAcw = true)]
	public class ViewPager : ViewGroup
	{
		public ViewPager (Context context) : base (context) { }
		protected ViewPager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Google.Android.Material.Tabs
{
	[Register ("com/google/android/material/tabs/TabLayout", DoNotGenerateAcw = true)]
	public class TabLayout : global::Android.Widget.HorizontalScrollView
	{
		public TabLayout (Context context) : base (context) { }
		protected TabLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		[Register ("com/google/android/material/tabs/TabLayout$OnTabSelectedListener", "", "Google.Android.Material.Tabs.TabLayout/IOnTabSelectedListenerInvoker")]
		public interface IOnTabSelectedListener : IJavaObject, Java.Interop.IJavaPeerable
		{
			void OnTabReselected (Tab tab);
			void OnTabSelected (Tab tab);
			void OnTabUnselected (Tab tab);
		}

		[Register ("com/google/android/material/tabs/TabLayout$Tab", DoNotGenerateAcw = true)]
		public class Tab : Java.Lang.Object
		{
			public Tab () { }

			public global::Android.Views.View CustomView { get; private set; }
			/// <summary>
			/// A tab not yet in a layout has position 0 here, while the Material Tab reports -1
			/// until it is added.
			/// </summary>
			public int Position { get; internal set; }
			internal int Icon { get; private set; }

			public Tab SetCustomView (global::Android.Views.View view)
			{
				CustomView = view;
				return this;
			}

			/// <summary>No layouts are inflated in this host: the tab gets an empty view.</summary>
			public Tab SetCustomView (int layoutResId)
			{
				CustomView = new global::Android.Widget.FrameLayout (global::Android.App.Application.Context);
				return this;
			}

			public Tab SetIcon (int resId)
			{
				Icon = resId;
				return this;
			}
		}
	}
}
