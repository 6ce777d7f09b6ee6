/*
 * Backs the settings screen. The constructor starts loading the email and notification toggles
 * from the user service. GetLocationData fills a master list of locations and a displayed list,
 * which SearchCommand filters by name. Tapping a location opens a modal settings page for that
 * location. UpdateEmailAndNotificationSettings waits, then sends the current toggle values. Every
 * API call shares one pattern: a null result with an unauthorised token leads to one revalidation
 * and one retry, or to ValidateUser and an early return.
 */
using FentaRia.APIServices;
using FentaRia.Helpers;
using FentaRia.Models;
using FentaRia.UtilityClasses;
using FentaRia.Views.Home;
using FentaRia.Views.PopupPages;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace FentaRia.ViewModels
{
    public class SettingsViewModel : BaseViewModel
    {
        /// <summary>
        /// These counters rise by one after each successful settings load, so they go from 0 to 1
        /// after the first.
        /// </summary>
        public int IsEmailFirstCall = 0;
        public int IsNotificationFirstCall = 0;
        /// <summary>
        /// _ListOfLocationsMain holds every loaded location; _ListOfLocations holds what is
        /// displayed, either that same list or a filtered copy.
        /// </summary>
        List<SettingLocations> _ListOfLocationsMain;
        List<SettingLocations> _ListOfLocations;

        private string _defaultMedicalCenterName;
        private bool isEnterNot;
        private bool isNotificationsEnable;
        private bool isEnterEmail;
        private bool isEmailEnable;
        private bool isAppointmentsEnable;
        private bool _isClinicalRemindersEnable;
        private bool _isClinicCommunicationEnable;
        private bool isHealthAwarenessEnable;

        /// <summary>
        /// Only the email and notification settings load here. The location list loads only when
        /// GetLocationData is called, and this load is not awaited.
        /// </summary>
        public SettingsViewModel()
        {
        
            GetEmailAndNotificationSettings();
        }


        /// <summary>
        /// GetEmailAndNotificationSettings these are used to get email and notification settings.
        ///</summary>
        private async void GetEmailAndNotificationSettings()
        {
            try
            {
                var SettingestDetail = await UserService.Instance.GetEmailAndNotificationSetting();

                // Revalidates once and retries the fetch. If revalidation returns false,
                // ValidateUser runs and nothing else changes.
                if (SettingestDetail == null && Settings.isAPITokenUnAuthorised)
                {

                    var result = await Settings.Instance.ValidateUserWhenUnAuthorised();
                    if (result == false)
                    {
                        await Settings.Instance.ValidateUser();
                        return;
                    }
                    else
                    {
                        SettingestDetail = await UserService.Instance.GetEmailAndNotificationSetting();

                    }
                }

                if (SettingestDetail != null)
                {

                    // The toggle properties raise their change notifications before the counters
                    // increase, so code watching those notifications sees the counters still at
                    // their previous values.
                    IsNotificationsEnable = SettingestDetail.sendNotifications;
                    IsEmailEnable = SettingestDetail.sendEmails;
                    IsNotificationFirstCall = IsNotificationFirstCall + 1;
                    IsEmailFirstCall = IsEmailFirstCall + 1;



                }
                else
                {

                    // A null result after the retry shows a generic error popup; the toggles keep
                    // their previous values.
                    await App.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));


                }
            }
            catch (Exception ex)
            {

                await App.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));
                Logger.TraceLog("Error GetEmailAndMessageSettingsData" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Loads the location list for the screen, using the same retry pattern as
        /// GetEmailAndNotificationSettings.
        /// </summary>
        public async void GetLocationData()
        {


            try
            {

                var settingsPageListLocation = await UserService.Instance.GetUserSettingsLocationList();

                if (settingsPageListLocation == null && Settings.isAPITokenUnAuthorised)
                {

                    var result = await Settings.Instance.ValidateUserWhenUnAuthorised();
                    if (result == false)
                    {
                        await Settings.Instance.ValidateUser();
                        return;
                    }
                    else
                    {
                        settingsPageListLocation = await UserService.Instance.GetUserSettingsLocationList();

                    }
                }

                if (settingsPageListLocation != null)
                {

                    // A missing or empty list leaves both properties unchanged (null on a first
                    // load), so SearchCommand returns without doing anything.
                    if (settingsPageListLocation != null && settingsPageListLocation.locations != null && settingsPageListLocation.locations.Count > 0)
                    {
                        ListOfLocations = new List<SettingLocations>();
                        ListOfLocationsMain = new List<SettingLocations>();
                        // Both properties end up referring to the same list instance. Searching
                        // never changes that instance; it assigns a new filtered list to
                        // ListOfLocations only.
                        ListOfLocations = ListOfLocationsMain = settingsPageListLocation.locations;

                    }



                }
                else
                {

                    await App.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));


                }
            }
            catch (Exception ex)
            {

                await App.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));
                Logger.TraceLog("Error GetEmailAndMessageSettingsData" + ex.Message.ToString());
            }
        }
        public ICommand SearchCommand => new Command(async (e) =>
        {
            var data = e as TextChangedEventArgs;
            if (ListOfLocationsMain == null)
                return;

            // The search matches part of the clinic name, ignoring case, for example "north"
            // matches "Northside Clinic". Blank text restores the full list. This does nothing
            // until a list is loaded, and expects every name to be non-null.
            if (!string.IsNullOrWhiteSpace(data.NewTextValue))
            {

                ListOfLocations = new List<SettingLocations>();
                // A new list is built on every text change, so the binding receives a new
                // reference and redraws.
                ListOfLocations = ListOfLocationsMain.Where(x => x.name.Contains(data.NewTextValue, StringComparison.CurrentCultureIgnoreCase)).ToList();
            }
            else
            {
                ListOfLocations = new List<SettingLocations>();
                // Blank text points the displayed list back at the master instance.
                ListOfLocations = ListOfLocationsMain;
            }

            return;
        });

        public ICommand LstDefaultPractice_ItemTapped
        {
            get
            {
                return new Command(async (obj) =>
                {




                    // Taps whose parameter is not a SettingLocations are ignored.
                    var selectedPages = obj as SettingLocations;
                    if (selectedPages == null)
                        return;


                    // The tapped location is passed to the page as a modal; that page's back and
                    // update commands pop it again.
                    await App.Current.MainPage.Navigation.PushModalAsync(new MedicalCentreSettingsView(
                        selectedPages
                        ));



                });
            }
        }

        /// <summary>
        /// Waits 5000 ms before reading IsEmailEnable and IsNotificationsEnable, so toggles changed
        /// during the wait are included in the one request sent. On success, any open popups are
        /// closed. On a null result nothing is shown, and exceptions are only logged.
        /// </summary>
        public async void UpdateEmailAndNotificationSettings()
        {
            try
            {
                await Task.Delay(5000);
                EmailAndNotificationSettingsModel emailAndNotificationSettingsModel = new EmailAndNotificationSettingsModel();
                emailAndNotificationSettingsModel.sendEmails = IsEmailEnable;
                emailAndNotificationSettingsModel.sendNotifications = IsNotificationsEnable;


                var SettingestDetail = await UserService.Instance.UpdateEmailAndNotificationSettings(emailAndNotificationSettingsModel);

                if (SettingestDetail == null && Settings.isAPITokenUnAuthorised)
                {

                    var result = await Settings.Instance.ValidateUserWhenUnAuthorised();
                    if (result == false)
                    {
                        await Settings.Instance.ValidateUser();
                        return;
                    }
                    else
                    {
                        SettingestDetail = await UserService.Instance.UpdateEmailAndNotificationSettings(emailAndNotificationSettingsModel);

                    }
                }

                if (SettingestDetail != null)
                {

                    // PopAllPopupAsync is called only when the popup stack has entries.
                    if (PopupNavigation.Instance.PopupStack.Count > 0)
                    {
                        //Close popup
                        await App.Current.MainPage.Navigation.PopAllPopupAsync();

                    }


                }
            }
            catch (Exception ex)
            {

                Logger.TraceLog("Error GetEmailAndMessageSettingsData" + ex.Message.ToString());
            }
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

                        // Navigates to the home page rather than popping the current page.
                        App.NavigateToHomePage();

                        return;
                    }
               );

            }
        }
        #endregion
        private void UpdateNotificationSetting()
        {

        }

        public List<SettingLocations> ListOfLocationsMain
        {
            get => _ListOfLocationsMain;
            set
            {
                _ListOfLocationsMain = value;
                OnPropertyChanged(nameof(ListOfLocationsMain));
            }
        }
        public List<SettingLocations> ListOfLocations
        {
            get => _ListOfLocations;
            set
            {
                _ListOfLocations = value;
                OnPropertyChanged(nameof(ListOfLocations));
            }
        }


        public string DefaultMedicalCenterName
        {
            get => _defaultMedicalCenterName;
            set
            {
                _defaultMedicalCenterName = value;
                OnPropertyChanged(nameof(DefaultMedicalCenterName));
            }
        }

        /// <summary>
        /// The properties below store their value and raise a change notification on each
        /// assignment, including when the value is unchanged.
        /// </summary>
        public bool IsNotificationsEnable
        {
            get
            {
                return isNotificationsEnable;
            }

            set
            {
                isNotificationsEnable = value;
                OnPropertyChanged(nameof(IsNotificationsEnable));

            }
        }

        public bool IsEmailEnable
        {
            get => isEmailEnable;
            set
            {
                isEmailEnable = value;
                OnPropertyChanged(nameof(IsEmailEnable));
            }
        }

        public bool IsAppointmentsEnable
        {
            get
            {
                return isAppointmentsEnable;
            }

            set
            {
                isAppointmentsEnable = value;
                OnPropertyChanged(nameof(IsAppointmentsEnable));


            }
        }
        public bool IsClinicalRemindersEnable
        {
            get
            {
                return _isClinicalRemindersEnable;
            }

            set
            {
                _isClinicalRemindersEnable = value;
                OnPropertyChanged(nameof(IsClinicalRemindersEnable));
                UpdateNotificationSetting();


            }
        }

        public bool IsClinicCommunicationEnable
        {
            get
            {
                return _isClinicCommunicationEnable;
            }

            set
            {
                _isClinicCommunicationEnable = value;
                OnPropertyChanged(nameof(IsClinicCommunicationEnable));
                UpdateNotificationSetting();


            }
        }

        public bool IsHealthAwarenessEnable
        {
            get
            {
                return isHealthAwarenessEnable;
            }

            set
            {
                isHealthAwarenessEnable = value;
                OnPropertyChanged(nameof(IsHealthAwarenessEnable));

            }
        }
    }
}
