/*
 * Exposes a Java interface to .NET with string-keyed Get and Set, latitude and longitude
 * properties, a read-only IsDirty flag and a Sync call that takes a notifier. Each accessor and
 * method carries its own Register attribute with the Java name, JNI signature and invoker handler,
 * so getters and setters bind separately.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Altbeacon.Beacon
{
    [Register("org/altbeacon/beacon/BeaconData", "", "Org.Altbeacon.Beacon.IBeaconDataInvoker")]
    public interface IBeaconData : IJavaObject, IDisposable, IJavaPeerable
    {
        bool IsDirty
        {
            [Register("isDirty", "()Z", "GetIsDirtyHandler:Org.Altbeacon.Beacon.IBeaconDataInvoker, BeaconLibraryBindings")]
            get;
        }

        /// <summary>
        /// Typed as Java.Lang.Double rather than double because the Java signature uses the boxed
        /// java/lang/Double, so the value can be null.
        /// </summary>
        Java.Lang.Double Latitude
        {
            [Register("getLatitude", "()Ljava/lang/Double;", "GetGetLatitudeHandler:Org.Altbeacon.Beacon.IBeaconDataInvoker, BeaconLibraryBindings")]
            get;
            // The setter registers on its own, with signature (Double)V, apart from the getter
            // above.
            [Register("setLatitude", "(Ljava/lang/Double;)V", "GetSetLatitude_Ljava_lang_Double_Handler:Org.Altbeacon.Beacon.IBeaconDataInvoker, BeaconLibraryBindings")]
            set;
        }

        Java.Lang.Double Longitude
        {
            [Register("getLongitude", "()Ljava/lang/Double;", "GetGetLongitudeHandler:Org.Altbeacon.Beacon.IBeaconDataInvoker, BeaconLibraryBindings")]
            get;
            [Register("setLongitude", "(Ljava/lang/Double;)V", "GetSetLongitude_Ljava_lang_Double_Handler:Org.Altbeacon.Beacon.IBeaconDataInvoker, BeaconLibraryBindings")]
            set;
        }

        /// <summary>
        /// Both key and result are Java strings, marshalled to and from .NET string, as the
        /// signature (String)String shows.
        /// </summary>
        [Register("get", "(Ljava/lang/String;)Ljava/lang/String;", "GetGet_Ljava_lang_String_Handler:Org.Altbeacon.Beacon.IBeaconDataInvoker, BeaconLibraryBindings")]
        string Get(string p0);

        [Register("set", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSet_Ljava_lang_String_Ljava_lang_String_Handler:Org.Altbeacon.Beacon.IBeaconDataInvoker, BeaconLibraryBindings")]
        void Set(string p0, string p1);

        /// <summary>
        /// The signature ends in V, so no value comes back from the call itself.
        /// </summary>
        [Register("sync", "(Lorg/altbeacon/beacon/BeaconDataNotifier;)V", "GetSync_Lorg_altbeacon_beacon_BeaconDataNotifier_Handler:Org.Altbeacon.Beacon.IBeaconDataInvoker, BeaconLibraryBindings")]
        void Sync(IBeaconDataNotifier p0);
    }
}
