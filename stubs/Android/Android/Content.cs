// Stand-in for Mono.Android's Android.Content, Android.Content.PM and Android.Content.Res: contexts,
// intents, receivers, the package manager (reading the app's manifest) and the asset manager
// (reading the app's Assets folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public abstract class Context : Java.Lang.Object
	{
		public const string AlarmService = "alarm";
		public const string NotificationService = "notification";
		public const string WindowService = "window";

		protected Context () { }
		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public abstract Context ApplicationContext { get; }
		public abstract AssetManager Assets { get; }
		public abstract Resources Resources { get; }
		public abstract PackageManager PackageManager { get; }
		public abstract string PackageName { get; }
		public abstract Java.Lang.Object GetSystemService (string name);
		public abstract ComponentName StartService (Intent service);
		public abstract Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter);
		public abstract bool BindService (Intent service, IServiceConnection conn, [GeneratedEnum] Bind flags);
		public abstract void UnbindService (IServiceConnection conn);
		public abstract Context CreateConfigurationContext (Configuration overrideConfiguration);
		/// <summary>Starts the activity the explicit intent names.</summary>
		public virtual void StartActivity (Intent intent) => Android.App.ActivityThread.StartActivity (intent);
	}

	/// <summary>The app's context: what every activity, service and the application delegate to.</summary>
	sealed class ContextImpl : Context
	{
		readonly Resources resources;

		internal ContextImpl (Configuration configuration)
		{
			resources = new Resources (configuration);
		}

		public override Context ApplicationContext => Application.Context;
		public override AssetManager Assets => ActivityThread.AssetManager;
		public override Resources Resources => resources;
		public override PackageManager PackageManager => ActivityThread.PackageManager;
		public override string PackageName => ActivityThread.PackageManager.ManifestPackage;
		public override Java.Lang.Object GetSystemService (string name) => ActivityThread.GetSystemService (name);
		public override ComponentName StartService (Intent service) => ActivityThread.StartService (service);
		public override Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter) => ActivityThread.RegisterReceiver (receiver, filter);
		/// <summary>
		/// The flags are not passed on to ActivityThread.BindService. On Android, a bind without
		/// Bind.AutoCreate does not create a service that is not running.
		/// </summary>
		public override bool BindService (Intent service, IServiceConnection conn, Bind flags) => ActivityThread.BindService (service, conn);
		public override void UnbindService (IServiceConnection conn) => ActivityThread.UnbindService (conn);
		public override Context CreateConfigurationContext (Configuration overrideConfiguration) => new ContextImpl (overrideConfiguration);
	}

	[Register ("android/content/ContextWrapper", DoNotGenerateAcw = true)]
	public class ContextWrapper : Context
	{
		Context mBase;

		public ContextWrapper (Context @base) { mBase = @base; }
		protected ContextWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>The system attaches a base context when it creates the component; one made by hand gets the app's.</summary>
		public Context BaseContext => mBase ??= new ContextImpl (new Configuration ());

		/// <summary>
		/// Because BaseContext fills mBase on first read, reading it before Attach makes a later
		/// Attach throw. Android throws here only when a base was really attached twice.
		/// </summary>
		protected virtual void AttachBaseContext (Context @base)
		{
			if (mBase != null)
				throw new InvalidOperationException ("Base context already set");
			mBase = @base;
		}

		internal void Attach (Context @base) => AttachBaseContext (@base);

		public override Context ApplicationContext => BaseContext.ApplicationContext;
		public override AssetManager Assets => BaseContext.Assets;
		public override Resources Resources => BaseContext.Resources;
		public override PackageManager PackageManager => BaseContext.PackageManager;
		public override string PackageName => BaseContext.PackageName;
		public override Java.Lang.Object GetSystemService (string name) => BaseContext.GetSystemService (name);
		public override ComponentName StartService (Intent service) => BaseContext.StartService (service);
		public override Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter) => BaseContext.RegisterReceiver (receiver, filter);
		public override bool BindService (Intent service, IServiceConnection conn, [GeneratedEnum] Bind flags) => BaseContext.BindService (service, conn, flags);
		public override void UnbindService (IServiceConnection conn) => BaseContext.UnbindService (conn);
		public override Context CreateConfigurationContext (Configuration overrideConfiguration) => BaseContext.CreateConfigurationContext (overrideConfiguration);
	}

	[Flags]
	public enum Bind
	{
		None = 0,
		AutoCreate = 1,
	}

	[Flags]
	public enum ActivityFlags
	{
		ClearTop = 67108864,
		NewTask = 268435456,
		ClearTask = 32768,
		SingleTop = 536870912,
	}

	public enum DialogButtonType
	{
		Negative = -2,
		Neutral = -3,
		Positive = -1,
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs (int which) { Which = which; }
		public int Which { get; }
	}

	[Register ("android/content/ServiceConnection", "", "Android.Content.IServiceConnectionInvoker")]
	public interface IServiceConnection : IJavaObject, Java.Interop.IJavaPeerable
	{
		void OnServiceConnected (ComponentName name, IBinder service);
		void OnServiceDisconnected (ComponentName name);
	}

	[Register ("android/content/ComponentName", DoNotGenerateAcw = true)]
	public sealed class ComponentName : Java.Lang.Object
	{
		/// <summary>
		/// The class name is the .NET full type name. On Android it is the type's Java
		/// callable-wrapper name, so ClassName strings differ from a device's.
		/// </summary>
		public ComponentName (Context pkg, Type cls) : this (pkg?.PackageName, cls.FullName) { Type = cls; }
		public ComponentName (string pkg, string cls)
		{
			PackageName = pkg;
			ClassName = cls;
		}

		public string PackageName { get; }
		public string ClassName { get; }
		internal Type Type { get; }
		public override string ToString () => "ComponentInfo{" + PackageName + "/" + ClassName + "}";
	}

	[Register ("android/content/Intent", DoNotGenerateAcw = true)]
	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionDateChanged = "android.intent.action.DATE_CHANGED";
		public const string ActionTimeChanged = "android.intent.action.TIME_SET";
		public const string ActionTimezoneChanged = "android.intent.action.TIMEZONE_CHANGED";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";

		Bundle extras;

		public Intent () { }
		public Intent (string action) { Action = action; }
		public Intent (Context packageContext, Type type) { Component = new ComponentName (packageContext, type); }
		public Intent (Intent o)
		{
			Action = o.Action;
			Component = o.Component;
			Flags = o.Flags;
			Data = o.Data;
			if (o.extras != null)
				extras = new Bundle (o.extras);
		}

		public string Action { get; set; }
		public ComponentName Component { get; set; }
		public ActivityFlags Flags { get; set; }
		public Android.Net.Uri Data { get; set; }

		/// <summary>A copy of the extras, or null when there are none.</summary>
		public Bundle Extras => extras == null ? null : new Bundle (extras);

		public string GetStringExtra (string name) => extras?.GetString (name);

		public Intent PutExtra (string name, string value)
		{
			(extras ??= new Bundle ()).PutString (name, value);
			return this;
		}

		public Intent PutExtras (Bundle bundle)
		{
			foreach (var key in bundle.KeySet ())
				(extras ??= new Bundle ()).values [key] = bundle.values [key];
			return this;
		}

		public Intent SetFlags (ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public Intent AddFlags (ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public override string ToString () => "Intent { act=" + Action + " cmp=" + Component?.ClassName + " }";
	}

	[Register ("android/content/IntentFilter", DoNotGenerateAcw = true)]
	public class IntentFilter : Java.Lang.Object
	{
		readonly List<string> actions = new List<string> ();

		public IntentFilter () { }
		public IntentFilter (string action) { AddAction (action); }

		public void AddAction (string action) => actions.Add (action);
		public bool HasAction (string action) => actions.Contains (action);
		public int CountActions () => actions.Count;
	}

	[Register ("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		protected BroadcastReceiver () { }
		protected BroadcastReceiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public abstract void OnReceive (Context context, Intent intent);
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges
	{
		Orientation = 128,
		ScreenLayout = 256,
		ScreenSize = 1024,
		SmallestScreenSize = 2048,
	}

	public enum LaunchMode
	{
		Multiple = 0,
		SingleTop = 1,
		SingleTask = 2,
		SingleInstance = 3,
	}

	public enum ScreenOrientation
	{
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1,
	}

	public enum Permission
	{
		Denied = -1,
		Granted = 0,
	}

	[Flags]
	public enum PackageInfoFlags
	{
		Signatures = 64,
		MetaData = 128,
	}

	[Register ("android/content/pm/Signature", DoNotGenerateAcw = true)]
	public class Signature : Java.Lang.Object
	{
		readonly byte [] signature;

		public Signature (byte [] signature) { this.signature = signature; }

		/// <summary>The certificate's bytes as lower-case hex.</summary>
		public string ToCharsString () => System.Convert.ToHexString (signature).ToLowerInvariant ();
	}

	[Register ("android/content/pm/PackageInfo", DoNotGenerateAcw = true)]
	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; set; }
		public string VersionName { get; set; }
		[Obsolete ("deprecated")]
		public int VersionCode { get; set; }
		public long LongVersionCode { get; set; }
		/// <summary>The package's signing certificates: none, for the unsigned app installed here.</summary>
		public Signature [] Signatures { get; set; } = new Signature [0];
	}

	/// <summary>Knows the one installed package: the app, as its AndroidManifest.xml declares it.</summary>
	[Register ("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
	public class PackageManager : Java.Lang.Object
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		readonly XElement manifest;

		internal PackageManager (string manifestPath)
		{
			if (manifestPath != null && File.Exists (manifestPath))
				manifest = XDocument.Load (manifestPath).Root;
		}

		internal string ManifestPackage => (string) manifest?.Attribute ("package");

		/// <summary>
		/// The flags are ignored: Signatures stays empty whatever is asked, and no meta-data is
		/// read. A versionCode that is missing or not a number gives 0 for both version codes.
		/// </summary>
		public PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags)
		{
			if (manifest == null || packageName != ManifestPackage)
				throw new NameNotFoundException (packageName);
			int.TryParse ((string) manifest.Attribute (android + "versionCode"), out int code);
			return new PackageInfo {
				PackageName = packageName,
				VersionName = (string) manifest.Attribute (android + "versionName"),
				VersionCode = code,
				LongVersionCode = code,
			};
		}

		[Register ("android/content/pm/PackageManager$NameNotFoundException", DoNotGenerateAcw = true)]
		public class NameNotFoundException : Android.Util.AndroidException
		{
			public NameNotFoundException (string name) : base (name) { }
		}
	}
}

