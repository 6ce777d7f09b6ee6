// Stand-in for the Android system's side of the app process (what the real ActivityThread does):
// it creates the application, activities and services, makes their lifecycle calls, delivers
// broadcasts, holds the system services and the stand-in device's display, and gives the host the
// main loop to run. A host program drives the app through this class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App
{
	public static class ActivityThread
	{
		// The stand-in device's display: 1080 x 2340 pixels at 2.75 density, 2220 of them usable (the rest are the system bars).
		internal const int WidthPixels = 1080;
		internal const int HeightPixels = 2220;
		internal const int RealHeightPixels = 2340;
		internal const float Density = 2.75f;

		static readonly object gate = new object ();
		static string appDirectory = AppContext.BaseDirectory;
		static AssetManager assets;
		static PackageManager packageManager;
		static Application application;
		static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object> ();
		static readonly List<Activity> activities = new List<Activity> ();
		static readonly Dictionary<Type, Service> runningServices = new Dictionary<Type, Service> ();
		static readonly List<(BroadcastReceiver receiver, IntentFilter filter)> receivers = new List<(BroadcastReceiver, IntentFilter)> ();
		static readonly Dictionary<IServiceConnection, Service> bindings = new Dictionary<IServiceConnection, Service> ();

		/// <summary>Where the app is installed: its Assets folder and AndroidManifest.xml (or Properties/AndroidManifest.xml).</summary>
		public static string AppDirectory {
			get => appDirectory;
			set {
				lock (gate) {
					appDirectory = value;
					assets = null;
					packageManager = null;
				}
			}
		}

		internal static AssetManager AssetManager {
			get {
				lock (gate)
					return assets ??= new AssetManager (Path.Combine (appDirectory, "Assets"));
			}
		}

		internal static PackageManager PackageManager {
			get {
				lock (gate) {
					if (packageManager == null) {
						var manifest = Path.Combine (appDirectory, "AndroidManifest.xml");
						if (!File.Exists (manifest))
							manifest = Path.Combine (appDirectory, "Properties", "AndroidManifest.xml");
						packageManager = new PackageManager (manifest);
					}
					return packageManager;
				}
			}
		}

		internal static void FillMetrics (Android.Util.DisplayMetrics dm, bool real, float fontScale)
		{
			dm.WidthPixels = WidthPixels;
			dm.HeightPixels = real ? RealHeightPixels : HeightPixels;
			dm.Density = Density;
			dm.DensityDpi = (int) (Density * 160);
			dm.ScaledDensity = Density * fontScale;
			dm.Xdpi = dm.Ydpi = Density * 160;
		}

		internal static Java.Lang.Object GetSystemService (string name)
		{
			lock (services) {
				if (!services.TryGetValue (name, out var service)) {
					service = name switch {
						Context.NotificationService => new NotificationManager (),
						Context.AlarmService => new AlarmManager (),
						Context.WindowService => new WindowManagerImpl (),
						_ => null,
					};
					if (service != null)
						services [name] = service;
				}
				return service;
			}
		}

		/// <summary>The running application; one is created on first use if the host made none.</summary>
		public static Application CurrentApplication {
			get {
				lock (gate) {
					if (application == null)
						BindApplication (new Application ());
					return application;
				}
			}
		}

		/// <summary>Installs the app's Application object and calls its OnCreate.</summary>
		public static Application BindApplication (Application app)
		{
			lock (gate) {
				app.Attach (new ContextImpl (new Configuration ()));
				application = app;
			}
			app.OnCreate ();
			return app;
		}

		public static IReadOnlyList<Activity> Activities {
			get {
				lock (activities)
					return activities.ToArray ();
			}
		}

		/// <summary>
		/// Starts an activity as the launcher or an intent would: created, then OnCreate, OnStart and
		/// OnResume. A SingleTask activity already running gets the intent through OnNewIntent instead.
		/// </summary>
		public static Activity LaunchActivity (Type activityType, Intent intent = null, Bundle savedInstanceState = null)
		{
			var app = CurrentApplication;
			intent ??= new Intent (Intent.ActionMain);
			intent.Component ??= new ComponentName (app, activityType);
			var attr = activityType.GetCustomAttribute<ActivityAttribute> ();
			Activity existing;
			lock (activities)
				existing = activities.LastOrDefault (a => a.GetType () == activityType && !a.IsFinishing);
			if (existing != null && attr != null && (attr.LaunchMode == LaunchMode.SingleTask || attr.LaunchMode == LaunchMode.SingleInstance)) {
				existing.PerformPause ();
				existing.PerformNewIntent (intent);
				existing.PerformResume ();
				return existing;
			}
			var activity = (Activity) Activator.CreateInstance (activityType, true);
			activity.Attach (new ContextImpl (new Configuration ()));
			activity.Intent = intent;
			lock (activities)
				activities.Add (activity);
			activity.PerformCreate (savedInstanceState);
			activity.PerformStart ();
			activity.PerformResume ();
			return activity;
		}

		public static TActivity LaunchActivity<TActivity> (Intent intent = null, Bundle savedInstanceState = null) where TActivity : Activity =>
			(TActivity) LaunchActivity (typeof (TActivity), intent, savedInstanceState);

		internal static void StartActivity (Intent intent)
		{
			var type = intent.Component?.Type ?? throw new ActivityNotFoundException ("No Activity found to handle " + intent);
			LaunchActivity (type, intent);
		}

		/// <summary>
		/// The app's process is killed, as Android does to an app in the background: its activities,
		/// services, receivers, dialogs and the work queued on its main loop are gone without
		/// lifecycle calls. A later launch starts the app afresh.
		/// </summary>
		public static void EndProcess ()
		{
			lock (activities)
				activities.Clear ();
			lock (runningServices)
				runningServices.Clear ();
			lock (receivers)
				receivers.Clear ();
			lock (bindings)
				bindings.Clear ();
			lock (Xamarin.Forms.Platform.Android.Dialogs.open)
				Xamarin.Forms.Platform.Android.Dialogs.open.Clear ();
			Android.Bluetooth.BluetoothLeDevice.StopLeScans ();
			Java.Interop.JavaClasses.EndProcess ();
			Looper.MainLooper.EndProcess ();
		}

		/// <summary>The user pressed Back in the given activity.</summary>
		public static void BackPressed (Activity activity) => activity.OnBackPressed ();

		/// <summary>The app went to the background (Home pressed): OnPause, OnStop.</summary>
		public static void StopActivity (Activity activity)
		{
			activity.PerformPause ();
			activity.PerformStop ();
		}

		/// <summary>The app came back to the foreground: OnRestart, OnStart, OnResume.</summary>
		public static void RestartActivity (Activity activity)
		{
			activity.PerformRestart ();
			activity.PerformStart ();
			activity.PerformResume ();
		}

		internal static void DestroyActivity (Activity activity)
		{
			lock (activities) {
				if (!activities.Remove (activity))
					return;
			}
			activity.PerformPause ();
			activity.PerformStop ();
			activity.PerformDestroy ();
		}

		internal static ComponentName StartService (Intent intent)
		{
			var type = intent.Component?.Type ?? throw new ArgumentException ("Service Intent must be explicit: " + intent);
			var service = GetOrCreateService (type);
			service.OnStartCommand (intent, StartCommandFlags.None, 1);
			return intent.Component;
		}

		static Service GetOrCreateService (Type type)
		{
			Service service;
			lock (runningServices) {
				if (runningServices.TryGetValue (type, out service))
					return service;
				service = (Service) Activator.CreateInstance (type, true);
				service.Attach (new ContextImpl (new Configuration ()));
				runningServices [type] = service;
			}
			service.OnCreate ();
			return service;
		}

		/// <summary>Binds to a service of this app; the connection is told on the main loop.</summary>
		internal static bool BindService (Intent intent, IServiceConnection conn)
		{
			var type = intent.Component?.Type;
			if (type == null || !typeof (Service).IsAssignableFrom (type))
				return false;
			var service = GetOrCreateService (type);
			var binder = service.OnBind (intent);
			lock (bindings)
				bindings [conn] = service;
			new Handler (Looper.MainLooper).Post (() => conn.OnServiceConnected (intent.Component, binder));
			return true;
		}

		internal static void UnbindService (IServiceConnection conn)
		{
			lock (bindings) {
				if (!bindings.Remove (conn))
					throw new ArgumentException ("Service not registered: " + conn);
			}
		}

		internal static Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter)
		{
			lock (receivers)
				receivers.Add ((receiver, filter));
			return null;
		}

		/// <summary>
		/// Delivers a broadcast on the main loop: an explicit one to a new instance of its receiver
		/// class, an implicit one to each registered receiver whose filter has its action.
		/// </summary>
		public static void SendBroadcast (Intent intent)
		{
			var context = CurrentApplication;
			var targets = new List<BroadcastReceiver> ();
			if (intent.Component?.Type != null) {
				targets.Add ((BroadcastReceiver) Activator.CreateInstance (intent.Component.Type, true));
			} else {
				lock (receivers)
					targets.AddRange (receivers.Where (r => r.filter.HasAction (intent.Action)).Select (r => r.receiver));
			}
			var handler = new Handler (Looper.MainLooper);
			foreach (var receiver in targets)
				handler.Post (() => receiver.OnReceive (context, intent));
		}

		/// <summary>Runs the main loop on the calling (main) thread until the condition holds or the timeout passes.</summary>
		public static bool RunUntil (Func<bool> condition, TimeSpan timeout) => Looper.MainLooper.RunUntil (condition, timeout);

		/// <summary>Runs what is due on the main loop now; returns how many actions ran.</summary>
		public static int RunPending () => Looper.MainLooper.RunPending ();
	}
}

namespace Android.Content
{
	[Android.Runtime.Register ("android/content/ActivityNotFoundException", DoNotGenerateAcw = true)]
	public class ActivityNotFoundException : Java.Lang.RuntimeException
	{
		public ActivityNotFoundException (string message) : base (message) { }
	}
}
