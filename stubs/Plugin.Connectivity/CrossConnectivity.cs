// Stand-in for Xam.Plugin.Connectivity: connected while the stand-in device has internet access.
using Xamarin.Essentials;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static ConnectivityImplementation Current { get; } = new ConnectivityImplementation();
    }

    public class ConnectivityImplementation
    {
        public bool IsConnected => StandInDevice.NetworkAccess == NetworkAccess.Internet;
    }
}
