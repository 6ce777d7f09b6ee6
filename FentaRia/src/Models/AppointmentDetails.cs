/*
 * Holds one booked appointment as the booking list sends it. The location, the resource, the
 * patient and the appointment type are flattened into a single record.
 */
using System;

namespace FentaRia.Models
{
    /// <summary>
    /// A booked appointment as GET /booking lists it.
    /// </summary>
    public class AppointmentDetails
    {
        /// <summary>
        /// Makes appointmentId the LiteDB document key, so two records with the same id are stored
        /// as one document.
        /// </summary>
        [LiteDB.BsonId]
        public int appointmentId { get; set; }
        public DateTime dateTime { get; set; }
        public int duration { get; set; }
        public int locationId { get; set; }
        public string locationName { get; set; }
        public string locationPhotoData { get; set; }
        public string address { get; set; }
        public string suburb { get; set; }
        public string state { get; set; }
        public string postCode { get; set; }
        public string phone { get; set; }
        public double latitude { get; set; }
        public double longitude { get; set; }
        public int resourceId { get; set; }
        public string resourceName { get; set; }
        public string patientName { get; set; }
        public int appointmentTypeId { get; set; }
        public string appointmentTypeName { get; set; }
        /// <summary>
        /// Typed as object, so whatever JSON value the reply carries for the notice and the fee is
        /// kept without a fixed type.
        /// </summary>
        public object cancellationMinimumNotice { get; set; }
        public object cancellationFee { get; set; }
    }
}
