// ViewListFavDoctorPage.ShimmerCell.xaml.cs's parameterless constructor, a repeat;
// ViewListFavDoctorPage.xaml.cs holds the one the page uses; kept here, out of the build.
namespace FentaRia.Views.Home
{
    public partial class ViewListFavDoctorPage
    {
        public ViewListFavDoctorPage()
        {
            InitializeComponent();
        }

    }
}
