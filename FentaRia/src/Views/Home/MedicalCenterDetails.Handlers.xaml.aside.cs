// MedicalCenterDetails.Handlers.xaml.cs's OnAppearing;
// MedicalCenterDetails.BindingsAndAppointmentType.xaml.cs holds the fuller one (it also starts the
// timer that Timer_Elapsed here serves); kept here, out of the build.
namespace FentaRia.Views.Home
{
    public partial class MedicalCenterDetails
    {
        protected override async void OnAppearing()
        {
            try
            {
                // Resets the scroll to the top each time the page appears, so the scroll-driven
                // header state starts over from its expanded form.
                await scrollview.ScrollToAsync(stackTop, ScrollToPosition.Start, true);

            }
            catch (Exception ex)
            {
                Logger.TraceLog("MedicalCenterDetails: OnAppearing" + ex.Message);
            }
        }
    }
}
