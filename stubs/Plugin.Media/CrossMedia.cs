// Stand-in for Xam.Plugin.Media: the stand-in device's camera "takes" the picture the device
// holds (StandInDevice.CameraPicture); the photo is saved into the app's data folder and read
// back from there. With no picture set the device has no camera.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using Xamarin.Essentials;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize { MaxWidthHeight }

    public enum CameraDevice { Rear }

    public class StoreCameraMediaOptions
    {
        public string Directory { get; set; }
        public bool SaveToAlbum { get; set; }
        public int CompressionQuality { get; set; }
        public int CustomPhotoSize { get; set; }
        public PhotoSize PhotoSize { get; set; }
        public int MaxWidthHeight { get; set; }
        public CameraDevice DefaultCamera { get; set; }
    }

    public class MediaFile
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public Stream GetStream() => File.OpenRead(Path);
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static MediaImplementation Current { get; } = new MediaImplementation();
    }

    public class MediaImplementation
    {
        public Task<bool> Initialize() => Task.FromResult(true);

        public bool IsCameraAvailable => StandInDevice.CameraPicture != null;

        public bool IsTakePhotoSupported => IsCameraAvailable;

        /// <summary>The photo as a file in the options' folder under the data folder (not resized).</summary>
        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            var folder = Path.Combine(StandInDevice.DataFolder, "Pictures", options.Directory ?? string.Empty);
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, $"IMG_{DateTime.Now:yyyyMMdd_HHmmss_fff}.jpg");
            File.Copy(StandInDevice.CameraPicture, path);
            StandInDevice.Record("Camera", $"{options.DefaultCamera} camera photo saved to {path}");
            return Task.FromResult(new MediaFile(path));
        }
    }
}
