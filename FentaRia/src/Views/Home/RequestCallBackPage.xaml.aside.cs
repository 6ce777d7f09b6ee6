// RequestCallBackPage.xaml.cs's parameterless constructor; RequestCallBackPage.Bindings.xaml.cs
// holds the fuller one (it also applies the bindings); kept here, out of the build.
namespace FentaRia.Views.Home
{
    public partial class RequestCallBackPage
    {
        public RequestCallBackPage()
        {
            InitializeComponent();
        }

    }
}
