// Stand-in for the few Mono.Android members 003's new files call that the stand-in lacked when they
// were written: Context.StartActivity(Intent) (SplashActivity), and the package's signing
// certificates (AppHashKeyHelper). The app installed here is unsigned: it has no signatures. Once
// the stand-in's own classes carry these members, this file goes.
using Android.App;

namespace Android.Content
{
	public static class StartActivityExtensions
	{
		/// <summary>Starts the activity the explicit intent names.</summary>
		public static void StartActivity (this Context context, Intent intent) => ActivityThread.StartActivity (intent);
	}
}

namespace Android.Content.PM
{
	[Android.Runtime.Register ("android/content/pm/Signature", DoNotGenerateAcw = true)]
	public class Signature : Java.Lang.Object
	{
		readonly byte [] signature;

		public Signature (byte [] signature) { this.signature = signature; }

		/// <summary>The certificate's bytes as lower-case hex.</summary>
		public string ToCharsString () => System.Convert.ToHexString (signature).ToLowerInvariant ();
	}

	public static class PackageSignatureExtensions
	{
		extension (PackageInfoFlags)
		{
			public static PackageInfoFlags Signatures => (PackageInfoFlags) 64;
		}

		extension (PackageInfo info)
		{
			/// <summary>The package's signing certificates: none, for the unsigned app installed here.</summary>
			public Signature [] Signatures => new Signature [0];
		}
	}
}
