/*
 * Reads the installed package's version name and version code from PackageManager for shared code;
 * GetBuildNumber returns the integer code as a decimal string, so a code of 42 becomes "42".
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using FentaRia.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(FentaRia.Droid.UtilityClasses.AppVersion_Android))]
namespace FentaRia.Droid.UtilityClasses
{
    public class AppVersion_Android : IAppVersion
    {
        public string GetVersionNumber()
        {
            Context context = Android.App.Application.Context;
            return context.PackageManager.GetPackageInfo(context.PackageName, PackageInfoFlags.MetaData).VersionName;
        }

        public string GetBuildNumber()
        {
            Context context = Android.App.Application.Context;
            return context.PackageManager.GetPackageInfo(context.PackageName, PackageInfoFlags.MetaData).VersionCode.ToString();
        }
    }
}
