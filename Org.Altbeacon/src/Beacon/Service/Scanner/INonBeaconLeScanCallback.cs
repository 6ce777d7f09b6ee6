/*
 * Binds the Java NonBeaconLeScanCallback interface, which has a single method taking the same
 * device, int and byte-array parameters as OnLeScan.
 */
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon.Service.Scanner {
	[Register ("org/altbeacon/beacon/service/scanner/NonBeaconLeScanCallback", "", "Org.Altbeacon.Beacon.Service.Scanner.INonBeaconLeScanCallbackInvoker")]
	public interface INonBeaconLeScanCallback : IJavaObject, IJavaPeerable {
		/// <summary>
		/// The byte[] parameter maps the Java [B array, following the device and the int.
		/// </summary>
		[Register ("onNonBeaconLeScan", "(Landroid/bluetooth/BluetoothDevice;I[B)V", "GetOnNonBeaconLeScan_Landroid_bluetooth_BluetoothDevice_IarrayBHandler:Org.Altbeacon.Beacon.Service.Scanner.INonBeaconLeScanCallbackInvoker, BeaconLibraryBindings")]
		void OnNonBeaconLeScan (global::Android.Bluetooth.BluetoothDevice p0, int p1, byte[] p2);
	}
}
