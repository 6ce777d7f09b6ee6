// Stand-in for the Java VM's side of JNI, for the few Java classes this host stands in for: their
// members (constructors as "<init>" + signature, methods as "name.signature") written in C#, the
// Java objects they make (kept by handle, apart from the managed peers that the handle table
// holds), and the call from Java into a managed peer's registered method.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Interop
{
	/// <summary>A member of a stand-in Java class: gets the object's handle (zero when static) and the arguments, returns a handle, a value or null.</summary>
	delegate object JavaMember (IntPtr self, JniArgumentValue [] args);

	static partial class JavaClasses
	{
		static readonly Dictionary<string, Dictionary<string, JavaMember>> classes = new Dictionary<string, Dictionary<string, JavaMember>> ();
		static readonly ConcurrentDictionary<IntPtr, object> objects = new ConcurrentDictionary<IntPtr, object> ();
		static readonly ConcurrentDictionary<string, Type> peerTypes = new ConcurrentDictionary<string, Type> ();

		static JavaClasses ()
		{
			DefineAltBeacon ();
		}

		static void Define (string className, string member, JavaMember body)
		{
			if (!classes.TryGetValue (className, out var members))
				classes [className] = members = new Dictionary<string, JavaMember> ();
			members [member] = body;
		}

		internal static bool TryGetMember (string className, string member, out JavaMember body)
		{
			body = null;
			return classes.TryGetValue (className, out var members) && members.TryGetValue (member, out body);
		}

		/// <summary>Copies the arguments, as many as the member's signature names.</summary>
		internal static unsafe JniArgumentValue [] Arguments (string member, JniArgumentValue* parameters)
		{
			var args = new List<JniArgumentValue> ();
			for (int i = member.IndexOf ('(') + 1; member [i] != ')'; i++) {
				while (member [i] == '[')
					i++;
				if (member [i] == 'L')
					i = member.IndexOf (';', i);
				args.Add (parameters [args.Count]);
			}
			return args.ToArray ();
		}

		/// <summary>A new Java object: its handle, and the object kept under it.</summary>
		static IntPtr New (object javaObject)
		{
			var handle = JNIEnv.NewHandle (javaObject);
			objects [handle] = javaObject;
			return handle;
		}

		static T Get<T> (IntPtr handle) where T : class =>
			handle != IntPtr.Zero && objects.TryGetValue (handle, out var value) ? value as T : null;

		static string GetString (IntPtr handle) => JNIEnv.Lookup (handle) as string;

		/// <summary>The binding's managed type for a Java class, found by its Register name.</summary>
		static Type PeerType (string jniName) =>
			peerTypes.GetOrAdd (jniName, n => AppDomain.CurrentDomain.GetAssemblies ()
				.SelectMany (a => { try { return a.GetTypes (); } catch (ReflectionTypeLoadException e) { return e.Types.Where (t => t != null); } })
				.First (t => t.IsClass && t.GetCustomAttribute<RegisterAttribute> (false)?.Name == n));

		/// <summary>The managed peer of a Java object: the one bound to its handle, else one made by the type's activation constructor.</summary>
		static object Peer (IntPtr handle, Type type)
		{
			var value = JNIEnv.Lookup (handle);
			if (handle == IntPtr.Zero || type.IsInstanceOfType (value))
				return value;
			return Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { handle, JniHandleOwnership.DoNotTransfer }, null);
		}

		/// <summary>
		/// Java calling a method of a managed peer that implements a Java interface: the interface
		/// method registered under that name and signature runs, with each Java object handed as its
		/// peer (a collection as a list of peers).
		/// </summary>
		static void CallPeer (object peer, string name, string signature, params object [] args)
		{
			var method = peer.GetType ().GetInterfaces ().SelectMany (i => i.GetMethods ())
				.First (m => m.GetCustomAttribute<RegisterAttribute> () is RegisterAttribute r && r.Name == name && r.Signature == signature);
			var parameters = method.GetParameters ();
			var values = new object [args.Length];
			for (int i = 0; i < args.Length; i++) {
				var type = parameters [i].ParameterType;
				if (args [i] is IntPtr handle) {
					values [i] = Peer (handle, type);
				} else if (args [i] is IEnumerable<IntPtr> handles) {
					var itemType = type.GetGenericArguments () [0];
					var list = (IList) Activator.CreateInstance (typeof (List<>).MakeGenericType (itemType));
					foreach (var h in handles)
						list.Add (Peer (h, itemType));
					values [i] = list;
				} else {
					values [i] = args [i];
				}
			}
			try {
				method.Invoke (peer, values);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}
	}
}
