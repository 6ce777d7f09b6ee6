/*
 * Starts a beacon manager over the Bluetooth packet provider registered in the service container,
 * passing the UI-thread dispatcher for its updates, and stops it on dispose.
 */
using System;
using System.Collections.ObjectModel;
using OpenNETCF.IoC;
using UniversalBeacon.Library.Core.Entities;
using UniversalBeacon.Library.Core.Interfaces;
using Xamarin.Forms;

namespace FentaRia
{
    class BeaconService : IDisposable
    {
        readonly BeaconManager _manager;

        public BeaconService()
        {
            var beaconProvider = RootWorkItem.Services.Get<IBluetoothPacketProvider>();
            // With no provider registered the manager stays null, so Dispose does nothing and
            // Beacons returns null.
            if (beaconProvider != null)
            {
                _manager = new BeaconManager(beaconProvider, Device.BeginInvokeOnMainThread);
                _manager.Start();
            }
        }

        public void Dispose()
        {
            _manager?.Stop();
        }

        public ObservableCollection<Beacon> Beacons => _manager?.BluetoothBeacons;
    }
}
