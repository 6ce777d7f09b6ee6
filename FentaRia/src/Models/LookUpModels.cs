namespace FentaRia.Models
{
    /// <summary>
    /// A suburb found by the postcode search.
    /// </summary>
    public class PostalCodeSearchModel
    {
        public string State { get; set; }
        public string Locality { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    /// <summary>
    /// The part of a place-details reply that holds the place's coordinates.
    /// </summary>
    public class LatLongModel
    {
        public class Location
        {
            public double lat { get; set; }
            public double lng { get; set; }
        }

        public class Geometry
        {
            public Location location { get; set; }
        }

        public class Result
        {
            public Geometry geometry { get; set; }
        }

        public class RootObject
        {
            public Result result { get; set; }
        }
    }

    /// <summary>
    /// The device's public IP address, as the IP look-up returns it.
    /// </summary>
    public class IpAddress
    {
        public string ip { get; set; }
    }

    /// <summary>
    /// The rough position of an IP address, as the IP location look-up returns it.
    /// </summary>
    public class LatLog
    {
        public double lat { get; set; }
        public double lon { get; set; }
    }
}
