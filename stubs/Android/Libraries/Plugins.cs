// Stand-in for the Android parts of two plug-ins the app head calls: Plugin.CurrentActivity (the
// activity in front) and FFImageLoading's Android renderer registration.
using Android.App;
using Android.OS;

namespace Plugin.CurrentActivity
{
	public interface ICurrentActivity
	{
		Activity Activity { get; set; }
		void Init (Activity activity, Bundle bundle);
		void Init (Application application);
	}

	public static class CrossCurrentActivity
	{
		public static ICurrentActivity Current { get; } = new CurrentActivityImplementation ();
	}

	class CurrentActivityImplementation : ICurrentActivity
	{
		public Activity Activity { get; set; }

		public void Init (Activity activity, Bundle bundle) => Activity = activity;

		public void Init (Application application) { }
	}
}

namespace FFImageLoading.Forms.Platform
{
	/// <summary>Registers the cached-image renderer; renderers are never created in this host.</summary>
	public class CachedImageRenderer
	{
		public static bool IsInitialized { get; private set; }

		public static void Init (bool? enableFastRenderer)
		{
			IsInitialized = true;
		}
	}
}
