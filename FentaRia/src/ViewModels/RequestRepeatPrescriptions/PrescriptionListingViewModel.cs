/*
 * Declares a view model that adds no state, commands or logic of its own, so anything a view bound
 * to it shows or triggers comes only from BaseViewModel.
 */
using Acr.UserDialogs;
using FentaRia.APIServices;
using FentaRia.Helpers;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.UtilityClasses;
using FentaRia.Views.Home;
using FentaRia.Views.PopupPages;
using Rg.Plugins.Popup.Extensions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Extended;

namespace FentaRia.ViewModels.RequestRepeatPrescriptions
{
    /// <summary>
    /// A view model with no members yet; its constructor does nothing.
    /// </summary>
    public class PrescriptionListingViewModel : BaseViewModel
    {
        /// <summary>
        /// It takes no arguments, so it can be created with no setup.
        /// </summary>
        public PrescriptionListingViewModel()
        {

        }
    }
}
