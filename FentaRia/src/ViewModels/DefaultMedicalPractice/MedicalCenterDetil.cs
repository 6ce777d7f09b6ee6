/*
 * Holds the details of one medical centre location: address, contact data, coordinates, distance,
 * billing flags and who created or updated it and when. All of these are auto-properties that send
 * no change notification.
 */
using System;

namespace FentaRia.ViewModels.DefaultMedicalPractice
{
    public class MedicalCenterDetil : BaseViewModel
    {
        public int LocationID { get; set; }
        public int ClinicID { get; set; }

        public bool ClinicOnline { get; set; }
        public string Department { get; set; }
        public int PMSLocationID { get; set; }
        public string LocationName { get; set; }
        public string Address { get; set; }
        public string Suburb { get; set; }
        public string State { get; set; }
        public string Postcode { get; set; }
        public bool Active { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string AboutUs { get; set; }
        public string WebURL { get; set; }
        public string PhoneNumber { get; set; }
        public int BillingFlags { get; set; }
        public DateTime CreatedAt { get; set; }
        public string CreatedBy { get; set; }
        public DateTime UpdatedAt { get; set; }
        public string UpdatedBy { get; set; }
        public double Distance { get; set; }
        public bool ShowMedicalCentreFavImage { get; set; }

        /// <summary>
        /// Only the bookmark image notifies bindings when it is set, so the view can swap it in
        /// place; changing any other property after binding does not refresh the UI.
        /// </summary>
        private Xamarin.Forms.ImageSource _imgMedicalCentreBookmarkImageSource;
        public Xamarin.Forms.ImageSource imgMedicalCentreBookmarkImageSource
        {
            get { return _imgMedicalCentreBookmarkImageSource; }
            set
            {
                _imgMedicalCentreBookmarkImageSource = value;
                this.OnPropertyChanged(nameof(imgMedicalCentreBookmarkImageSource));
            }
        }
    }
}
