namespace FentaRia.Models
{
    /// <summary>
    /// The device description sent by POST /Application/firstConnect.
    /// </summary>
    public class FirstConnectRequestModel
    {
        public string platform { get; set; }
        public string operatingSystemVersion { get; set; }
        public string model { get; set; }
        public string manufacturer { get; set; }
        public string deviceType { get; set; }
        public string idiom { get; set; }
        public string fentaRiaAppVersion { get; set; }
    }

    public class FirstConnectResponseModel
    {
        public bool isUpdateNeeded { get; set; }
        /// <summary>
        /// UUID of the practices' beacon region, kept in the BeaconUUID preference.
        /// </summary>
        public string beaconUUID { get; set; }
    }

    public class FCMTokenModel
    {
        public string fcmToken { get; set; }
    }
}
