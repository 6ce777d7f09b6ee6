/*
 * Shows a profile page bound to one MainUserViewModel and refreshes that model's data every time
 * the page appears.
 */
namespace FentaRia.Views.AccountProfile
{
    using FentaRia.UtilityClasses;
    using FentaRia.ViewModels.Login;
    using Xamarin.Forms;

    /// <summary>
    /// Defines the <see cref="ViewProfileWithFamilyPage" />
    /// </summary>
    public partial class ViewProfileWithFamilyPage : ContentPage
    {
        /// <summary>
        /// Defines the mainUserViewModel
        /// </summary>
        private readonly MainUserViewModel mainUserViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewProfileWithFamilyPage"/> class.
        /// </summary>
        public ViewProfileWithFamilyPage()
        {
            this.InitializeComponent();
            CustomControl.StatusBar.SetStatusBarStyle(this, StatusBarStyle.DarkText);
            // The model is created once per page and kept in a readonly field, so the bindings and
            // OnAppearing work on the same object.
            this.mainUserViewModel = new MainUserViewModel();
            this.BindingContext = this.mainUserViewModel;

            // The numeric keyboard is set only when the MedicareRefNumber view is an Entry; any
            // other view is left unchanged.
            if (this.MedicareRefNumber.View is Entry entry)
            {
                entry.Keyboard = Keyboard.Numeric;
            }
        }

        /// <summary>
        /// The OnAppearing
        /// </summary>
        protected override void OnAppearing()
        {
            // Any exception from the base call or the model is logged by message and swallowed, so
            // the page still shows.
            try
            {
                base.OnAppearing();

                // Updatedata runs only while the family section is visible, and always before
                // FetchUserDetails.
                if (this.mainUserViewModel.IsFamilyVisible)
                {
                    this.mainUserViewModel.Updatedata();
                }

                this.mainUserViewModel.FetchUserDetails();
            }
            catch (System.Exception ex)
            {
                Logger.TraceLog("ViewProfileWithFamilyPage OnAppearing " + ex.Message);
            }
        }
    }
}
