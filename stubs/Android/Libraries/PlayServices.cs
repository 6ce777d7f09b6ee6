// Stand-in for Google Play services (Xamarin.GooglePlayServices.Tasks, .Auth.Api.Phone) and Firebase
// (Xamarin.Firebase.*). Push messaging, analytics and the SMS retriever are services of the device
// and the vendor, not rebuilt here: tasks complete on the main loop, an SMS reaches the app only as
// the SMS_RETRIEVED broadcast the host sends, analytics events are kept, and the push token is the
// install's own.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Gms.Tasks
{
	[Register ("com/google/android/gms/tasks/OnSuccessListener", "", "Android.Gms.Tasks.IOnSuccessListenerInvoker")]
	public interface IOnSuccessListener : IJavaObject, Java.Interop.IJavaPeerable
	{
		void OnSuccess (Java.Lang.Object result);
	}

	[Register ("com/google/android/gms/tasks/OnFailureListener", "", "Android.Gms.Tasks.IOnFailureListenerInvoker")]
	public interface IOnFailureListener : IJavaObject, Java.Interop.IJavaPeerable
	{
		void OnFailure (Java.Lang.Exception e);
	}

	[Register ("com/google/android/gms/tasks/Task", DoNotGenerateAcw = true)]
	public abstract class Task : Java.Lang.Object
	{
		public abstract Task AddOnSuccessListener (IOnSuccessListener listener);
		public abstract Task AddOnFailureListener (IOnFailureListener listener);
	}

	/// <summary>A task that has already succeeded: success listeners are called on the main loop.</summary>
	sealed class CompletedTask : Task
	{
		readonly Java.Lang.Object result;

		public CompletedTask (Java.Lang.Object result) { this.result = result; }

		public override Task AddOnSuccessListener (IOnSuccessListener listener)
		{
			new Handler (Looper.MainLooper).Post (() => listener.OnSuccess (result));
			return this;
		}

		public override Task AddOnFailureListener (IOnFailureListener listener) => this;
	}
}

namespace Android.Gms.Common.Apis
{
	[Register ("com/google/android/gms/common/api/ApiException", DoNotGenerateAcw = true)]
	public class ApiException : Java.Lang.Exception
	{
		public ApiException (string message) : base (message) { }
	}
}

namespace Android.Gms.Auth.Api.Phone
{
	[Register ("com/google/android/gms/auth/api/phone/SmsRetriever", DoNotGenerateAcw = true)]
	public sealed class SmsRetriever : Java.Lang.Object
	{
		public const string SmsRetrievedAction = "com.google.android.gms.auth.api.phone.SMS_RETRIEVED";
		public const string ExtraSmsMessage = "com.google.android.gms.auth.api.phone.EXTRA_SMS_MESSAGE";
		public const string ExtraStatus = "com.google.android.gms.auth.api.phone.EXTRA_STATUS";

		public static SmsRetrieverClient GetClient (Context context) => new SmsRetrieverClient (context);
	}

	[Register ("com/google/android/gms/auth/api/phone/SmsRetrieverClient", DoNotGenerateAcw = true)]
	public class SmsRetrieverClient : Java.Lang.Object
	{
		internal SmsRetrieverClient (Context context) { }

		public Android.Gms.Tasks.Task StartSmsRetriever () => new Android.Gms.Tasks.CompletedTask (null);
	}
}

namespace Firebase
{
	[Register ("com/google/firebase/FirebaseApp", DoNotGenerateAcw = true)]
	public sealed class FirebaseApp : Java.Lang.Object
	{
		static FirebaseApp instance;

		FirebaseApp () { }

		public static FirebaseApp Instance => instance ?? throw new Java.Lang.RuntimeException ("Default FirebaseApp is not initialized in this process");

		public static FirebaseApp InitializeApp (Context context) => instance ??= new FirebaseApp ();
	}
}

namespace Firebase.Iid
{
	[Register ("com/google/firebase/iid/FirebaseInstanceId", DoNotGenerateAcw = true)]
	public sealed class FirebaseInstanceId : Java.Lang.Object
	{
		FirebaseInstanceId () { }

		public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId ();

		/// <summary>The install's push token: made at its first read and kept in the app's data folder, as a device keeps it until the app is reinstalled.</summary>
		public string Token {
			get {
				var path = System.IO.Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal), ".firebase-iid");
				if (!System.IO.File.Exists (path))
					System.IO.File.WriteAllText (path, Guid.NewGuid ().ToString ("N") + ":APA91b" + Convert.ToBase64String (Guid.NewGuid ().ToByteArray ()).TrimEnd ('='));
				return System.IO.File.ReadAllText (path);
			}
		}
	}
}

namespace Firebase.Messaging
{
	[Register ("com/google/firebase/messaging/FirebaseMessaging", DoNotGenerateAcw = true)]
	public sealed class FirebaseMessaging : Java.Lang.Object
	{
		readonly HashSet<string> topics = new HashSet<string> ();

		FirebaseMessaging () { }

		public static FirebaseMessaging Instance { get; } = new FirebaseMessaging ();

		public Android.Gms.Tasks.Task SubscribeToTopic (string topic)
		{
			lock (topics)
				topics.Add (topic);
			return new Android.Gms.Tasks.CompletedTask (null);
		}
	}
}

namespace Firebase.Analytics
{
	[Register ("com/google/firebase/analytics/FirebaseAnalytics", DoNotGenerateAcw = true)]
	public sealed class FirebaseAnalytics : Java.Lang.Object
	{
		static FirebaseAnalytics instance;
		readonly List<(string name, Bundle parameters)> events = new List<(string, Bundle)> ();

		FirebaseAnalytics () { }

		public static FirebaseAnalytics GetInstance (Context context) => instance ??= new FirebaseAnalytics ();

		public void LogEvent (string name, Bundle parameters)
		{
			lock (events)
				events.Add ((name, parameters));
		}

		/// <summary>
		/// A null screenClassOverride is stored as null here; Firebase Analytics uses the
		/// activity's class name in that case.
		/// </summary>
		public void SetCurrentScreen (Activity activity, string screenName, string screenClassOverride) =>
			LogEvent ("screen_view", ScreenBundle (screenName, screenClassOverride));

		static Bundle ScreenBundle (string name, string cls)
		{
			var b = new Bundle ();
			b.PutString ("screen_name", name);
			b.PutString ("screen_class", cls);
			return b;
		}
	}
}
