// Stand-in for Mono.Android's Android.Runtime: Register attributes, the JNI environment and the
// collection marshalers the generated binding code calls. Without a Java VM, a "handle" is a key
// into this process's table of peers: managed objects created here get one, and a handle read back
// gives the same object.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Java.Interop;

namespace Android.Runtime
{
	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) : this (name)
		{
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
		public int ApiSince { get; set; }
	}

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}

	public class XAPeerMembers : JniPeerMembers
	{
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType)
		{
		}
	}

	public static class JNINativeWrapper
	{
		/// <summary>
		/// Returns the delegate unchanged. Xamarin.Android wraps it so that managed exceptions
		/// thrown from Java callbacks reach the runtime's handler.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg ?? throw new ArgumentNullException (nameof (dlg));
	}

	public static class TypeManager
	{
		static readonly List<(string [] packages, Converter<string, Type> [] lookups)> registered = new List<(string [], Converter<string, Type> [])> ();

		public static void RegisterPackages (string [] packages, Converter<string, Type> [] lookups)
		{
			lock (registered)
				registered.Add ((packages, lookups));
		}

		/// <summary>Finds "javaType:ManagedType" in mappings sorted by Java name.</summary>
		public static string LookupTypeMapping (string [] mappings, string javaType)
		{
			int lo = 0, hi = mappings.Length - 1;
			while (lo <= hi) {
				int mid = (lo + hi) / 2;
				string entry = mappings [mid];
				int colon = entry.IndexOf (':');
				int c = string.CompareOrdinal (entry.Substring (0, colon), javaType);
				if (c == 0)
					return entry.Substring (colon + 1);
				if (c < 0) lo = mid + 1; else hi = mid - 1;
			}
			return null;
		}
	}

	public static class JNIEnv
	{
		static long nextHandle = 0x1000;
		static readonly ConcurrentDictionary<IntPtr, object> objects = new ConcurrentDictionary<IntPtr, object> ();
		static readonly ConcurrentDictionary<string, IntPtr> classes = new ConcurrentDictionary<string, IntPtr> ();

		/// <summary>A peer is held weakly, as a Java object does not keep its managed peer alive; a marshaled value is held until its reference is deleted.</summary>
		internal static IntPtr NewHandle (object value)
		{
			var handle = new IntPtr (Interlocked.Increment (ref nextHandle));
			Bind (handle, value);
			return handle;
		}

		internal static void Bind (IntPtr handle, object value)
		{
			if (handle != IntPtr.Zero)
				objects [handle] = value is IJavaObject ? new WeakReference (value) : value;
		}

		internal static object Lookup (IntPtr handle)
		{
			if (handle == IntPtr.Zero || !objects.TryGetValue (handle, out var value))
				return null;
			return value is WeakReference weak ? weak.Target : value;
		}

		internal static void Release (IntPtr handle) => objects.TryRemove (handle, out _);

		internal static IntPtr ClassHandle (string jniName) =>
			classes.GetOrAdd (jniName, n => NewHandle (new Java.Lang.Class (n)));

		public static IntPtr NewString (string text) => text == null ? IntPtr.Zero : NewHandle (text);

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			var o = Lookup (value);
			if (transfer != JniHandleOwnership.DoNotTransfer)
				DeleteLocalRef (value);
			return o?.ToString ();
		}

		public static IntPtr NewArray (byte [] array) => array == null ? IntPtr.Zero : NewHandle (array.Clone ());

		public static void CopyArray (IntPtr src, byte [] dest)
		{
			if (Lookup (src) is byte [] source)
				Array.Copy (source, dest, Math.Min (source.Length, dest.Length));
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

		/// <summary>Peers keep their handles for their lifetime; only values marshaled for one call are dropped.</summary>
		public static void DeleteLocalRef (IntPtr jobject)
		{
			if (Lookup (jobject) is string || Lookup (jobject) is byte [] || Lookup (jobject) is ICollection)
				Release (jobject);
		}

		/// <summary>
		/// Returns the same handle, and DeleteGlobalRef does nothing. In JNI a global reference is
		/// a new reference that must be freed.
		/// </summary>
		public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;

		public static void DeleteGlobalRef (IntPtr jobject)
		{
		}

		public static IntPtr GetObjectClass (IntPtr jobject)
		{
			var o = Lookup (jobject);
			return o == null ? IntPtr.Zero : ClassHandle (GetJniName (o.GetType ()));
		}

		public static string GetClassNameFromInstance (IntPtr jobject)
		{
			var cls = Lookup (GetObjectClass (jobject)) as Java.Lang.Class;
			return cls?.JniName.Replace ('/', '.');
		}

		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz)
		{
			var o = Lookup (obj);
			var cls = Lookup (clazz) as Java.Lang.Class;
			if (o == null || cls == null)
				return false;
			for (var t = o.GetType (); t != null; t = t.BaseType)
				if (GetJniName (t) == cls.JniName)
					return true;
			foreach (var i in o.GetType ().GetInterfaces ())
				if (GetJniName (i) == cls.JniName)
					return true;
			return false;
		}

		/// <summary>
		/// Always yields a handle, even for a class or method that does not exist. Real JNI raises
		/// NoSuchMethodError there.
		/// </summary>
		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) =>
			ClassHandle (((Lookup (kls) as Java.Lang.Class)?.JniName ?? "?") + "." + name + signature);

		/// <summary>Calls the managed method registered under the method ID's name and signature.</summary>
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod)
		{
			var target = Lookup (jobject);
			var id = (Lookup (jmethod) as Java.Lang.Class)?.JniName;
			if (target == null || id == null)
				return;
			int dot = id.LastIndexOf ('.');
			int paren = id.IndexOf ('(', dot);
			string name = id.Substring (dot + 1, paren - dot - 1), signature = id.Substring (paren);
			// Only parameterless methods on the target's interfaces are searched. Any other method
			// ID returns silently, where JNI would run the Java method or fail.
			foreach (var t in target.GetType ().GetInterfaces ())
				foreach (var m in t.GetMethods ()) {
					var reg = m.GetCustomAttribute<RegisterAttribute> ();
					if (reg != null && reg.Name == name && reg.Signature == signature && m.GetParameters ().Length == 0) {
						m.Invoke (target, null);
						return;
					}
				}
		}

		public static string GetJniName (Type type)
		{
			var reg = type.GetCustomAttribute<RegisterAttribute> (false);
			if (reg != null)
				return reg.Name;
			return (type.Namespace ?? "").ToLowerInvariant ().Replace ('.', '/') + "/" + type.Name;
		}
	}

	/// <summary>The three collection marshalers share this: the managed collection is the Java one.</summary>
	static class CollectionMarshal
	{
		public static T From<T> (IntPtr handle, JniHandleOwnership transfer) where T : class
		{
			var value = JNIEnv.Lookup (handle) as T;
			if (transfer != JniHandleOwnership.DoNotTransfer)
				JNIEnv.DeleteLocalRef (handle);
			return value;
		}

		public static IntPtr To (object items) => items == null ? IntPtr.Zero : JNIEnv.NewHandle (items);
	}

	[Register ("java/util/ArrayList", DoNotGenerateAcw = true)]
	public class JavaList<T> : Java.Lang.Object
	{
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => CollectionMarshal.From<IList<T>> (handle, transfer);
		public static IntPtr ToLocalJniHandle (IList<T> items) => CollectionMarshal.To (items);
	}

	[Register ("java/util/HashSet", DoNotGenerateAcw = true)]
	public class JavaSet : Java.Lang.Object
	{
		public static ICollection FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => CollectionMarshal.From<ICollection> (handle, transfer);
		public static IntPtr ToLocalJniHandle (ICollection items) => CollectionMarshal.To (items);
	}

	[Register ("java/util/HashSet", DoNotGenerateAcw = true)]
	public class JavaSet<T> : JavaSet
	{
		public static new ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => CollectionMarshal.From<ICollection<T>> (handle, transfer);
		public static IntPtr ToLocalJniHandle (ICollection<T> items) => CollectionMarshal.To (items);
	}

	[Register ("java/util/Collection", DoNotGenerateAcw = true)]
	public class JavaCollection<T> : Java.Lang.Object
	{
		public static ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => CollectionMarshal.From<ICollection<T>> (handle, transfer);
		public static IntPtr ToLocalJniHandle (ICollection<T> items) => CollectionMarshal.To (items);
	}
}
