/*
 * A popup that lets the user pick the UAT or production environment and turn a test-clinic flag on
 * or off. The constructor reads Settings.ProdEnabled and the "IsTestClinicEnabled" preference to
 * set the starting state and images. The radio handlers only change the in-memory choice, while
 * the test-clinic toggle is saved at once. Submit applies the environment choice, revokes the
 * token and logs out. On success it resets the app to the login page and reloads the local
 * location cache.
 */
using System;
using FentaRia.APIServices;
using FentaRia.Helpers;
using FentaRia.SQLiteDB;
using FentaRia.UtilityClasses;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FentaRia.Views.PopupPages
{
    public partial class AppEnvironmentChangePopup
    {
        /// <summary>
        /// Pending environment choice, where true means UAT. The constructor overwrites it, and
        /// nothing is saved until Submit writes its negation to Settings.ProdEnabled.
        /// </summary>
        public bool IsUATSelected = true;
        public bool IsTestClinicEnabled;
        public AppEnvironmentChangePopup()
        {
            InitializeComponent();
            
            if (!Settings.ProdEnabled)
            {
                IsUATSelected = true;
                UATRadioImg.Source = "RadioButtonSelected.png";
                ProdRadioImg.Source = "RadioButtonUnSelected.png";
            }
            else
            {
                IsUATSelected = false;
                UATRadioImg.Source = "RadioButtonUnSelected.png";
                ProdRadioImg.Source = "RadioButtonSelected.png";
            }

            // The flag is stored as a string. Only an empty value or exactly "false" counts as
            // disabled, so a stored "True" would enable it.
            var isTestEnabled = Preferences.Get("IsTestClinicEnabled", "false");

            if (string.IsNullOrEmpty(isTestEnabled) || isTestEnabled.Equals("false"))
            {
                IsTestClinicEnabled = false;
                TestClinicCheck.Source = "TestClinicDisabled.png";
            }
            else
            {
                IsTestClinicEnabled = true;
                TestClinicCheck.Source = "TestClinicEnabled.png";
            }
        }

        /// <summary>
        /// Only the in-memory choice changes here, so cancelling leaves Settings.ProdEnabled as it
        /// was.
        /// </summary>
        private void UATRadioButton_Clicked(object sender, EventArgs e)
        {
            IsUATSelected = true;
            UATRadioImg.Source = "RadioButtonSelected.png";
            ProdRadioImg.Source = "RadioButtonUnSelected.png";
        }

        private void ProdRadioButton_Clicked(object sender, EventArgs e)
        {
            IsUATSelected = false;
            UATRadioImg.Source = "RadioButtonUnSelected.png";
            ProdRadioImg.Source = "RadioButtonSelected.png";
        }

        /// <summary>
        /// Unlike the environment choice, this toggle writes the preference immediately, so it
        /// stays in effect even if the popup is cancelled.
        /// </summary>
        private void EnableTestClinic_Clicked(object sender, EventArgs e)
        {
            try
            {

                if (!IsTestClinicEnabled)
                {
                    IsTestClinicEnabled = true;
                    Preferences.Set("IsTestClinicEnabled", "true");
                    TestClinicCheck.Source = "TestClinicEnabled.png";
                }
                else
                {
                    IsTestClinicEnabled = false;
                    Preferences.Set("IsTestClinicEnabled", "false");
                    TestClinicCheck.Source = "TestClinicDisabled.png";
                }


            }
            catch (Exception ex)
            {
                Logger.TraceLog("AppEnvironmentPopup - ProdRadioButton_Clicked " + ex.Message.ToString() + ex.StackTrace);
            }
        }
        private async void Submit_Clicked(object sender, EventArgs e)
        {
            try
            {
                // With no internet nothing happens and the popup stays open.
                if (Settings.Instance.IsInternetAvailable())
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());

                    // The new environment is written before the token is revoked and the user
                    // logged out, so both calls run after the switch.
                    Settings.ProdEnabled = !IsUATSelected;

                    await UserService.Instance.RevokeToken();

                    var isSuccess = await UserService.Instance.Logout();

                    if (isSuccess)
                    {
                        // The first pop removes the LoadingPopup pushed above. The second closes
                        // the popup beneath it.
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        await PopupNavigation.Instance.PopAsync();

                        // Replacing MainPage discards the old navigation stack and starts again at
                        // the login page.
                        Application.Current.MainPage = new NavigationPage(new Login.LoginRegistrationPage());

                        await PopupNavigation.Instance.PushAsync(new LoadingPopup());

                        // The location table is emptied before fetching. If the service returns
                        // null, it stays empty.
                        var db = new SearchAllLocations();
                        db.DeleteAllLocations();
                        var response = await LocationService.Instance.GetAllLocations();

                        if (response != null)
                        {
                            db.SaveAllLocations(response);
                        }
                        await PopupNavigation.Instance.PopAsync();
                    }
                    else
                    {
                        // Settings.ProdEnabled was already changed above and keeps its new value
                        // on this path.
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        await Application.Current.MainPage.Navigation.PushAsync(new ErrorAlertPopup(string.Empty));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("AppEnvironmentPopup - Submit_Clicked " + ex.Message.ToString() + ex.StackTrace);

                try
                {
                    // The code pops only when the top popup is a LoadingPopup. This way, an
                    // exception thrown before it was pushed or after it was removed does not close
                    // some other popup.
                    var stack = PopupNavigation.Instance.PopupStack;
                    if (stack.Count > 0 && stack[stack.Count - 1] is LoadingPopup)
                    {
                        await PopupNavigation.Instance.PopAsync();
                    }
                }
                catch (Exception popEx)
                {
                    Logger.TraceLog("AppEnvironmentPopup - Submit_Clicked " + popEx.Message.ToString() + popEx.StackTrace);
                }
            }
        }

        private async void Cancled_Clicked(object sender, EventArgs e)
        {
            try
            {
                await PopupNavigation.Instance.PopAsync();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("AppEnvironmentPopup - Cancled_Clicked " + ex.Message.ToString() + ex.StackTrace);
            }
        }

        /// <summary>
        /// The popup closes itself through PopupNavigation, then returns the base result.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            PopupNavigation.Instance.PopAsync();
            return base.OnBackgroundClicked();
        }
    }
}
