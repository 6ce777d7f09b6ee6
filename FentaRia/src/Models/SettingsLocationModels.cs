using System.Collections.Generic;

namespace FentaRia.Models
{
    /// <summary>
    /// The practices the user can set consents for, as GET /user/consentLocations returns them.
    /// </summary>
    public class SettingsPageListLocation
    {
        public List<SettingLocations> locations { get; set; }
    }

    public class SettingLocations
    {
        public int locationId { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Base64 text of the practice photo.
        /// </summary>
        public string photoData { get; set; }
    }

    /// <summary>
    /// Body of PUT /user/patientConsent: the patient's consents at one practice.
    /// </summary>
    public class UpdateClinicConsentModel
    {
        public int locationId { get; set; }
        public bool appointmentReminders { get; set; }
        public bool clinicalReminders { get; set; }
        public bool clinicalCommunication { get; set; }
        public bool healthAwareness { get; set; }
    }

    public class UpdateDefaultPracticeRequestModel
    {
        public int LocationID { get; set; }
    }
}
