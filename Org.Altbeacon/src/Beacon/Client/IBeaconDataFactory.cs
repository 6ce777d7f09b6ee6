/*
 * Binds the Java BeaconDataFactory interface to C#, so a .NET class can implement it and Java
 * calls to requestBeaconData reach it through the invoker type named in the Register attribute.
 */
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon.Client {
	[Register ("org/altbeacon/beacon/client/BeaconDataFactory", "", "Org.Altbeacon.Beacon.Client.IBeaconDataFactoryInvoker")]
	public interface IBeaconDataFactory : IJavaObject, IJavaPeerable {
		/// <summary>
		/// The JNI signature ends in V, so the method returns nothing to its caller; it takes a
		/// beacon and a notifier.
		/// </summary>
		[Register ("requestBeaconData", "(Lorg/altbeacon/beacon/Beacon;Lorg/altbeacon/beacon/BeaconDataNotifier;)V", "GetRequestBeaconData_Lorg_altbeacon_beacon_Beacon_Lorg_altbeacon_beacon_BeaconDataNotifier_Handler:Org.Altbeacon.Beacon.Client.IBeaconDataFactoryInvoker, BeaconLibraryBindings")]
		void RequestBeaconData (global::Org.Altbeacon.Beacon.Beacon p0, global::Org.Altbeacon.Beacon.IBeaconDataNotifier p1);
	}
}
