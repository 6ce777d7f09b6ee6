// ViewProfileWithFamilyPage.Layout.xaml.cs's parameterless constructor;
// ViewProfileWithFamilyPage.xaml.cs holds the fuller one (view model, status bar, keyboard); kept
// here, out of the build.
namespace FentaRia.Views.AccountProfile
{
    public partial class ViewProfileWithFamilyPage
    {
		public ViewProfileWithFamilyPage ()
		{
			InitializeComponent ();
		}

    }
}
