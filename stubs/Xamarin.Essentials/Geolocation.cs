// Stand-in for Xamarin.Essentials' Location and Geolocation: the fix is the one the stand-in
// device holds; distances are great-circle (haversine) distances.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum DistanceUnits { Kilometers }

    public class Location
    {
        const double EarthRadiusKm = 6371.0;

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double? Altitude { get; set; }

        public double CalculateDistance(Location other, DistanceUnits units)
        {
            double Rad(double degrees) => degrees * Math.PI / 180.0;
            var dLat = Rad(other.Latitude - Latitude);
            var dLon = Rad(other.Longitude - Longitude);
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                    Math.Cos(Rad(Latitude)) * Math.Cos(Rad(other.Latitude)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return EarthRadiusKm * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }
    }

    public enum GeolocationAccuracy { Low, Medium }

    public class GeolocationRequest
    {
        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout)
        {
            DesiredAccuracy = accuracy;
            Timeout = timeout;
        }

        public GeolocationAccuracy DesiredAccuracy { get; set; }
        public TimeSpan Timeout { get; set; }
    }

    public static class Geolocation
    {
        internal const string LocationPermission = "android.permission.ACCESS_FINE_LOCATION";

        /// <summary>The device's cached fix, or null when it has none.</summary>
        public static Task<Location> GetLastKnownLocationAsync()
        {
            CheckPermission();
            return Task.FromResult(StandInDevice.Location);
        }

        /// <summary>
        /// The request's accuracy and timeout are ignored, and the token is checked only once
        /// before the held fix is returned. Xamarin.Essentials uses the accuracy and timeout to get
        /// a fresh fix and honours cancellation while waiting for it.
        /// </summary>
        public static Task<Location> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken)
        {
            CheckPermission();
            cancelToken.ThrowIfCancellationRequested();
            if (StandInDevice.Location == null)
                throw new FeatureNotEnabledException("Location services are off on the device.");
            return Task.FromResult(StandInDevice.Location);
        }

        static void CheckPermission()
        {
            if (!StandInDevice.RequestPermissions(new[] { LocationPermission }))
                throw new PermissionException("Location permission was not granted.");
        }
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
    }

    public class FeatureNotEnabledException : InvalidOperationException
    {
        public FeatureNotEnabledException(string message) : base(message) { }
    }

    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message) : base(message) { }
    }
}
