/*
 * A plain data holder for one location entry, with ids, display text, images and coordinates
 * stored as strings.
 */
namespace FentaRia.ViewModels.DefaultMedicalPractice
{
    public class ActivePlaces
    {
        public string Place_id { get; set; }
        public int locationID { get; set; }
        public string name { get; set; }
        public string Description { get; set; }
        public string SubArea { get; set; }
        /// <summary>
        /// The string converts implicitly to an ImageSource, so each place starts with this bundled
        /// icon.
        /// </summary>
        public Xamarin.Forms.ImageSource photoName { get; set; } = "ic_location.png";
        public Xamarin.Forms.ImageSource medicalCentreImage { get; set; }
        public bool IsAust { get; set; }

        public string lat { get; set; }
        public string lng { get; set; }

    }
}
