/*
 * Managed peer for a Java state class that exposes no methods here; the overrides route the
 * runtime to the static _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon.Service {

	/// <summary>
	/// RegionMonitoringState binds the monitoring state the service keeps for one region.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='org.altbeacon.beacon.service']/class[@name='RegionMonitoringState']"
	[global::Android.Runtime.Register ("org/altbeacon/beacon/service/RegionMonitoringState", DoNotGenerateAcw=true)]
	public class RegionMonitoringState : global::Java.Lang.Object {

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
		/// Wraps a Java object that already exists; transfer says whether this wrapper now owns the
		/// reference.
		/// </summary>
		protected RegionMonitoringState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Pairs the Java class name with this type for every handle lookup.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("org/altbeacon/beacon/service/RegionMonitoringState", typeof (RegionMonitoringState));
	}
}
