using FentaRia.Services.Client;
using FentaRia.ViewModels.HomePage;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedicalCenterDetails : ContentPage
    {
    }
}
