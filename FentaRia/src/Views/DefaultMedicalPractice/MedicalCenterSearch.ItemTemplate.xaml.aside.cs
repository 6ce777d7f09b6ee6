// MedicalCenterSearch.ItemTemplate.xaml.cs's constructor, another program's version (its view
// model, MedicalCenterSearchViewModel, is nowhere); MedicalCenterSearch.xaml.cs holds the one the
// app uses; kept here, out of the build.
namespace FentaRia.Views.DefaultMedicalPractice
{
    public partial class MedicalCenterSearch
    {
        #region XAMARIN FORMS METHODS

        public MedicalCenterSearch()
        {
            InitializeComponent();

            // The view model is given this page's Navigation so it can push pages itself.
            this.BindingContext = new MedicalCenterSearchViewModel(Navigation);
            Title = AppResources.Services;
        }

        #endregion

    }
}
