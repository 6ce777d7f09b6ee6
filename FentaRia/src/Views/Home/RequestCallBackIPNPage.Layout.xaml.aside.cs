// RequestCallBackIPNPage.Layout.xaml.cs's parameterless constructor; RequestCallBackIPNPage.xaml.cs
// holds the fuller one (view model, status bar, scroll events); kept here, out of the build.
namespace FentaRia.Views.Home
{
    public partial class RequestCallBackIPNPage
    {
        public RequestCallBackIPNPage()
        {
            InitializeComponent();
        }

    }
}
