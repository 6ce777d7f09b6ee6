// Stand-in for Plugin.Permissions: each permission maps to the Android permissions it covers,
// which the stand-in device grants or refuses when asked.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;
using StandInDevice = Xamarin.Essentials.StandInDevice;

namespace Plugin.Permissions.Abstractions
{
    /// <summary>
    /// Only the three permissions this app asks for are defined here; the plug-in's enum has many
    /// more, such as Contacts or Microphone.
    /// </summary>
    public enum Permission { Camera, Storage, LocationWhenInUse }

    /// <summary>
    /// Only three statuses are defined here; the plug-in also has Disabled and Restricted.
    /// </summary>
    public enum PermissionStatus { Unknown, Denied, Granted }
}

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        public static PermissionsImplementation Current => PermissionsImplementation.Current;
    }

    public partial class PermissionsImplementation
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

        static string[] AndroidNames(Permission permission)
        {
            switch (permission)
            {
                case Permission.Camera:
                    return new[] { "android.permission.CAMERA" };
                case Permission.Storage:
                    return new[] { "android.permission.READ_EXTERNAL_STORAGE", "android.permission.WRITE_EXTERNAL_STORAGE" };
                default:
                    return new[] { "android.permission.ACCESS_FINE_LOCATION" };
            }
        }

        /// <summary>Granted once all are granted, Denied once one was refused, else Unknown (never asked).</summary>
        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            var names = AndroidNames(permission);
            var status = names.All(StandInDevice.GrantedPermissions.Contains) ? PermissionStatus.Granted
                : names.Any(StandInDevice.DeniedPermissions.Contains) ? PermissionStatus.Denied
                : PermissionStatus.Unknown;
            return Task.FromResult(status);
        }

        /// <summary>True after the user has refused the permission once.</summary>
        public Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission) =>
            Task.FromResult(AndroidNames(permission).Any(StandInDevice.DeniedPermissions.Contains));

        public async Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            var results = new Dictionary<Permission, PermissionStatus>();
            foreach (var permission in permissions)
            {
                StandInDevice.RequestPermissions(AndroidNames(permission));
                results[permission] = await CheckPermissionStatusAsync(permission);
            }
            return results;
        }
    }
}
