/*
 * Loads, edits and saves one location's four consent flags plus an exclusive opt-out flag
 * (IsDontwant). Each flag setter also swaps a paired image between an enabled and a disabled
 * picture. The tap commands toggle flags so that the opt-out and the four consents never stay on
 * together, then call SetButtonEnable to recompute IsButtonEnable. The constructor resets the
 * flags and starts GetUserSettingsLocationDetails without awaiting it, so saved values arrive
 * later. Update_ItemTapped packs the flags into an UpdateClinicConsentModel for GetLocationData,
 * which saves it and closes the modal page. Both API methods retry once after revalidating an
 * unauthorised token, or call ValidateUser and stop.
 */
using FentaRia.APIServices;
using FentaRia.Helpers;
using FentaRia.Models;
using FentaRia.UtilityClasses;
using FentaRia.Views.PopupPages;
using Acr.UserDialogs;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace FentaRia.ViewModels
{
    public class MedicalCentreSettingsViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Each bool below is paired with an ImageSource; only the bool's property setter writes
        /// the image, so the two stay in step as long as the bool is changed through its property.
        /// </summary>
        private bool _IsAppointmentReminder;
        private ImageSource _IamgeAppointmentReminder;

        private bool _IsHealthAwareness;
        private ImageSource _IamgeHealthAwareness;

        private bool _IsClinicReminder;
        private ImageSource _IamgeClinicReminder;

        private bool _IsClinicCommunication;
        private ImageSource _IamgeClinicCommunication;

        /// <summary>
        /// When true, the four consent flags are false; the tap commands enforce this.
        /// </summary>
        private bool _IsDontwant;
        /// <summary>
        /// Backs IsButtonEnable, which SetButtonEnable recomputes after every change the commands
        /// and loaders make.
        /// </summary>
        private bool _IsButtonEnable;
        private ImageSource _IamgeDontwant;

        /// <summary>
        /// Location whose consents are loaded and saved; its locationId is sent in both API calls.
        /// </summary>
        private SettingLocations _SettingLocations;


        #endregion

        #region Public Property 

        public bool IsAppointmentReminder
        {

            get => _IsAppointmentReminder;
            set
            {
                _IsAppointmentReminder = value;

                // The image is assigned before the flag's change notification, so a binding to the
                // image already shows the new picture. The string converts to an ImageSource
                // through Xamarin.Forms' implicit string conversion, e.g. true gives
                // "TestClinicEnabled.png".
                if (value)
                    IamgeAppointmentReminder = "TestClinicEnabled.png";
                else
                    IamgeAppointmentReminder = "TestClinicDisabled.png";

                OnPropertyChanged(nameof(IsAppointmentReminder));

            }
        }
        /// <summary>
        /// Written only by the IsAppointmentReminder setter; it raises a notification on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        public ImageSource IamgeAppointmentReminder
        {
            get => _IamgeAppointmentReminder;
            set
            {
                _IamgeAppointmentReminder = value;
                OnPropertyChanged(nameof(IamgeAppointmentReminder));
            }
        }

        public bool IsHealthAwareness
        {

            get => _IsHealthAwareness;
            set
            {
                _IsHealthAwareness = value;

                if (value)
                    IamgeHealthAwareness = "TestClinicEnabled.png";
                else
                    IamgeHealthAwareness = "TestClinicDisabled.png";

                OnPropertyChanged(nameof(IsHealthAwareness));

            }
        }
        public ImageSource IamgeHealthAwareness
        {
            get => _IamgeHealthAwareness;
            set
            {
                _IamgeHealthAwareness = value;
                OnPropertyChanged(nameof(IamgeHealthAwareness));
            }
        }



        public bool IsClinicReminder
        {

            get => _IsClinicReminder;
            set
            {
                _IsClinicReminder = value;

                if (value)
                    IamgeClinicReminder = "TestClinicEnabled.png";
                else
                    IamgeClinicReminder = "TestClinicDisabled.png";

                OnPropertyChanged(nameof(IsClinicReminder));

            }
        }
        public ImageSource IamgeClinicReminder
        {
            get => _IamgeClinicReminder;
            set
            {
                _IamgeClinicReminder = value;
                OnPropertyChanged(nameof(IamgeClinicReminder));
            }
        }



        public bool IsClinicCommunication
        {

            get => _IsClinicCommunication;
            set
            {
                _IsClinicCommunication = value;

                if (value)
                    IamgeClinicCommunication = "TestClinicEnabled.png";
                else
                    IamgeClinicCommunication = "TestClinicDisabled.png";

                OnPropertyChanged(nameof(IsClinicCommunication));

            }
        }
        public ImageSource IamgeClinicCommunication
        {
            get => _IamgeClinicCommunication;
            set
            {
                _IamgeClinicCommunication = value;
                OnPropertyChanged(nameof(IamgeClinicCommunication));
            }
        }




        public bool IsDontwant
        {

            get => _IsDontwant;
            set
            {
                _IsDontwant = value;

                if (value)
                    IamgeDontwant = "TestClinicEnabled.png";
                else
                    IamgeDontwant = "TestClinicDisabled.png";

                OnPropertyChanged(nameof(IsDontwant));

            }
        }
        public bool IsButtonEnable
        {

            get => _IsButtonEnable;
            set
            {
                _IsButtonEnable = value;
                OnPropertyChanged(nameof(IsButtonEnable));
            }
        }
        public ImageSource IamgeDontwant
        {
            get => _IamgeDontwant;
            set
            {
                _IamgeDontwant = value;
                OnPropertyChanged(nameof(IamgeDontwant));
            }
        }

        public SettingLocations SettingLocations
        {
            get => _SettingLocations;
            set
            {
                _SettingLocations = value;
                OnPropertyChanged(nameof(SettingLocations));
            }
        }
        /// <summary>
        /// Toggles one consent. Turning it on clears IsDontwant. Turning it off leaves IsDontwant
        /// alone, so all five flags can end up false, which SetButtonEnable then reports as a
        /// disabled button.
        /// </summary>
        public ICommand ClinicCommunication_ItemTapped
        {
            get
            {
                return new Command(async (obj) =>
                {
                    if (IsClinicCommunication)
                        IsClinicCommunication = false;
                    else
                    {
                        IsClinicCommunication = true;
                        IsDontwant = false;
                    }

                    SetButtonEnable();

                    return;
                });


            }
        }
        public ICommand ClinicReminder_ItemTapped
        {
            get
            {
                // Same toggle rule as ClinicCommunication_ItemTapped, applied to IsClinicReminder.
                return new Command(async (obj) =>
                {
                    if (IsClinicReminder)
                        IsClinicReminder = false;
                    else
                    {
                        IsClinicReminder = true;
                        IsDontwant = false;
                    }


                    SetButtonEnable();
                    return;
                });


            }
        }
        /// <summary>
        /// Enables the button when at least one of the five flags is true. Example: only IsDontwant
        /// true gives IsButtonEnable true; all five false gives false. The opt-out counts, so
        /// declining everything is still a choice that can be submitted.
        /// </summary>
        public void SetButtonEnable()
        {

            if (IsClinicReminder == false && IsHealthAwareness == false && IsAppointmentReminder == false && IsClinicCommunication == false && IsDontwant == false)
            {
                IsButtonEnable = false;
                return;
            }


            IsButtonEnable = true;

        }
        public ICommand HealthAwareness_ItemTapped
        {
            get
            {
                // Same toggle rule as ClinicCommunication_ItemTapped, applied to
                // IsHealthAwareness.
                return new Command(async (obj) =>
                {
                    if (IsHealthAwareness)
                        IsHealthAwareness = false;
                    else
                    {
                        IsHealthAwareness = true;
                        IsDontwant = false;
                    }
                    SetButtonEnable();
                    return;
                });


            }
        }

        public ICommand AppointmentReminder_ItemTapped
        {
            get
            {
                // Same toggle rule as ClinicCommunication_ItemTapped, applied to
                // IsAppointmentReminder.
                return new Command(async (obj) =>
                {
                    if (IsAppointmentReminder)
                        IsAppointmentReminder = false;
                    else
                    {
                        IsAppointmentReminder = true;
                        IsDontwant = false;
                    }
                    SetButtonEnable();
                    return;
                });


            }
        }

        #endregion


        #region Commands
        public ICommand Back_ItemTapped
        {
            get
            {
                return new Command(async (obj) =>
                {
                    // Closes the modal without saving, so any toggles made on the page are
                    // discarded.
                    await App.Current.MainPage.Navigation.PopModalAsync();
                    return;
                });


            }
        }

        public ICommand Update_ItemTapped
        {
            get
            {
                return new Command(async (obj) =>
                {
                    // IsDontwant itself is not sent. An opt-out is expressed by all four consents
                    // being false, which Dontwant_ItemTapped guarantees when it switches on.
                    UpdateClinicConsentModel updateClinicConsentModel = new UpdateClinicConsentModel();
                    updateClinicConsentModel.locationId = SettingLocations.locationId;
                    updateClinicConsentModel.appointmentReminders = IsAppointmentReminder;
                    updateClinicConsentModel.clinicalCommunication = IsClinicCommunication;
                    updateClinicConsentModel.clinicalReminders = IsClinicReminder;
                    updateClinicConsentModel.healthAwareness = IsHealthAwareness;
                    // GetLocationData is async void and not awaited, so the command finishes
                    // before the save does; its errors are handled inside that method.
                    GetLocationData(updateClinicConsentModel);


                    return;
                });


            }
        }

        public ICommand Dontwant_ItemTapped
        {
            get
            {
                return new Command(async (obj) =>
                {


                    // Switching the opt-out on clears all four consents through their setters,
                    // which also resets their images. Switching it off restores none of them,
                    // leaving every flag false and the button disabled.
                    if (IsDontwant)
                        IsDontwant = false;
                    else
                    {
                        IsDontwant = true;
                        IsClinicReminder = false;
                        IsHealthAwareness = false;
                        IsAppointmentReminder = false;
                        IsClinicCommunication = false;



                    }
                    SetButtonEnable();
                    return;
                });


            }
        }

        #endregion


        #region Constructor
        /// <summary>
        /// Flags are set through their properties so every image is initialised to the disabled
        /// picture, and SetButtonEnable starts the button disabled. The load below runs in the
        /// background and may overwrite these values after the constructor returns.
        /// </summary>
        public MedicalCentreSettingsViewModel(SettingLocations settingLocations)
        {
            this.SettingLocations = settingLocations;


            IsClinicReminder = false;
            IsHealthAwareness = false;
            IsAppointmentReminder = false;
            IsClinicCommunication = false;
            IsDontwant = false;
            SetButtonEnable();
            GetUserSettingsLocationDetails();

        }


        #endregion


        #region API Calls



        /// <summary>
        /// async void, so callers cannot await it or observe its exceptions; failures are handled
        /// in the catch block below.
        /// </summary>
        private async void GetUserSettingsLocationDetails()
        {


            try
            {

                var consentData = await UserService.Instance.GetUserSettingsLocationDetails(SettingLocations.locationId);

                // A null result with the unauthorised flag set triggers one revalidation and one
                // retry. If revalidation fails, ValidateUser is awaited and the method returns,
                // leaving the flags at their constructor values.
                if (consentData == null && Settings.isAPITokenUnAuthorised)
                {

                    var result = await Settings.Instance.ValidateUserWhenUnAuthorised();
                    if (result == false)
                    {
                        await Settings.Instance.ValidateUser();
                        return;
                    }
                    else
                    {
                        consentData = await UserService.Instance.GetUserSettingsLocationDetails(SettingLocations.locationId);

                    }
                }

                if (consentData != null)
                {
                    IsClinicReminder = consentData.patientClinicReminderConsent;
                    IsHealthAwareness = consentData.patientHealthAwarenessConsent;
                    IsAppointmentReminder = consentData.patientAppointmentReminderConsent;
                    IsClinicCommunication = consentData.patientClinicCommunicationConsent;

                    // The opt-out is derived rather than loaded. Example: all four consents false
                    // gives IsDontwant true, so the button is enabled; any consent true gives
                    // IsDontwant false.
                    if (IsClinicReminder == false && IsHealthAwareness == false && IsAppointmentReminder == false && IsClinicCommunication == false)
                    {
                        IsDontwant = true;
                    }
                    else
                    {
                        IsDontwant = false;

                    }
                    SetButtonEnable();



                }
                else
                {

                    // With no data after the retry, the four consents are cleared but IsDontwant
                    // keeps its current value. No error popup is shown on this path, unlike in the
                    // catch block.
                    IsClinicReminder = false;
                    IsHealthAwareness = false;
                    IsAppointmentReminder = false;
                    IsClinicCommunication = false;

                    SetButtonEnable();




                }



            }
            catch (Exception ex)
            {
                IsClinicReminder = false;
                IsHealthAwareness = false;
                IsAppointmentReminder = false;
                IsClinicCommunication = false;

                SetButtonEnable();

                // After resetting the flags, an error popup is shown and the exception message is
                // logged under a fixed label.
                await App.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));
                Logger.TraceLog("Error GetEmailAndMessageSettingsData" + ex.Message.ToString());
            }




        }


        /// <summary>
        /// Saves the consents rather than reading them. It follows the same single
        /// revalidate-and-retry pattern as the loader. On success it shows a toast and pops the
        /// modal; on a null result or an exception it shows an error popup and the page stays open.
        /// </summary>
        public async void GetLocationData(UpdateClinicConsentModel updateClinicConsentModel)
        {


            try
            {

                var clanicdata = await UserService.Instance.SaveUserSettingsLocationDetails(updateClinicConsentModel);

                if (clanicdata == null && Settings.isAPITokenUnAuthorised)
                {

                    var result = await Settings.Instance.ValidateUserWhenUnAuthorised();
                    if (result == false)
                    {
                        await Settings.Instance.ValidateUser();
                        return;
                    }
                    else
                    {
                        clanicdata = await UserService.Instance.SaveUserSettingsLocationDetails(updateClinicConsentModel);

                    }
                }

                if (clanicdata != null)
                {
                    // The toast lasts 4000 ms on a gray background.
                    var config = new ToastConfig("Consent updated successfully.");
                    config.SetDuration(4000);
                    config.SetBackgroundColor(System.Drawing.Color.Gray);
                    UserDialogs.Instance.Toast(config);

                    // The modal is popped only after a non-null save result, so a failed save
                    // keeps the user's choices on screen.
                    await App.Current.MainPage.Navigation.PopModalAsync();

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
        #endregion
    }

}