namespace Android.Util
{
	[Register ("android/util/AndroidException", DoNotGenerateAcw = true)]
	public class AndroidException : Java.Lang.Exception
	{
		public AndroidException (string name) : base (name) { }
	}
}

namespace Android.Content.Res
{
	/// <summary>Opens the files of the app's Assets folder.</summary>
	[Register ("android/content/res/AssetManager", DoNotGenerateAcw = true)]
	public sealed class AssetManager : Java.Lang.Object
	{
		readonly string root;

		internal AssetManager (string root) { this.root = root; }

		public Stream Open (string fileName)
		{
			var path = Path.Combine (root, fileName);
			if (!File.Exists (path))
				throw new Java.IO.FileNotFoundException (fileName);
			return File.OpenRead (path);
		}

		public string [] List (string path)
		{
			var dir = Path.Combine (root, path);
			return Directory.Exists (dir) ? Directory.GetFileSystemEntries (dir).Select (Path.GetFileName).ToArray () : new string [0];
		}
	}

	[Register ("android/content/res/Configuration", DoNotGenerateAcw = true)]
	public sealed class Configuration : Java.Lang.Object
	{
		public Configuration () { SetToDefaults (); }

		public float FontScale { get; set; }
		public int DensityDpi { get; set; }

		/// <summary>The defaults, as the stand-in device's user has set nothing else.</summary>
		public void SetToDefaults ()
		{
			FontScale = 1f;
			DensityDpi = (int) (ActivityThread.Density * 160);
		}
	}

