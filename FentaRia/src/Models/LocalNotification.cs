namespace FentaRia.Models
{
    /// <summary>
    /// A scheduled local notification. It travels XML-serialized in the alarm intent, and the
    /// Android receiver posts it when the alarm fires.
    /// </summary>
    public class LocalNotification
    {
        public string Title { get; set; }
        public string Body { get; set; }
        /// <summary>
        /// Android resource id of the small icon.
        /// </summary>
        public int IconId { get; set; }
    }
}
