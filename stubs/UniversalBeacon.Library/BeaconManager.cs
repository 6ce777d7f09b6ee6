// Stand-in for UniversalBeacon.Library: the beacon manager and the types the app names. Nothing
// in this program registers a packet provider (the Android head scans with its own beacon
// library), so no manager is ever created; this one only has the shape the app names.
using System;
using System.Collections.ObjectModel;
using UniversalBeacon.Library.Core.Interfaces;

namespace UniversalBeacon.Library.Core.Interfaces
{
    /// <summary>Delivers the Bluetooth advertisement packets the manager reads.</summary>
    public interface IBluetoothPacketProvider
    {
    }
}

namespace UniversalBeacon.Library.Core.Entities
{
    public class Beacon
    {
    }

    public class BeaconManager
    {
        public BeaconManager(IBluetoothPacketProvider provider, Action<Action> invokeOnUiThread)
        {
        }

        public ObservableCollection<Beacon> BluetoothBeacons { get; } = new ObservableCollection<Beacon>();

        public void Start()
        {
        }

        public void Stop()
        {
        }
    }
}
