/*
 * Exposes the main display's width and the app's current version for binding. Constructing it
 * records the launch with VersionTracking, then reads the version once.
 */
using Xamarin.Essentials;
using System.ComponentModel;

namespace FentaRia.Helpers
{
     public class Context : INotifyPropertyChanged
    {
        public double DisplayWidth
        {
            get
            {
               // Xamarin.Essentials reports this width in pixels, and it is read fresh on every
               // get.
               return DeviceDisplay.MainDisplayInfo.Width;

            }
        }
    
        public event PropertyChangedEventHandler PropertyChanged;

        public Context()
        {
            // Track must run before CurrentVersion is read so that this launch is recorded.
            VersionTracking.Track();
            APPVersion = VersionTracking.CurrentVersion;
        }

        public string APPVersion
        {
            get;
            private set;
        }
    }
}
