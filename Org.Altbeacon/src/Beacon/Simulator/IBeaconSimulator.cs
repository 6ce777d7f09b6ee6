/*
 * Binds the Java BeaconSimulator interface, which exposes only a read-only list of beacons.
 */
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon.Simulator {
	[Register ("org/altbeacon/beacon/simulator/BeaconSimulator", "", "Org.Altbeacon.Beacon.Simulator.IBeaconSimulatorInvoker")]
	public interface IBeaconSimulator : IJavaObject, IJavaPeerable {
		/// <summary>
		/// Java's getBeacons returns java.util.List, exposed here as IList&lt;Beacon&gt;.
		/// </summary>
		global::System.Collections.Generic.IList<global::Org.Altbeacon.Beacon.Beacon> Beacons {
			[Register ("getBeacons", "()Ljava/util/List;", "GetGetBeaconsHandler:Org.Altbeacon.Beacon.Simulator.IBeaconSimulatorInvoker, BeaconLibraryBindings")]
			get;
		}
	}
}
