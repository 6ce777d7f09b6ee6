/*
 * Registered as the IAndroidMethods dependency, CloseApp ends the app by killing the current
 * process through its own process id.
 */
using Android.OS;
using FentaRia.Interfaces;
using Xamarin.Forms;


[assembly: Dependency(typeof(FentaRia.Droid.CustomRenderer.AndroidMethods))]
namespace FentaRia.Droid.CustomRenderer
{
	class AndroidMethods : IAndroidMethods
	{
        public void CloseApp()
        {
            Process.KillProcess(Process.MyPid());
        }
    }
}
