// Stand-in for Xamarin.Essentials' Connectivity and MainThread: the network the stand-in device
// is on, and work posted to the main loop through Xamarin.Forms.
using System;

namespace Xamarin.Essentials
{
    public enum NetworkAccess { None, Internet }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => StandInDevice.NetworkAccess;
    }

    public static class MainThread
    {
        public static void BeginInvokeOnMainThread(Action action) =>
            Xamarin.Forms.Device.BeginInvokeOnMainThread(action);
    }
}
