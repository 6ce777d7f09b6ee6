using FentaRia.ViewModels.Login;
using Xamarin.Forms;

namespace FentaRia.Views.AccountProfile
{
    public partial class ViewProfileWithFamilyPage : ContentPage
    {
    }
}
