using LiteDB;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace FentaRia.Models
{
    /// <summary>
    /// A medical practice as the location routes send it. Regular practices are also kept in
    /// LiteDB, one document per practice.
    /// </summary>
    public class LocationData
    {
        /// <summary>
        /// LiteDB document key: a regular practice is saved by upsert and removed by this id.
        /// </summary>
        [BsonId]
        public int locationID { get; set; }
        public string code { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string address { get; set; }
        public string suburb { get; set; }
        public string state { get; set; }
        public string postcode { get; set; }
        public string country { get; set; }
        public double latitude { get; set; }
        public double longitude { get; set; }
        public string phone { get; set; }
        public string fax { get; set; }
        /// <summary>
        /// One entry per weekday, named as DayOfWeek names them ("Monday").
        /// </summary>
        public List<OpeningHour> openingHours { get; set; }
        public string disabledAccess { get; set; }
        public string parkingAccess { get; set; }
        public bool tempClosed { get; set; }
        public string tempClosedNote { get; set; }
        public string website { get; set; }
        public string billingInfo { get; set; }
        public int billingFlags { get; set; }
        public bool active { get; set; }
        public bool hasPhoto { get; set; }
        public double? repeatPrescriptionFee { get; set; }
        public double? repeatReferralFee { get; set; }
        public List<SpecialityModel> specialities { get; set; }
        public string timeZoneId { get; set; }
        /// <summary>
        /// Distance from the searched point, in kilometres.
        /// </summary>
        public double distance { get; set; }
        public OpeningHours openingHoursModel { get; set; }
        /// <summary>
        /// Base64 text of the practice photo.
        /// </summary>
        public string photoData { get; set; }

        /// <summary>
        /// The photo decoded from photoData, or the default practice image when there is none.
        /// Not stored.
        /// </summary>
        [BsonIgnore]
        public ImageSource Image
        {
            get
            {
                if (!String.IsNullOrEmpty(photoData))
                {
                    return ImageSource.FromStream(() => new System.IO.MemoryStream(Convert.FromBase64String(photoData)));
                }
                return "DefaultMedicalCentre.png";
            }
        }
    }

    public class OpeningHour
    {
        public string name { get; set; }
        /// <summary>
        /// "hh:mmAM - hh:mmPM", or "Closed".
        /// </summary>
        public string detail { get; set; }
    }

    public class OpeningHours
    {
        public bool monOpen { get; set; }
        public bool tuesOpen { get; set; }
        public bool wedOpen { get; set; }
        public bool thursOpen { get; set; }
        public bool friOpen { get; set; }
        public bool satOpen { get; set; }
        public bool sunOpen { get; set; }
    }
}
