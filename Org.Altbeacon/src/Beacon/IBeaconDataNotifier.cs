/*
 * Binds the Java BeaconDataNotifier interface so a .NET class can receive beaconDataUpdate calls
 * carrying a beacon, its data and an exception object.
 */
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon {
	[Register ("org/altbeacon/beacon/BeaconDataNotifier", "", "Org.Altbeacon.Beacon.IBeaconDataNotifierInvoker")]
	public interface IBeaconDataNotifier : IJavaObject, IJavaPeerable {
		/// <summary>
		/// All three values arrive in one call; p1 is typed as the IBeaconData interface and p2 as
		/// the DataProviderException class, matching the JNI signature.
		/// </summary>
		[Register ("beaconDataUpdate", "(Lorg/altbeacon/beacon/Beacon;Lorg/altbeacon/beacon/BeaconData;Lorg/altbeacon/beacon/client/DataProviderException;)V", "GetBeaconDataUpdate_Lorg_altbeacon_beacon_Beacon_Lorg_altbeacon_beacon_BeaconData_Lorg_altbeacon_beacon_client_DataProviderException_Handler:Org.Altbeacon.Beacon.IBeaconDataNotifierInvoker, BeaconLibraryBindings")]
		void BeaconDataUpdate (global::Org.Altbeacon.Beacon.Beacon p0, global::Org.Altbeacon.Beacon.IBeaconData p1, global::Org.Altbeacon.Beacon.Client.DataProviderException p2);
	}
}