	[Register ("android/content/res/Resources", DoNotGenerateAcw = true)]
	public class Resources : Java.Lang.Object
	{
		internal Resources (Configuration configuration) { Configuration = configuration; }

		public Configuration Configuration { get; }

		public Android.Util.DisplayMetrics DisplayMetrics {
			get {
				var dm = new Android.Util.DisplayMetrics ();
				ActivityThread.FillMetrics (dm, real: false, fontScale: Configuration.FontScale);
				return dm;
			}
		}

		/// <summary>Android's own strings; the app's have no resource table in this host.</summary>
		public string GetString (int id)
		{
			if (id == global::Android.Resource.String.Ok)
				return "OK";
			if (id == global::Android.Resource.String.Cancel)
				return "Cancel";
			throw new NotFoundException ("String resource ID #0x" + id.ToString ("x"));
		}

		[Register ("android/content/res/Resources$NotFoundException", DoNotGenerateAcw = true)]
		public class NotFoundException : Java.Lang.RuntimeException
		{
			public NotFoundException (string name) : base (name) { }
		}
	}
}

namespace Java.IO
{
	[Register ("java/io/FileNotFoundException", DoNotGenerateAcw = true)]
	public class FileNotFoundException : IOException
	{
		public FileNotFoundException (string message) : base (message) { }
	}

	[Register ("java/io/IOException", DoNotGenerateAcw = true)]
	public class IOException : Java.Lang.Exception
	{
		public IOException (string message) : base (message) { }
	}
}
