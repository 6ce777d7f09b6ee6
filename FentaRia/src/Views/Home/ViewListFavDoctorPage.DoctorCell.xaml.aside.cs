// ViewListFavDoctorPage.DoctorCell.xaml.cs's constructor, another program's version (its view
// model, ListFavDoctorDetailsViewModel, is nowhere); ViewListFavDoctorPage.xaml.cs holds the one
// the page uses; kept here, out of the build.
namespace FentaRia.Views.Home
{
    public partial class ViewListFavDoctorPage
    {
        public ViewListFavDoctorPage()
        {
            this.InitializeComponent();
            // The page owns its view model; each new page starts a fresh favourites list.
            this.BindingContext = new ListFavDoctorDetailsViewModel();
        }

    }
}
