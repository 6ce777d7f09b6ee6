/*
 * Describes a bookable resource as stored in a LiteDB collection, keyed by resourceId. Each
 * resource holds nested lists of specialties, languages, appointment types, locations and dated
 * slot groups. Each AvalbleSlotDates groups the SlotModel entries for one date, and each slot
 * repeats the resourceId it belongs to. LiteDB stores these nested objects inside the resource
 * document itself.
 */
using LiteDB;
using System;
using System.Collections.Generic;

namespace FentaRia.Models
{
    public class ResourceModel
    {
        /// <summary>
        /// BsonId makes resourceId the document _id, so inserting a second resource with the same
        /// id fails while an upsert replaces it.
        /// </summary>
        [BsonId]
        public int resourceId { get; set; }
        public string name { get; set; }
        public bool hasPhoto { get; set; }
        public string photoData { get; set; }
        public int gender { get; set; }
        public int billingFlags { get; set; }
        public string billingInfo { get; set; }
        public List<SpecialityModel> specialties { get; set; }
        public List<LanguageModel> languages { get; set; }
        public int appointmentLength { get; set; }
        public List<AvalbleSlotDates> availableSlotDates { get; set; }
        public List<AppointmentTypeModel> resourceAppointmentTypes { get; set; }
        public string nextAvailableSlot { get; set; }
        /// <summary>
        /// These fees are nullable so that a resource without a repeat fee stores null rather than
        /// 0.
        /// </summary>
        public double? repeatPrescriptionFee { get; set; }
        public double? repeatReferralFee { get; set; }
        public string notesForPatients { get; set; }
        public string bio { get; set; }
        public string address { get; set; }
        public string suburb { get; set; }
        public string state { get; set; }
        public string postCode { get; set; }
        public string phone { get; set; }
        public List<LocationData> locations { get; set; }
    }

    public class LanguageModel
    {
        public int languageID { get; set; }
        public string name { get; set; }
    }

    public class SpecialityModel
    {
        public int specialtyID { get; set; }
        public string name { get; set; }
        public string description { get; set; }
    }

    public class AvalbleSlotDates
    {
        /// <summary>
        /// date labels the group, while each slot carries its own full DateTime in dateTime.
        /// </summary>
        public DateTime date { get; set; }
        public List<SlotModel> slots { get; set; }
    }

    public class SlotModel
    {
        public int resourceId { get; set; }
        public DateTime dateTime { get; set; }
    }
}
