/*
 * Binds the Java CycledLeScanCallback interface, with one method taking device, int and byte-array
 * data and one with no arguments for the end of a cycle.
 */
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon.Service.Scanner {
	[Register ("org/altbeacon/beacon/service/scanner/CycledLeScanCallback", "", "Org.Altbeacon.Beacon.Service.Scanner.ICycledLeScanCallbackInvoker")]
	public interface ICycledLeScanCallback : IJavaObject, IJavaPeerable {
		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[Register ("onCycleEnd", "()V", "GetOnCycleEndHandler:Org.Altbeacon.Beacon.Service.Scanner.ICycledLeScanCallbackInvoker, BeaconLibraryBindings")]
		void OnCycleEnd ();

		/// <summary>
		/// Parameters follow the JNI order BluetoothDevice, I, [B: the device, an int and the raw
		/// bytes.
		/// </summary>
		[Register ("onLeScan", "(Landroid/bluetooth/BluetoothDevice;I[B)V", "GetOnLeScan_Landroid_bluetooth_BluetoothDevice_IarrayBHandler:Org.Altbeacon.Beacon.Service.Scanner.ICycledLeScanCallbackInvoker, BeaconLibraryBindings")]
		void OnLeScan (global::Android.Bluetooth.BluetoothDevice p0, int p1, byte[] p2);
	}
}
