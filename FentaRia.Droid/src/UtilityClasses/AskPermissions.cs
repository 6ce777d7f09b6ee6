/*
 * Requests camera and microphone access together through Xamarin.Essentials, using a custom
 * permission type that lists both Android permissions, and reports the outcome to shared code as a
 * bool.
 */
using System.Threading.Tasks;
using Android;
using Android.Content;
using Android.Content.PM;
using Android.Util;
using FentaRia.Interfaces;
using Plugin.CurrentActivity;
using Xamarin.Essentials;
using Xamarin.Forms;
using PermissionStatus = Xamarin.Essentials.PermissionStatus;

[assembly: Dependency(typeof(FentaRia.Droid.UtilityClasses.AskPermissions))]
namespace FentaRia.Droid.UtilityClasses
{
    public class AskPermissions : IAskPermissions
    {
        public async Task<bool> CameraAndMicrophone()
        {
            var permission = await Permissions.RequestAsync<CameraMicrophonesPermission>();
            // Only Granted gives true; any other status gives false.
            if (permission == PermissionStatus.Granted)
            {
                return true;
            }
            return false;
        }
    }

    public class CameraMicrophonesPermission : Permissions.BasePlatformPermission
    {
        public override (string androidPermission, bool isRuntime)[] RequiredPermissions
        {
            get
            {
                var list = new System.Collections.Generic.List<(string androidPermission, bool isRuntime)>();
                // The true flag marks each entry as a runtime permission, which Android asks the
                // user for while the app runs rather than granting it at install.
                list.Add((Android.Manifest.Permission.Camera, true));
                list.Add((Android.Manifest.Permission.RecordAudio, true));
                return list.ToArray();
            }
        }
    }
}
