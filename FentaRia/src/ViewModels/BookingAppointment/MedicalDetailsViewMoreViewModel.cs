/*
 * Supplies the bindable text for a medical centre's detail page from one LocationData, along with
 * commands to close the page and open the centre's website. The constructor stores the location
 * and fills the description and title once, so later edits to that location are not picked up.
 */
using System;
using System.Windows.Input;
using FentaRia.Models;
using Xamarin.Forms;

namespace FentaRia.ViewModels.BookingAppointment
{
    public class MedicalDetailsViewMoreViewModel: BaseViewModel
    {
        LocationData medicalCenterPracticeDetails;
        public MedicalDetailsViewMoreViewModel(LocationData medicalCenterPracticeDetails)
        {
            this.medicalCenterPracticeDetails = medicalCenterPracticeDetails;
            SetBindingForThePage();
        }

        public string AboutUsDescription { get; set; }
        public string HeaderTitle { get; set; }
        public string MondayTime { get; set; }
        public string TuesdayTime { get; set; }
        public string WednesdayTime { get; set; }
        public string ThursdayTime { get; set; }
        public string FridayTime { get; set; }
        public string SaturdayTime { get; set; }
        public string SundayTime { get; set; }

        /// <summary>
        /// Runs once from the constructor. A null or empty description is replaced by a fixed
        /// notice, and these properties raise no change events.
        /// </summary>
        void SetBindingForThePage()
        {
            //Set the common information about center
            AboutUsDescription = String.IsNullOrEmpty(medicalCenterPracticeDetails.description) ? "No Information Available" : medicalCenterPracticeDetails.description;
            HeaderTitle = medicalCenterPracticeDetails.name;
        }

        public ICommand BackTappedCommand => new Command((obj) =>
        {
            // Closes the topmost modal page without awaiting it.
            Application.Current.MainPage.Navigation.PopModalAsync();

        });

        public ICommand LblWebURLCommand => new Command(async (obj) =>
        {
            // A missing website shows a short toast and stops.
            if (String.IsNullOrEmpty(medicalCenterPracticeDetails.website))
            {
                FentaRia.UtilityClasses.Logger.CustomToast.ShortMessage("Data not found");
                return;
            }
            // A website stored without a scheme is opened over http.
            if (!Uri.TryCreate(medicalCenterPracticeDetails.website, UriKind.Absolute, out Uri websiteUri)
                && !Uri.TryCreate("http://" + medicalCenterPracticeDetails.website, UriKind.Absolute, out websiteUri))
            {
                FentaRia.UtilityClasses.Logger.CustomToast.ShortMessage("Data not found");
                return;
            }
            // Opens whichever absolute URI parsed: the stored value as is, or the http-prefixed
            // form.
            await Xamarin.Essentials.Browser.OpenAsync(websiteUri);
        });
    }


}
