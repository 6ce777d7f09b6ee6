/*
 * Page code that creates a family-member view model from an optional appointment-selection view
 * model, makes it the binding source and calls its disappearing handler whenever the page leaves
 * the screen.
 */
using FentaRia.ViewModels.BookingAppointment;
using FentaRia.ViewModels.Login;
using FentaRia.Views.BookAppointment;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.AddFamilymember
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddFamilyMember : ContentPage
    {
        AddNewFamilyMemberViewModel _viewModel;
        /// <summary>
        /// The parameter defaults to null, so the page can open without an appointment selection;
        /// it is passed to the view model unchanged.
        /// </summary>
        public AddFamilyMember(SelectAppointmentViewModel selectAppointmentViewModel = null)
        {
            InitializeComponent();
            CustomControl.StatusBar.SetStatusBarStyle(this, UtilityClasses.StatusBarStyle.DarkText);
            _viewModel = new AddNewFamilyMemberViewModel(selectAppointmentViewModel);
            BindingContext = _viewModel;
            Disappearing += _viewModel.OnDisappearing;
        }
    }
}
