/*
 * Managed peer for a Java exception type; it can be caught and rethrown as a Java.Lang.Exception,
 * and all lookups go through the static _members table keyed by the Java class name.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon.Client {

	/// <summary>
	/// DataProviderException binds the Java exception a beacon data provider reports a failed request with.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon.client']/class[@name='DataProviderException']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/client/DataProviderException", DoNotGenerateAcw=true)]
	public class DataProviderException : global::Java.Lang.Exception {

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
		/// Used when the runtime wraps an exception object that Java has already created; transfer
		/// sets who owns the reference.
		/// </summary>
		protected DataProviderException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Maps this managed type to its Java class for every handle lookup above.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/client/DataProviderException", typeof (DataProviderException));
	}
}
