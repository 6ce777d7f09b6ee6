/*
 * Managed peer with no members of its own; the runtime reaches its Java class through the static
 * _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Bluetooth {

	/// <summary>
	/// Pdu binds one protocol data unit of a Bluetooth LE advertisement.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.bluetooth']/class[@name='Pdu']"
	[global::Android.Runtime.Register ("org/altbeacon/bluetooth/Pdu", DoNotGenerateAcw=true)]
	public class Pdu : global::Java.Lang.Object {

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
		/// Only the runtime's wrapping path can create one, from a Java reference.
		/// </summary>
		protected Pdu (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Class-name mapping used by class_ref and the threshold overrides.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/bluetooth/Pdu", typeof (Pdu));
	}
}
