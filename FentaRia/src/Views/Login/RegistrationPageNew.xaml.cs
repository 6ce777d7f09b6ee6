/*
 * Registration page code-behind that loads its XAML, requests dark status bar text, and passes the
 * constructor's sign-up arguments to a new view model used as its binding context.
 */
using FentaRia.CustomControl;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.Login;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationPageNew : ContentPage
    {
        public RegistrationPageNew(bool userExists, LocationData locationData, bool IsUserBooking, string previousPageName, int resourceID = 0)
        {
            InitializeComponent();
            StatusBar.SetStatusBarStyle(this, StatusBarStyle.DarkText);
            // Set after InitializeComponent so the context flows to the already-built XAML
            // elements; resourceID is 0 when callers omit it.
            BindingContext = new RegistrationPageNewViewModel(userExists, locationData, IsUserBooking, resourceID);
        }

    }
}
