/*
 * Binds the Java RssiFilter interface, which takes integer measurements and gives back a
 * calculated double RSSI, a measurement count and an empty check.
 */
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon.Service {
	[Register ("org/altbeacon/beacon/service/RssiFilter", "", "Org.Altbeacon.Beacon.Service.IRssiFilterInvoker")]
	public interface IRssiFilter : IJavaObject, IJavaPeerable {
		/// <summary>
		/// Read-only in C#; maps Java's getMeasurementCount to a property.
		/// </summary>
		int MeasurementCount {
			[Register ("getMeasurementCount", "()I", "GetGetMeasurementCountHandler:Org.Altbeacon.Beacon.Service.IRssiFilterInvoker, BeaconLibraryBindings")]
			get;
		}

		/// <summary>
		/// Takes a boxed Java Integer, not an int, matching the Ljava/lang/Integer; signature.
		/// </summary>
		[Register ("addMeasurement", "(Ljava/lang/Integer;)V", "GetAddMeasurement_Ljava_lang_Integer_Handler:Org.Altbeacon.Beacon.Service.IRssiFilterInvoker, BeaconLibraryBindings")]
		void AddMeasurement (global::Java.Lang.Integer p0);

		/// <summary>
		/// Returns a double even though measurements go in as integers.
		/// </summary>
		[Register ("calculateRssi", "()D", "GetCalculateRssiHandler:Org.Altbeacon.Beacon.Service.IRssiFilterInvoker, BeaconLibraryBindings")]
		double CalculateRssi ();

		/// <summary>
		/// Maps Java's boolean (Z) result to bool.
		/// </summary>
		[Register ("noMeasurementsAvailable", "()Z", "GetNoMeasurementsAvailableHandler:Org.Altbeacon.Beacon.Service.IRssiFilterInvoker, BeaconLibraryBindings")]
		bool NoMeasurementsAvailable ();
	}
}
