/*
 * Backs a modal page whose one working action is to close itself by popping the top modal from the
 * app's main navigation. It also offers two visibility flags for bound views, which start false
 * and change only when something outside this class sets them.
 */
using FentaRia.APIServices;
using FentaRia.Helpers;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.UtilityClasses;
using FentaRia.Views.Home;
using FentaRia.Views.PopupPages;
using System;
using Rg.Plugins.Popup.Extensions;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.ViewModels
{
    /// <summary>
    /// The Back command closes this modal page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class SettingAlertsAndMessagesViewModel : BaseViewModel
    {
        /// <summary>
        /// Both flags default to false, so anything bound to them starts hidden.
        /// </summary>
        private bool _isScrollViewVisible;
        private bool _isLblNoRegularPracticeVisible;


        /// <summary>
        /// No data load is started here, unlike other settings view models.
        /// </summary>
        public SettingAlertsAndMessagesViewModel()
        {
        }




        #region Back command Implemented
        public ICommand BackButtonCommand
        {
            get
            {

                return new Command
               (
                    async (obj) =>
                    {


                        // This removes whatever modal is on top of the main page's stack, so it
                        // should only run while this page is that modal.
                        await App.Current.MainPage.Navigation.PopModalAsync();



                        return;
                    }
               );

            }
        }
        #endregion




        #region GetRegularPractice Method
        /// <summary>
        /// Empty method body; nothing here sets the two visibility flags below.
        /// </summary>
        private void GetRegularPractice()
        {

        }
        #endregion

        /// <summary>
        /// Calling this handler changes no state and raises no events.
        /// </summary>
        public void SettingRegularPracticesView_regularPracticesSelectedCommand(object objCommandParameter)
        {

        }

        public bool IsScrollViewVisible
        {
            get => _isScrollViewVisible;

            set
            {
                // The setter has no equality check, so assigning the same value still raises a
                // change event.
                _isScrollViewVisible = value;
                OnPropertyChanged(nameof(IsScrollViewVisible));
            }
        }

        public bool IsLblNoRegularPracticeVisible
        {
            get => _isLblNoRegularPracticeVisible;

            set
            {
                _isLblNoRegularPracticeVisible = value;
                OnPropertyChanged(nameof(IsLblNoRegularPracticeVisible));
            }
        }


    }
}
