/*
 * Bare managed peer for the Java class, with no members of its own beyond the overrides that point
 * the runtime at the static _members table built from the Java class name.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon.Distance {

	/// <summary>
	/// AndroidModel binds the description of a device model that distance calculations are tuned for.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon.distance']/class[@name='AndroidModel']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/distance/AndroidModel", DoNotGenerateAcw=true)]
	public class AndroidModel : global::Java.Lang.Object {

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
		/// The only constructor wraps an existing Java object, so instances come from Java rather
		/// than from managed code.
		/// </summary>
		protected AndroidModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Holds the class name and managed type that class_ref, ThresholdClass and ThresholdType
		/// read from.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/distance/AndroidModel", typeof (AndroidModel));
	}
}
