/*
 * Shows the specialist referrals page: the constructor builds a fresh doctor-details view model,
 * asks it to prepare the referrals list, and only then makes it the page's binding context.
 */
using FentaRia.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.DoctorDetails
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpecialistReferralsList : ContentPage
    {
        /// <summary>
        /// Each page instance owns its own view model.
        /// </summary>
        ViewModels.DoctorDetails.DoctorDetailsViewModel doctorDetailsViewModel;
        public SpecialistReferralsList()
        {
            InitializeComponent();
            CustomControl.StatusBar.SetStatusBarStyle(this, StatusBarStyle.DarkText);
            doctorDetailsViewModel = new ViewModels.DoctorDetails.DoctorDetailsViewModel();
            // Called before BindingContext is set, so bindings see the prepared state when they
            // attach.
            doctorDetailsViewModel.ShowSpecialityReferralsList();
            // The XAML bindings (SpecialityRefferelaList, SpecialistReferralsBack_Tapped and each
            // card's LstReffrerals_ItemSelected via lstReffrerals) resolve against this view
            // model.
            BindingContext = doctorDetailsViewModel;
        }
    }
}
