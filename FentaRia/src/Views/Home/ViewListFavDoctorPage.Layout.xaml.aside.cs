// ViewListFavDoctorPage.Layout.xaml.cs's parameterless constructor (it names a `grid` nothing
// holds); ViewListFavDoctorPage.xaml.cs holds the one the page uses; kept here, out of the build.
namespace FentaRia.Views.Home
{
    public partial class ViewListFavDoctorPage
    {
        public ViewListFavDoctorPage()
        {
            InitializeComponent();
            this.Content = grid;
           
        }

    }
}
