// Stand-in for Mono.Android's Android.Resource and Android.Manifest: the platform's own resource
// ids and permission names, with their values on Android.
namespace Android
{
	public sealed class Resource
	{
		public sealed class Color
		{
			public const int Transparent = 17170445;
		}

		public sealed class String
		{
			public const int Cancel = 17039360;
			public const int Ok = 17039370;
		}
	}

	public sealed class Manifest
	{
		public sealed class Permission
		{
			public const string Camera = "android.permission.CAMERA";
			public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
			public const string RecordAudio = "android.permission.RECORD_AUDIO";
			public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
		}
	}
}
