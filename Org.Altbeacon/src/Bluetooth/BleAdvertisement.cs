/*
 * Wraps a Java BleAdvertisement so managed code can build one from raw bytes and read its Pdu list
 * over JNI, with every lookup going through the shared static _members table. The Pdus getter
 * calls into Java, while n_GetPdus, reached through GetGetPdusHandler, lets Java call a managed
 * override of Pdus and turns its result into a Java list handle.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Bluetooth {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='BleAdvertisement']"
	[global::Android.Runtime.Register ("org/altbeacon/bluetooth/BleAdvertisement", DoNotGenerateAcw=true)]
	public class BleAdvertisement : global::Java.Lang.Object {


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

		protected BleAdvertisement (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "([B)V", "")]
		public unsafe BleAdvertisement (byte[] p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when a Java-side instance activates this wrapper, and then no
			// second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// NewArray copies p0 into a new Java byte[] local reference, which becomes the
			// constructor's single argument.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __r = _members.InstanceMethods.StartCreateInstance ("([B)V", GetType (), __args);
				// The wrapper takes ownership of the new local reference; FinishCreateInstance
				// runs only after the handle is set.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("([B)V", this, __args);
			} finally {
				if (p0 != null) {
					// Copies the Java array back into p0, so byte changes made by the Java
					// constructor reach the caller, then frees the local array reference.
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
					GC.KeepAlive (p0);
				}
			}
		}

		static Delegate cb_getPdus;
		#pragma warning disable 0169
		static Delegate GetGetPdusHandler ()
		{
			if (cb_getPdus == null)
				cb_getPdus = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPdus);
			return cb_getPdus;
		}

		static IntPtr n_GetPdus (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Altbeacon.Bluetooth.BleAdvertisement __this = global::Java.Lang.Object.GetObject<global::Org.Altbeacon.Bluetooth.BleAdvertisement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Org.Altbeacon.Bluetooth.Pdu>.ToLocalJniHandle (__this.Pdus);
		}
		#pragma warning restore 0169

		public virtual unsafe global::System.Collections.Generic.IList<global::Org.Altbeacon.Bluetooth.Pdu> Pdus {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='BleAdvertisement']/method[@name='getPdus' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getPdus", "()Ljava/util/List;", "GetGetPdusHandler")]
			get {
				const string __id = "getPdus.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef hands the returned reference to the JavaList, which then
					// owns and frees it.
					return global::Android.Runtime.JavaList<global::Org.Altbeacon.Bluetooth.Pdu>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/bluetooth/BleAdvertisement", typeof (BleAdvertisement));
	}
}
