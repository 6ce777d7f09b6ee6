/*
 * Binds the Java RangeNotifier interface, which gives a .NET implementation a collection of
 * beacons together with a region.
 */
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon {
	[Register ("org/altbeacon/beacon/RangeNotifier", "", "Org.Altbeacon.Beacon.IRangeNotifierInvoker")]
	public interface IRangeNotifier : IJavaObject, IJavaPeerable {
		/// <summary>
		/// The Java Collection parameter is exposed as ICollection&lt;Beacon&gt;, and the Region
		/// comes second, as in the signature.
		/// </summary>
		[Register ("didRangeBeaconsInRegion", "(Ljava/util/Collection;Lorg/altbeacon/beacon/Region;)V", "GetDidRangeBeaconsInRegion_Ljava_util_Collection_Lorg_altbeacon_beacon_Region_Handler:Org.Altbeacon.Beacon.IRangeNotifierInvoker, BeaconLibraryBindings")]
		void DidRangeBeaconsInRegion (global::System.Collections.Generic.ICollection<global::Org.Altbeacon.Beacon.Beacon> p0, global::Org.Altbeacon.Beacon.Region p1);
	}
}
