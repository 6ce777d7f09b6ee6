// Stand-in for Plugin.Permissions' Android part: the activity hands the system's answer to a
// permission request to the plug-in, which keeps it on the stand-in device for later checks.
using Android.Content.PM;
using StandInDevice = Xamarin.Essentials.StandInDevice;

namespace Plugin.Permissions
{
    public partial class PermissionsImplementation
    {
        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            lock (StandInDevice.GrantedPermissions)
            {
                for (int i = 0; i < permissions.Length && i < grantResults.Length; i++)
                {
                    var granted = grantResults[i] == Permission.Granted;
                    (granted ? StandInDevice.DeniedPermissions : StandInDevice.GrantedPermissions).Remove(permissions[i]);
                    (granted ? StandInDevice.GrantedPermissions : StandInDevice.DeniedPermissions).Add(permissions[i]);
                }
            }
        }
    }
}
