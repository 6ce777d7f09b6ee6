/*
 * Runs as an Android service that watches for beacons whose first identifier is the UUID saved
 * under the BeaconUUID preference. OnCreate sets up the shared BeaconManager with a parser and
 * registers this service as monitor and range listener, then binds it; the bind leads to
 * OnBeaconServiceConnect, which reads the UUID and starts ranging and monitoring. Entering the
 * region or ranging any beacon calls BookingConfirmationComunication.CheckBeconasInNotiifcation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using FentaRia.UtilityClasses;
using Org.Altbeacon.Beacon;
using Xamarin.Essentials;

namespace FentaRia.Droid.Service
{
    [Service]
    [IntentFilter(new String[] { "BeaconMonitoringService" })]
    public class BeaconService : Android.App.Service, IBeaconConsumer, IRangeNotifier, IMonitorNotifier
    {
        BeaconManager beaconMgr;
        private string BeaconID;
        public void DidDetermineStateForRegion(int p0, Region p1)
        {

        }

        public void DidEnterRegion(Region p0)
        {
            // Null second and third identifiers match any values; this ranging region has its own
            // unique id, so it runs beside the one started in OnBeaconServiceConnect.
            Region region = new Region("myRangingUniqueId", Identifier.Parse(BeaconID), null, null);
            beaconMgr.StartRangingBeaconsInRegion(region);
            BookingConfirmationComunication.CheckBeconasInNotiifcation();
            System.Console.WriteLine("Enter" + p0.UniqueId);
        }

        public void DidExitRegion(Region p0)
        {
        
        }

        public void DidRangeBeaconsInRegion(ICollection<Beacon> p0, Region p1)
        {
            if (!p0.Any())
            {
                return;
            }
            BookingConfirmationComunication.CheckBeconasInNotiifcation();
        }

        public void OnBeaconServiceConnect()
        {
            BeaconID = Preferences.Get("BeaconUUID", string.Empty);
            // An empty preference starts nothing; the UUID is read once per connect, so a later
            // change to it takes effect only on the next connect.
            if (!string.IsNullOrEmpty(BeaconID))
            {
                Region region = new Region("FentaRiaback", Identifier.Parse(BeaconID), null, null);

                beaconMgr.StartRangingBeaconsInRegion(region);
                beaconMgr.StartMonitoringBeaconsInRegion(region);
            }
        }

        public override Android.OS.IBinder OnBind(Intent intent)
        {
            // Returning null means clients cannot bind; the service runs only when started.
            return null;
        }

        public override void OnTaskRemoved(Intent rootIntent)
        {
            base.OnTaskRemoved(rootIntent);
        }

        public override void OnCreate()
        {
            base.OnCreate();

            beaconMgr = BeaconManager.GetInstanceForApplication(this);
            BeaconParser beaconParser = new BeaconParser();
            beaconParser.SetBeaconLayout("m:2-3=0215,i:4-19,i:20-21,i:22-23,p:24-24");
            beaconMgr.BeaconParsers.Add(beaconParser);
            beaconMgr.AddMonitorNotifier(this);
            beaconMgr.AddRangeNotifier(this);
            beaconMgr.Bind(this);
        }
    }
}
