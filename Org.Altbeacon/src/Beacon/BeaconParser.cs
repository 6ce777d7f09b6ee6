/*
 * Managed peer for the Java parser. The public constructor creates the Java object, and
 * SetBeaconLayout forwards a string across JNI. The n_ method and its handler carry Java calls
 * back into managed overrides, and all lookups go through the static _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon {

	/// <summary>
	/// BeaconParser binds the Java parser that reads advertisements of one beacon layout, given as a
	/// layout expression such as "m:2-3=0215,i:4-19,i:20-21,i:22-23,p:24-24".
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/BeaconParser", DoNotGenerateAcw=true)]
	public class BeaconParser : global::Java.Lang.Object {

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

		protected BeaconParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/constructor[@name='BeaconParser' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BeaconParser () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A non-zero handle means the Java object already exists and this wrapper was built
			// around it, so a second one must not be created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Passes the actual runtime type, which may be a managed subclass. The new handle
				// is attached before FinishCreateInstance so the wrapper owns the local reference.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_setBeaconLayout_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named in SetBeaconLayout's Register attribute; it builds the callback delegate once and
		/// reuses it afterwards.
		/// </summary>
		static Delegate GetSetBeaconLayout_Ljava_lang_String_Handler ()
		{
			if (cb_setBeaconLayout_Ljava_lang_String_ == null)
				cb_setBeaconLayout_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBeaconLayout_Ljava_lang_String_);
			return cb_setBeaconLayout_Ljava_lang_String_;
		}

		/// <summary>
		/// Runs when Java calls setBeaconLayout on a managed object. It wraps this object and reads
		/// the string without taking either reference, then calls the managed method, which may be
		/// overridden, and returns a new local reference.
		/// </summary>
		static IntPtr n_SetBeaconLayout_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Altbeacon.Beacon.BeaconParser __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetBeaconLayout (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.beacon']/class[@name='BeaconParser']/method[@name='setBeaconLayout' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setBeaconLayout", "(Ljava/lang/String;)Lorg/altbeacon/beacon/BeaconParser;", "GetSetBeaconLayout_Ljava_lang_String_Handler")]
		public virtual unsafe global::Org.Altbeacon.Beacon.BeaconParser SetBeaconLayout (string p0)
		{
			const string __id = "setBeaconLayout.(Ljava/lang/String;)Lorg/altbeacon/beacon/BeaconParser;";
			// The local string reference is deleted in the finally block, even when the Java call
			// throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The Java method returns this parser, so the result wraps the same object.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef hands the returned local reference to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Beacon.BeaconParser> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/BeaconParser", typeof (BeaconParser));
	}
}
