/*
 * Managed peer whose one member, Parse, is a static call into Java. It turns a C# string into a
 * Java string, invokes the static method and wraps the returned Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon {

	/// <summary>
	/// Identifier binds one beacon identifier (a UUID, a major or a minor value); Parse reads it from its
	/// string form.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/Identifier", DoNotGenerateAcw=true)]
	public class Identifier : global::Java.Lang.Object {

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wrapping constructor the runtime uses for identifiers returned from Java.
		/// </summary>
		protected Identifier (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='Identifier']/method[@name='parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("parse", "(Ljava/lang/String;)Lorg/altbeacon/beacon/Identifier;", "")]
		public static unsafe global::Org.Altbeacon.Beacon.Identifier Parse (string p0)
		{
			const string __id = "parse.(Ljava/lang/String;)Lorg/altbeacon/beacon/Identifier;";
			// Creates a local JNI reference that the finally block always deletes, whether or not
			// parse succeeds.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Static invocation, so no instance handle is passed; any Java exception
				// propagates out after the finally block runs.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned local reference is transferred to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.Identifier> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Keyed by the Java class name; Parse and the type overrides depend on it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/Identifier", typeof (Identifier));
	}
}
