/*
 * Shows one doctor bound to the model passed in, and raises doctorSelectedCommand with that same
 * model when DoctorSelectionCommand runs; with a null model the view stays unbound and the event
 * carries null.
 */
using System;
using FentaRia.ViewModels.DoctorDetails;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedicalCenterDoctorListItemView : ContentView
    {
        public RegularDoctorModel regularDoctorsModel;
        public delegate void DoctorSelectedCommandDelegate(RegularDoctorModel c);
        public event DoctorSelectedCommandDelegate doctorSelectedCommand;

        public MedicalCenterDoctorListItemView(RegularDoctorModel doctor)
        {
            InitializeComponent();

            // With a null doctor, binding is skipped and lblLanguage keeps its default visibility.
            if (doctor != null)
            {
                regularDoctorsModel = doctor;
                this.BindingContext = doctor;

                // The language label is hidden when Languages is null or empty.
                lblLanguage.IsVisible = !string.IsNullOrEmpty(doctor.Languages);
            }
        }

        public void DoctorSelectionCommand(object sender, EventArgs e)
        {
            // Nothing happens when no handler is subscribed.
            doctorSelectedCommand?.Invoke(regularDoctorsModel);
        }
    }
}
