// Stand-in for Xamarin.Essentials.Permissions: a permission class names the Android permissions
// it needs; the stand-in device asks its user for the runtime ones.
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum PermissionStatus { Unknown, Denied, Granted }

    public static class Permissions
    {
        public class BasePlatformPermission
        {
            public virtual (string androidPermission, bool isRuntime)[] RequiredPermissions =>
                Array.Empty<(string androidPermission, bool isRuntime)>();

            /// <summary>Install-time permissions are always held; runtime ones are asked for.</summary>
            public virtual Task<PermissionStatus> RequestAsync()
            {
                var runtime = RequiredPermissions.Where(p => p.isRuntime).Select(p => p.androidPermission);
                return Task.FromResult(StandInDevice.RequestPermissions(runtime) ? PermissionStatus.Granted : PermissionStatus.Denied);
            }
        }

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePlatformPermission, new() =>
            new TPermission().RequestAsync();
    }
}
