// Stand-in for Xamarin.Forms.Platform.Android's Forms class: Forms.Init installs what the platform
// gives Xamarin.Forms core (platform services on the host's main loop, device info, system
// resources) and registers the app's renderers and [assembly: Dependency] classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute (Type handler, Type target) : base (handler, target) { }
		public ExportRendererAttribute (Type handler, Type target, Type [] supportedVisuals) : base (handler, target, supportedVisuals) { }
	}

	public static class Forms
	{
		static bool initialized;

		public static bool IsInitialized => initialized;

		[Obsolete ("Context is obsolete as of version 2.5. Please use a local context instead.")]
		public static Context Context { get; private set; }

		static bool flagsSet;

		/// <summary>Once only: an activity created again in the same process (OnCreate runs again) keeps the flags set first.</summary>
		public static void SetFlags (params string [] flags)
		{
			if (flagsSet)
				return;
			if (initialized)
				throw new InvalidOperationException ("Forms.SetFlags must be called before Forms.Init");
			Device.SetFlags (flags);
			flagsSet = true;
		}

		public static void Init (Context activity, Bundle bundle)
		{
			Context = activity;
			if (initialized)
				return;
			var looper = Looper.MainLooper;
			Device.PlatformServices = new AndroidPlatformServices (activity);
			Device.Info = new AndroidDeviceInfo ();
			// The idiom is always Phone here; Xamarin.Forms on Android picks Tablet when the
			// smallest screen width is 600 dp or more.
			Device.SetIdiom (TargetIdiom.Phone);
			Device.SetFlowDirection (FlowDirection.LeftToRight);
			DependencyService.Register<ISystemResourcesProvider, ResourcesProvider> ();
			Registrar.RegisterAll (new [] { typeof (ExportRendererAttribute) });
			initialized = true;
		}

		public static void Init (Context activity, Bundle bundle, Assembly resourceAssembly) => Init (activity, bundle);
	}

	sealed class AndroidDeviceInfo : DeviceInfo
	{
		public AndroidDeviceInfo ()
		{
			CurrentOrientation = DeviceOrientation.Portrait;
		}

		public override Size PixelScreenSize => new Size (ActivityThread.WidthPixels, ActivityThread.HeightPixels);
		public override Size ScaledScreenSize => new Size (ActivityThread.WidthPixels / ActivityThread.Density, ActivityThread.HeightPixels / ActivityThread.Density);
		public override double ScalingFactor => ActivityThread.Density;
	}

	/// <summary>Android's text appearance sizes, as the styles Device.Styles names.</summary>
	sealed class ResourcesProvider : ISystemResourcesProvider
	{
		public IResourceDictionary GetSystemResources ()
		{
			var resources = new ResourceDictionary ();
			resources [Device.Styles.TitleStyleKey] = LabelStyle (24);
			resources [Device.Styles.SubtitleStyleKey] = LabelStyle (16);
			resources [Device.Styles.BodyStyleKey] = LabelStyle (14);
			resources [Device.Styles.CaptionStyleKey] = LabelStyle (12);
			resources [Device.Styles.ListItemTextStyleKey] = LabelStyle (16);
			resources [Device.Styles.ListItemDetailTextStyleKey] = LabelStyle (14);
			return resources;
		}

		static Style LabelStyle (double size) => new Style (typeof (Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = size } } };
	}

	sealed class AndroidPlatformServices : IPlatformServices
	{
		readonly Context context;
		readonly Handler handler = new Handler (Looper.MainLooper);

		public AndroidPlatformServices (Context context) { this.context = context; }

		public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;
		/// <summary>
		/// The theme is always Light here; Xamarin.Forms on Android reads the night mode from the
		/// device's UI configuration.
		/// </summary>
		public OSAppTheme RequestedTheme => OSAppTheme.Light;
		public string RuntimePlatform => Device.Android;

		public void BeginInvokeOnMainThread (Action action) => handler.Post (action);

		public void StartTimer (TimeSpan interval, Func<bool> callback)
		{
			long ms = (long) interval.TotalMilliseconds;
			Action tick = null;
			tick = () => {
				if (callback ())
					handler.PostDelayed (tick, ms);
			};
			handler.PostDelayed (tick, ms);
		}

		public Ticker CreateTicker () => new LooperTicker (handler);

		public Assembly [] GetAssemblies () => AppDomain.CurrentDomain.GetAssemblies ();

		public string GetHash (string input) => Hex (SHA256.HashData (Encoding.UTF8.GetBytes (input)));
		public string GetMD5Hash (string input) => Hex (MD5.HashData (Encoding.UTF8.GetBytes (input)));
		static string Hex (byte [] bytes) => Convert.ToHexString (bytes).ToLowerInvariant ();

		/// <summary>Android's text sizes in sp.</summary>
		public double GetNamedSize (NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size) {
			case NamedSize.Default: return 14;
			case NamedSize.Micro: return 10;
			case NamedSize.Small: return 14;
			case NamedSize.Medium: return 17;
			case NamedSize.Large: return 22;
			case NamedSize.Body: return 16;
			case NamedSize.Caption: return 12;
			case NamedSize.Header: return 96;
			case NamedSize.Title: return 24;
			case NamedSize.Subtitle: return 16;
			default: throw new ArgumentOutOfRangeException (nameof (size));
			}
		}

		public Color GetNamedColor (string name) => Color.Default;

		public async Task<Stream> GetStreamAsync (Uri uri, CancellationToken cancellationToken)
		{
			using (var client = new HttpClient ()) {
				var response = await client.GetAsync (uri, cancellationToken).ConfigureAwait (false);
				if (!response.IsSuccessStatusCode)
					return null;
				return new MemoryStream (await response.Content.ReadAsByteArrayAsync (cancellationToken).ConfigureAwait (false));
			}
		}

		public IIsolatedStorageFile GetUserStoreForApplication () =>
			new IsolatedStorage (Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal), ".config", ".isolated-storage"));

		/// <summary>Opening a link hands an ACTION_VIEW intent to the device, which shows it to the user.</summary>
		public void OpenUriAction (Uri uri) => Console.WriteLine ("[open] " + uri);

		public void QuitApplication () => (context as Activity)?.Finish ();

		/// <summary>
		/// Every view measures as zero here; Xamarin.Forms on Android measures the native view
		/// against the constraints.
		/// </summary>
		public SizeRequest GetNativeSize (VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest (Size.Zero);
	}

	/// <summary>Animation frames on the main loop, one each 16 ms while animations run.</summary>
	sealed class LooperTicker : Ticker
	{
		readonly Handler handler;
		bool enabled;

		public LooperTicker (Handler handler) { this.handler = handler; }

		protected override void EnableTimer ()
		{
			if (enabled)
				return;
			enabled = true;
			handler.PostDelayed (Frame, 16);
		}

		protected override void DisableTimer () => enabled = false;

		void Frame ()
		{
			if (!enabled)
				return;
			SendSignals (-1);
			if (enabled)
				handler.PostDelayed (Frame, 16);
		}
	}

	sealed class IsolatedStorage : IIsolatedStorageFile
	{
		readonly string root;

		public IsolatedStorage (string root) { this.root = root; }

		string Full (string path) => Path.Combine (root, path);

		public Task CreateDirectoryAsync (string path)
		{
			Directory.CreateDirectory (Full (path));
			return Task.CompletedTask;
		}

		public Task<bool> GetDirectoryExistsAsync (string path) => Task.FromResult (Directory.Exists (Full (path)));
		public Task<bool> GetFileExistsAsync (string path) => Task.FromResult (File.Exists (Full (path)));
		public Task<DateTimeOffset> GetLastWriteTimeAsync (string path) => Task.FromResult (new DateTimeOffset (File.GetLastWriteTimeUtc (Full (path))));

		public Task<Stream> OpenFileAsync (string path, FileMode mode, FileAccess access) => OpenFileAsync (path, mode, access, FileShare.Read);

		public Task<Stream> OpenFileAsync (string path, FileMode mode, FileAccess access, FileShare share)
		{
			Directory.CreateDirectory (Path.GetDirectoryName (Full (path)));
			return Task.FromResult<Stream> (new FileStream (Full (path), mode, access, share));
		}
	}
}
