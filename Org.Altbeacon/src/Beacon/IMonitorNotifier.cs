/*
 * Binds the Java MonitorNotifier interface: a .NET implementation receives region callbacks
 * through three methods, one carrying an int state with the region and two carrying only the
 * region.
 */
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon {
	[Register ("org/altbeacon/beacon/MonitorNotifier", "", "Org.Altbeacon.Beacon.IMonitorNotifierInvoker")]
	public interface IMonitorNotifier : IJavaObject, IJavaPeerable {
		[Register ("didDetermineStateForRegion", "(ILorg/altbeacon/beacon/Region;)V", "GetDidDetermineStateForRegion_ILorg_altbeacon_beacon_Region_Handler:Org.Altbeacon.Beacon.IMonitorNotifierInvoker, BeaconLibraryBindings")]
		void DidDetermineStateForRegion (int p0, global::Org.Altbeacon.Beacon.Region p1);

		/// <summary>
		/// Enter and exit both take a single Region and return nothing; only the Java method name
		/// tells them apart.
		/// </summary>
		[Register ("didEnterRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetDidEnterRegion_Lorg_altbeacon_beacon_Region_Handler:Org.Altbeacon.Beacon.IMonitorNotifierInvoker, BeaconLibraryBindings")]
		void DidEnterRegion (global::Org.Altbeacon.Beacon.Region p0);

		[Register ("didExitRegion", "(Lorg/altbeacon/beacon/Region;)V", "GetDidExitRegion_Lorg_altbeacon_beacon_Region_Handler:Org.Altbeacon.Beacon.IMonitorNotifierInvoker, BeaconLibraryBindings")]
		void DidExitRegion (global::Org.Altbeacon.Beacon.Region p0);
	}
}
