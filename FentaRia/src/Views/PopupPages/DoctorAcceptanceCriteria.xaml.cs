/*
 * A popup that shows the notes text it is given and offers two ways out: one closes only the
 * popup, while the other button and the back button also close the modal page beneath it.
 */
using Refit;
using System;
using FentaRia.UtilityClasses;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DoctorAcceptanceCriteria
    {
        public DoctorAcceptanceCriteria(string notesForPatients)
        {
            InitializeComponent();
            lblNotes.Text = notesForPatients;
        }

        private void btnBookAppointment_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Only the popup is removed here, so the modal page under it stays open.
                PopupNavigation.Instance.PopAsync(true);
            }
            catch (Exception ex)
            {
                Logger.TraceLog("DoctorAcceptanceCriteria: btnBookAppointment_Clicked" + ex.Message);
            }
        }

        private void CustomButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                PopupNavigation.Instance.PopAsync(true);
                // The popup is closed first, then the top modal page of the main page's navigation
                // is popped, so both layers are dismissed.
                Application.Current.MainPage.Navigation.PopModalAsync();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("DoctorAcceptanceCriteria: CustomButton_Clicked" + ex.Message);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                PopupNavigation.Instance.PopAsync(true);
                Application.Current.MainPage.Navigation.PopModalAsync();
                // The base result is returned once both layers are popped; if an exception is
                // caught, false is returned instead.
                return base.OnBackButtonPressed();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("DoctorAcceptanceCriteria: CustomButton_Clicked" + ex.Message);
                return false;
            }

        }



    }
}
