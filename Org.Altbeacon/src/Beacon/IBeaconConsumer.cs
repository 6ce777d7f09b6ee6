/*
 * Declares a .NET view of a Java interface, so managed code can implement it or call a Java object
 * that implements it. Each member's Register attribute gives the Java method name, its JNI
 * signature, and the handler on the invoker type that routes calls from Java into .NET.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon
{
    /// <summary>
    /// The third argument names the invoker type that wraps a Java object implementing this
    /// interface when it reaches .NET.
    /// </summary>
    [Register("org/altbeacon/beacon/BeaconConsumer", "", "Org.Altbeacon.Beacon.IBeaconConsumerInvoker")]
    public interface IBeaconConsumer : IJavaObject, IDisposable, IJavaPeerable
    {
        Android.Content.Context ApplicationContext
        {
            [Register("getApplicationContext", "()Landroid/content/Context;", "GetGetApplicationContextHandler:Org.Altbeacon.Beacon.IBeaconConsumerInvoker, BeaconLibraryBindings")]
            get;
        }

        /// <summary>
        /// The JNI signature takes the flags as a Java int (I) and returns a boolean (Z), and
        /// GeneratedEnum lets that int appear in C# as the Bind enum.
        /// </summary>
        [Register("bindService", "(Landroid/content/Intent;Landroid/content/ServiceConnection;I)Z", "GetBindService_Landroid_content_Intent_Landroid_content_ServiceConnection_IHandler:Org.Altbeacon.Beacon.IBeaconConsumerInvoker, BeaconLibraryBindings")]
        bool BindService(Android.Content.Intent intent, Android.Content.IServiceConnection serviceConnection, [GeneratedEnum] Android.Content.Bind flags);

        [Register("onBeaconServiceConnect", "()V", "GetOnBeaconServiceConnectHandler:Org.Altbeacon.Beacon.IBeaconConsumerInvoker, BeaconLibraryBindings")]
        void OnBeaconServiceConnect();

        [Register("unbindService", "(Landroid/content/ServiceConnection;)V", "GetUnbindService_Landroid_content_ServiceConnection_Handler:Org.Altbeacon.Beacon.IBeaconConsumerInvoker, BeaconLibraryBindings")]
        void UnbindService(Android.Content.IServiceConnection p0);
    }
}
