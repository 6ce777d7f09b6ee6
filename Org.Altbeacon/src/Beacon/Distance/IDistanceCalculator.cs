/*
 * Binds the Java DistanceCalculator interface, whose single method maps an int and a double to a
 * double.
 */
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon.Distance {
	[Register ("org/altbeacon/beacon/distance/DistanceCalculator", "", "Org.Altbeacon.Beacon.Distance.IDistanceCalculatorInvoker")]
	public interface IDistanceCalculator : IJavaObject, IJavaPeerable {
		/// <summary>
		/// The signature (ID)D fixes the order: int first, double second, double returned.
		/// </summary>
		[Register ("calculateDistance", "(ID)D", "GetCalculateDistance_IDHandler:Org.Altbeacon.Beacon.Distance.IDistanceCalculatorInvoker, BeaconLibraryBindings")]
		double CalculateDistance (int p0, double p1);
	}
}
