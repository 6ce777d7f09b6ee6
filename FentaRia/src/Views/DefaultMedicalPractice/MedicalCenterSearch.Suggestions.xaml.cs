/*
 * Code-behind for a Xamarin.Forms search page. The constructor builds the XAML layout, binds a
 * MedicalCenterSearchModel that is given this page's Navigation, and then calls LoadCount(4) on
 * that model. The appearing override, the suggestion-list selection handler and the two static
 * shimmer methods have empty bodies, so all the behaviour shown runs in the constructor.
 */
using FentaRia.Constants;
using FentaRia.Helpers;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.Services.Authentication;
using FentaRia.Services.FindMedicalCenter;
using FentaRia.Services.Notification;
using FentaRia.Services.UserDialogs;
using FentaRia.ViewModels;
using FentaRia.ViewModels.DefaultMedicalPractice;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.DefaultMedicalPractice
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedicalCenterSearch : ContentPage
    {
        bool showSuggestionsList;
        INotificationService _notification;


        public MedicalCenterSearch()
        {
            InitializeComponent();
            // The cast on the next line depends on this assignment, because assigning a context of
            // another type here would make that cast throw InvalidCastException.
            BindingContext = new MedicalCenterSearchModel(Navigation);
            ((MedicalCenterSearchModel)BindingContext).LoadCount(4);
        }

        protected override void OnAppearing()
        {
        }

        #region SUGGESTIONS LIST

        async void SuggestionList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
        }

        #endregion

        #region SHIMMER METHODS
        static void LoadShimmer()
        {
        }
        static void UnloadShimmer()
        {
        }
        #endregion
    }
}
