/*
 * Binds the Java BootstrapNotifier interface, which extends IMonitorNotifier with a getter for an
 * Android Context.
 */
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon.Startup {
	[Register ("org/altbeacon/beacon/startup/BootstrapNotifier", "", "Org.Altbeacon.Beacon.Startup.IBootstrapNotifierInvoker")]
	public interface IBootstrapNotifier : global::Org.Altbeacon.Beacon.IMonitorNotifier, IJavaObject, IJavaPeerable {
		/// <summary>
		/// Implementers supply all three IMonitorNotifier methods plus this read-only property.
		/// </summary>
		global::Android.Content.Context ApplicationContext {
			[Register ("getApplicationContext", "()Landroid/content/Context;", "GetGetApplicationContextHandler:Org.Altbeacon.Beacon.Startup.IBootstrapNotifierInvoker, BeaconLibraryBindings")]
			get;
		}
	}
}
