// ViewProfileWithFamilyPage.MemberTemplate.xaml.cs's constructor, another program's version (Ioc
// and ViewProfileWithFamilyViewModel are nowhere); ViewProfileWithFamilyPage.xaml.cs holds the
// one the app uses; kept here, out of the build.
namespace FentaRia.Views.AccountProfile
{
    public partial class ViewProfileWithFamilyPage
    {
        public ViewProfileWithFamilyPage()
        {
            InitializeComponent();
            // The view model comes from the container rather than XAML, so the page needs no
            // constructor arguments.
            BindingContext = Ioc.Default.ResolveValue<ViewProfileWithFamilyViewModel>();
        }

    }
}
