// Stand-in for the phone that Xamarin.Essentials talks to: the state the device holds (data
// folder, network, location, camera picture, permissions the user refuses) and a record of every
// request handed to it (share sheet, browser, maps, dialer, notifications, toasts), each printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Essentials
{
    public static class StandInDevice
    {
        static readonly object gate = new object();
        static string dataFolder;

        /// <summary>The app's data folder; by default the personal folder the app's databases use.</summary>
        public static string DataFolder
        {
            get => dataFolder ?? Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            set => dataFolder = value;
        }

        public static NetworkAccess NetworkAccess { get; set; } = NetworkAccess.Internet;

        /// <summary>Where the device is; null while it has no location fix.</summary>
        public static Location Location { get; set; }

        /// <summary>Version name of the installed app.</summary>
        public static string AppVersion { get; set; } = "1.0";

        /// <summary>Path of the picture the camera takes; null when the device has no camera.</summary>
        public static string CameraPicture { get; set; }

        /// <summary>Android permission names the user refuses when asked; every other one is granted.</summary>
        public static HashSet<string> RefusedPermissions { get; } = new HashSet<string>();

        public static HashSet<string> GrantedPermissions { get; } = new HashSet<string>();

        /// <summary>Permissions the user has refused when asked.</summary>
        public static HashSet<string> DeniedPermissions { get; } = new HashSet<string>();

        /// <summary>Every request handed to the device, in order, e.g. ("Share", "title: text").</summary>
        public static List<(string Kind, string Detail)> Requests { get; } = new List<(string Kind, string Detail)>();

        public static void Record(string kind, string detail)
        {
            lock (gate)
                Requests.Add((kind, detail));
            Console.WriteLine($"[device] {kind}: {detail}");
        }

        /// <summary>Asks the user for the permissions not yet granted; true when all are granted.</summary>
        public static bool RequestPermissions(IEnumerable<string> names)
        {
            lock (gate)
            {
                foreach (var name in names.Where(n => !GrantedPermissions.Contains(n)))
                {
                    var granted = !RefusedPermissions.Contains(name);
                    if (granted)
                        DeniedPermissions.Remove(name);
                    (granted ? GrantedPermissions : DeniedPermissions).Add(name);
                    Console.WriteLine($"[device] Permission {name}: {(granted ? "granted" : "refused")}");
                }
                return names.All(GrantedPermissions.Contains);
            }
        }
    }
}
