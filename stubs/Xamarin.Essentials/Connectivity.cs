// Stand-in for Xamarin.Essentials' Connectivity and MainThread: the network the stand-in device
// is on, and work run on the main loop through Xamarin.Forms (at once when already on it).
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
        /// <summary>On the main thread the action runs at once; from another thread it is posted.</summary>
        public static void BeginInvokeOnMainThread(Action action)
        {
            if (Xamarin.Forms.Device.IsInvokeRequired)
                Xamarin.Forms.Device.BeginInvokeOnMainThread(action);
            else
                action();
        }
    }
}
