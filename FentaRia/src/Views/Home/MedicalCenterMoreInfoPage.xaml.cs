/*
 * Builds a detail page for one location by binding a view model made from the given LocationData,
 * filling the billing label from its billing flags, showing one of two platform-specific about
 * labels and adding one opening-hours view per entry.
 */
using FentaRia.ContentViews;
using FentaRia.CustomControl;
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.BookingAppointment;
using Microsoft.Azure.CognitiveServices.Vision.ComputerVision.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedicalCenterMoreInfoPage : ContentPage
    {
        public MedicalCenterMoreInfoPage(LocationData locationData)
        {
            InitializeComponent();

            StatusBar.SetStatusBarStyle(this, StatusBarStyle.DarkText);

            BindingContext = new MedicalDetailsViewMoreViewModel(locationData);

            billingInfo.Text = CommonServices.GetBillingTypeString(locationData.billingFlags);

            // Only "iOS" shows the iOS label, and every other platform gets the Android label.
            if (Device.RuntimePlatform == "iOS")
            {
                lblAboutAndroid.IsVisible = false;
                lblAboutiOS.IsVisible = true;
            }
            else
            {
                lblAboutAndroid.IsVisible = true;
                lblAboutiOS.IsVisible = false;
            }

            // Each entry becomes its own view, appended to the stack in list order, so an empty
            // list leaves the stack empty.
            foreach (var item in locationData.openingHours)
            {
                stkOpeningHours.Children.Add(new OpneningHoursView(item));
            }
        }
    } 
}
