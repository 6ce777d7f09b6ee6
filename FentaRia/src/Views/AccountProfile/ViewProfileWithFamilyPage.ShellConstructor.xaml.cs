/*
 * Builds a profile page that Shell presents modally with animation, bound to the given user view
 * model.
 */
using FentaRia.ViewModels.Login;
using Xamarin.Forms;

namespace FentaRia.Views.AccountProfile
{
    public partial class ViewProfileWithFamilyPage : ContentPage
    {
        private readonly MainUserViewModel viewModel;
        public ViewProfileWithFamilyPage(MainUserViewModel viewModel)
        {
            Shell.SetPresentationMode(this, PresentationMode.ModalAnimated);

            // Set before InitializeComponent so the XAML bindings resolve against this view model
            // as they are created.
            BindingContext = this.viewModel = viewModel;
            InitializeComponent();
        }
    }
}
