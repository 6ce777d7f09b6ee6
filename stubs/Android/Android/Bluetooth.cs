// Stand-in for the device's Bluetooth LE radio. A host or test says a beacon is in range with
// ReportBeacon; the radio hands its advertisement (iBeacon-format manufacturer data) to each LE scan
// that is running, on the main loop, as the system delivers scan results.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Bluetooth
{
	public static class BluetoothLeDevice
	{
		static readonly List<Action<byte []>> scans = new List<Action<byte []>> ();

		internal static void StartLeScan (Action<byte []> onAdvertisement)
		{
			lock (scans) {
				if (!scans.Contains (onAdvertisement))
					scans.Add (onAdvertisement);
			}
		}

		/// <summary>The app's process is gone, and its scans with it.</summary>
		internal static void StopLeScans ()
		{
			lock (scans)
				scans.Clear ();
		}

		/// <summary>A beacon with this proximity UUID, major and minor is heard once.</summary>
		public static void ReportBeacon (string uuid, int major, int minor)
		{
			// Company id 0x004C (little-endian), type 0x02, length 0x15, UUID, major, minor, measured power -59 dBm.
			var data = new List<byte> { 0x4C, 0x00, 0x02, 0x15 };
			data.AddRange (Convert.FromHexString (Guid.Parse (uuid).ToString ("N")));
			data.AddRange (new [] { (byte) (major >> 8), (byte) major, (byte) (minor >> 8), (byte) minor, unchecked ((byte) -59) });
			Action<byte []> [] targets;
			lock (scans)
				targets = scans.ToArray ();
			var handler = new Handler (Looper.MainLooper);
			foreach (var scan in targets)
				handler.Post (() => scan (data.ToArray ()));
		}
	}
}
