// Stand-in for Mono.Android's Android.App: activities, services and the application with the
// lifecycle calls the system makes, dialogs, notifications (recorded and printed), alarms and
// pending intents, and the manifest attributes.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	[Register ("android/app/Application", DoNotGenerateAcw = true)]
	public class Application : ContextWrapper
	{
		public Application () : base (null) { }
		protected Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>The app's context, for code that has no component at hand.</summary>
		public static Context Context => ActivityThread.CurrentApplication;

		public virtual void OnCreate () { }
	}

	[Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public class Activity : ContextThemeWrapper
	{
		Window window;

		public Activity () { }
		protected Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Intent Intent { get; set; }
		public Window Window => window ??= new Window (this);
		public IWindowManager WindowManager => (IWindowManager) GetSystemService (WindowService);
		public bool IsFinishing { get; private set; }
		public bool IsDestroyed { get; private set; }

		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnStart () { }
		protected virtual void OnRestart () { }
		protected virtual void OnResume () { }
		protected virtual void OnPause () { }
		protected virtual void OnStop () { }
		protected virtual void OnDestroy () { }
		protected virtual void OnNewIntent (Intent intent) { }

		public virtual void OnBackPressed () => Finish ();

		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, [GeneratedEnum] Permission [] grantResults) { }

		public virtual void Finish ()
		{
			if (IsFinishing)
				return;
			IsFinishing = true;
			new Handler (Looper.MainLooper).Post (() => ActivityThread.DestroyActivity (this));
		}

		internal void PerformCreate (Bundle savedInstanceState) => OnCreate (savedInstanceState);
		internal void PerformStart () => OnStart ();
		internal void PerformRestart () => OnRestart ();
		internal void PerformResume () => OnResume ();
		internal void PerformPause () => OnPause ();
		internal void PerformStop () => OnStop ();
		internal void PerformNewIntent (Intent intent) => OnNewIntent (intent);

		internal void PerformDestroy ()
		{
			IsDestroyed = true;
			OnDestroy ();
		}
	}

	public enum StartCommandResult
	{
		NotSticky = 2,
		Sticky = 1,
	}

	[Flags]
	public enum StartCommandFlags
	{
		None = 0,
		Redelivery = 1,
		Retry = 2,
	}

	[Register ("android/app/Service", DoNotGenerateAcw = true)]
	public abstract class Service : ContextWrapper
	{
		protected Service () : base (null) { }
		protected Service (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public virtual void OnCreate () { }
		public virtual StartCommandResult OnStartCommand (Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
		public abstract IBinder OnBind (Intent intent);
		public virtual void OnTaskRemoved (Intent rootIntent) { }
		public virtual void OnDestroy () { }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public bool AllowTaskReparenting { get; set; }
		public bool AlwaysRetainTaskState { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
		public bool Exported { get; set; }
		public bool HardwareAccelerated { get; set; }
		public string Icon { get; set; }
		public string Label { get; set; }
		public LaunchMode LaunchMode { get; set; }
		public bool MainLauncher { get; set; }
		public string Name { get; set; }
		public bool NoHistory { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public string Theme { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
		public bool Enabled { get; set; }
		public bool Exported { get; set; }
		public string Name { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public bool Enabled { get; set; }
		public bool Exported { get; set; }
		public string Label { get; set; }
		public string Name { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string [] actions) { Actions = actions; }

		public string [] Actions { get; }
		public bool AutoVerify { get; set; }
		public string [] Categories { get; set; }
		public string DataHost { get; set; }
		public string DataPathPrefix { get; set; }
		public string DataScheme { get; set; }
		public int Priority { get; set; }
	}

	[Register ("android/app/Dialog", DoNotGenerateAcw = true)]
	public class Dialog : Java.Lang.Object
	{
		Window window;

		public Dialog (Context context) { Context = context; }

		public Context Context { get; }
		public Window Window => window ??= new Window (Context);
		public bool IsShowing { get; private set; }
		public event EventHandler DismissEvent;

		public void SetContentView (int layoutResID) => Window.ContentLayout = layoutResID;
		public View FindViewById (int id) => Window.FindViewById (id);
		/// <summary>
		/// Ignored in this stub: on Android this sets whether a touch outside the dialog's window
		/// cancels the dialog.
		/// </summary>
		public void SetCanceledOnTouchOutside (bool cancel) { }
		/// <summary>
		/// Only sets the flag here; on Android, Show adds the dialog's window to the screen.
		/// </summary>
		public void Show () => IsShowing = true;

		public void Dismiss ()
		{
			if (!IsShowing)
				return;
			IsShowing = false;
			DismissEvent?.Invoke (this, EventArgs.Empty);
		}
	}

	[Register ("android/app/AlertDialog", DoNotGenerateAcw = true)]
	public class AlertDialog : Dialog
	{
		readonly Dictionary<int, (string text, EventHandler<DialogClickEventArgs> handler)> buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)> ();

		protected AlertDialog (Context context) : base (context) { }

		/// <summary>
		/// The button is only recorded in this stub: nothing draws it, and its handler is never
		/// called. On Android, the button appears on the dialog and its handler runs when it is
		/// clicked.
		/// </summary>
		public void SetButton (int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => buttons [whichButton] = (text, handler);
	}

	[Register ("android/app/DatePickerDialog", DoNotGenerateAcw = true)]
	public class DatePickerDialog : AlertDialog
	{
		public DatePickerDialog (Context context, int themeResId, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base (context)
		{
			DatePicker = new Android.Widget.DatePicker (context) { DateTime = new DateTime (year, monthOfYear + 1, dayOfMonth) };
			// Nothing in this stub raises DateSet, so the callback never runs. On Android, it runs
			// when the user sets a date in the picker.
			DateSet += callBack;
		}

		public Android.Widget.DatePicker DatePicker { get; }
		public event EventHandler<DateSetEventArgs> DateSet;

		public class DateSetEventArgs : EventArgs
		{
			public DateSetEventArgs (int year, int monthOfYear, int dayOfMonth)
			{
				Year = year;
				MonthOfYear = monthOfYear;
				DayOfMonth = dayOfMonth;
			}

			public int Year { get; }
			public int MonthOfYear { get; }
			public int DayOfMonth { get; }
			public DateTime Date => new DateTime (Year, MonthOfYear + 1, DayOfMonth);
		}
	}

	public enum NotificationImportance
	{
		None = 0,
		Min = 1,
		Low = 2,
		Default = 3,
		High = 4,
		Max = 5,
	}

	public enum NotificationVisibility
	{
		Secret = -1,
		Private = 0,
		Public = 1,
	}

	[Register ("android/app/NotificationChannel", DoNotGenerateAcw = true)]
	public sealed class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel (string id, string name, [GeneratedEnum] NotificationImportance importance)
		{
			Id = id;
			Name = name;
			Importance = importance;
		}

		public string Id { get; }
		public string Name { get; set; }
		public string Description { get; set; }
		public NotificationImportance Importance { get; set; }
		public NotificationVisibility LockscreenVisibility { get; set; }
	}

	[Register ("android/app/Notification", DoNotGenerateAcw = true)]
	public class Notification : Java.Lang.Object
	{
		public const string ExtraTitle = "android.title";
		public const string ExtraText = "android.text";

		public Notification () { }

		public Bundle Extras { get; set; } = new Bundle ();
		public string ChannelId { get; set; }
		public PendingIntent ContentIntent { get; set; }
		public int Icon { get; set; }
		public Android.Net.Uri Sound { get; set; }
		public NotificationFlags Flags { get; set; }
	}

	[Flags]
	public enum NotificationFlags
	{
		AutoCancel = 16,
	}

	/// <summary>Posts notifications to the stand-in device's shade: each is kept and printed.</summary>
	[Register ("android/app/NotificationManager", DoNotGenerateAcw = true)]
	public class NotificationManager : Java.Lang.Object
	{
		readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel> ();
		readonly List<Android.Service.Notification.StatusBarNotification> active = new List<Android.Service.Notification.StatusBarNotification> ();

		internal NotificationManager () { }

		public void CreateNotificationChannel (NotificationChannel channel)
		{
			lock (channels)
				channels [channel.Id] = channel;
		}

		public NotificationChannel GetNotificationChannel (string channelId)
		{
			lock (channels)
				return channels.TryGetValue (channelId, out var c) ? c : null;
		}

		/// <summary>
		/// Besides keeping the notification, it is written to the console. Posting again with the
		/// same id replaces the earlier entry. This is keyed by id alone, where Android keys by tag
		/// and id. The channel is not checked against those created.
		/// </summary>
		public void Notify (int id, Notification notification)
		{
			var posted = new Android.Service.Notification.StatusBarNotification (id, notification, Java.Lang.JavaSystem.CurrentTimeMillis ());
			lock (active) {
				active.RemoveAll (n => n.Id == id);
				active.Add (posted);
			}
			Console.WriteLine ("[notification " + id + "] " + notification.Extras.GetString (Notification.ExtraTitle) + ": " + notification.Extras.GetString (Notification.ExtraText));
		}

		public void Cancel (int id)
		{
			lock (active)
				active.RemoveAll (n => n.Id == id);
		}

		public Android.Service.Notification.StatusBarNotification [] GetActiveNotifications ()
		{
			lock (active)
				return active.ToArray ();
		}
	}

	[Flags]
	public enum PendingIntentFlags
	{
		Immutable = 67108864,
		UpdateCurrent = 134217728,
		CancelCurrent = 268435456,
		NoCreate = 536870912,
		OneShot = 1073741824,
	}

	/// <summary>An intent the system sends later on the app's behalf: a broadcast or an activity start.</summary>
	[Register ("android/app/PendingIntent", DoNotGenerateAcw = true)]
	public sealed class PendingIntent : Java.Lang.Object
	{
		readonly bool broadcast;
		readonly Intent intent;

		PendingIntent (Intent intent, bool broadcast, int requestCode)
		{
			this.intent = new Intent (intent);
			this.broadcast = broadcast;
			RequestCode = requestCode;
		}

		internal int RequestCode { get; }

		/// <summary>
		/// The context and flags are ignored, and each call builds a new object. So NoCreate never
		/// yields null, and UpdateCurrent and CancelCurrent have no effect. Android instead hands
		/// back the existing PendingIntent for an equal intent and request code.
		/// </summary>
		public static PendingIntent GetBroadcast (Context context, int requestCode, Intent intent, [GeneratedEnum] PendingIntentFlags flags) => new PendingIntent (intent, true, requestCode);
		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, [GeneratedEnum] PendingIntentFlags flags) => new PendingIntent (intent, false, requestCode);

		public void Send ()
		{
			if (broadcast)
				ActivityThread.SendBroadcast (intent);
			else
				ActivityThread.StartActivity (intent);
		}
	}

	public enum AlarmType
	{
		RtcWakeup = 0,
		Rtc = 1,
		ElapsedRealtimeWakeup = 2,
		ElapsedRealtime = 3,
	}

	/// <summary>Sends each alarm's pending intent through the main loop when its time comes.</summary>
	[Register ("android/app/AlarmManager", DoNotGenerateAcw = true)]
	public class AlarmManager : Java.Lang.Object
	{
		readonly Dictionary<PendingIntent, Action> alarms = new Dictionary<PendingIntent, Action> ();

		internal AlarmManager () { }

		public void SetExactAndAllowWhileIdle ([GeneratedEnum] AlarmType type, long triggerAtMillis, PendingIntent operation)
		{
			// The wakeup and non-wakeup types of a clock act alike here. The type only picks which
			// clock gives "now", and so the delay. For example, a trigger 5000 ms past now posts
			// with a 5000 ms delay.
			long now = type == AlarmType.Rtc || type == AlarmType.RtcWakeup ? Java.Lang.JavaSystem.CurrentTimeMillis () : System.Environment.TickCount64;
			Cancel (operation);
			Action fire = () => {
				lock (alarms)
					alarms.Remove (operation);
				operation.Send ();
			};
			lock (alarms)
				alarms [operation] = fire;
			new Handler (Looper.MainLooper).PostDelayed (fire, triggerAtMillis - now);
		}

		public void Cancel (PendingIntent operation)
		{
			lock (alarms) {
				if (alarms.Remove (operation, out var fire))
					new Handler (Looper.MainLooper).RemoveCallbacks (fire);
			}
		}
	}
}

namespace Android.Service.Notification
{
	[Register ("android/service/notification/StatusBarNotification", DoNotGenerateAcw = true)]
	public class StatusBarNotification : Java.Lang.Object
	{
		internal StatusBarNotification (int id, Android.App.Notification notification, long postTime)
		{
			Id = id;
			Notification = notification;
			PostTime = postTime;
		}

		public int Id { get; }
		public Android.App.Notification Notification { get; }
		public long PostTime { get; }
	}
}
