/*
 * Shows a prompt to a guest user and sends them on according to the choice made. The constructor
 * stores a medical center name, a location ID and a resource ID, which the handlers read later.
 * Yes either opens a new-or-existing-user popup for a known location or opens the default practice
 * page. No just closes the popup, and the sign-in link runs the login flow and then shows the
 * account status page. Every handler closes this popup first, before any further navigation.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using FentaRia.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;
using FentaRia.Views.Login;
using FentaRia.Views.Default_Medical_Practice;
using Rg.Plugins.Popup.Pages;
using FentaRia.Models;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GuestUserPopup : PopupPage
    {
        public string medicalCenterName;
        /// <summary>
        /// Zero means no location was given; btnYes_Clicked treats only a value above zero as a
        /// known location.
        /// </summary>
        int locationID = 0;
        int resourceID = 0;
        /// <summary>
        /// All parameters are optional, so new GuestUserPopup() gives an empty name and zero IDs,
        /// which sends Yes down the default practice branch.
        /// </summary>
        public GuestUserPopup(string medicalCenterName = "", int locationID = 0, int resourceID = 0)
        {
            InitializeComponent();
            this.medicalCenterName = medicalCenterName;
            this.locationID = locationID;
            this.resourceID = resourceID;
        }


        async void btnYes_Clicked(object sender, EventArgs e)
        {
            try
            {
                 await PopupNavigation.Instance.PopAsync(true);
                // A positive ID such as 12 builds LocationData with ID 12 and the stored name, and
                // resourceID is passed to the next popup unchanged.
                if (locationID > 0)
                {
                    LocationData locationData = CreateLocationData();
                    await PopupNavigation.Instance.PushAsync(new NewExistingUserPopUp(locationData, resourceID), true);
                }
                else
                {
                    // The push is skipped when the top modal page is already a
                    // DefaultPracticePage, so a second copy is not stacked on it; an empty modal
                    // stack always leads to a push.
                    if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(DefaultPracticePage))
                    {
                        DefaultPracticePage defaultPracticePage = new DefaultPracticePage(showDistance: true, lat: Logger.DefaultLatitude, lng: Logger.DefaultLongitude, CallFrom:"");
                        await Application.Current.MainPage.Navigation.PushModalAsync(defaultPracticePage);
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error PopUpExistingPatient - btnExistingPatientClicked " + ex.Message.ToString() + ex.StackTrace);
            }
        }
        /// <summary>
        /// Copies only the stored name and location ID into a new LocationData; resourceID is
        /// passed separately by the caller.
        /// </summary>
        private LocationData CreateLocationData()
        {
            LocationData locationData = new LocationData()
            {
                name = medicalCenterName,
                locationID = locationID
            };

            return locationData;
        }

        async void btnNo_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync(true);
        }

        /// <summary>
        /// The popup is popped here without being awaited; returns false so the popup library does
        /// not close it again.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            PopupNavigation.Instance.PopAsync(true);
            return false;
        }



        async void SignIn_Tapped(object sender, EventArgs e)
        {
            try
            {
                await PopupNavigation.Instance.PopAsync(true);

                // Login runs only when no modal page is open; otherwise the tap just closes the
                // popup.
                if (Navigation.ModalStack.Count == 0)
                {
                    try
                    {
                       if(await Helpers.Settings.Instance.UserLogin() == true)
                        {
                            // The account status page is pushed through a call queued on the UI
                            // thread, and only after UserLogin has returned true.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                await Application.Current.MainPage.Navigation.PushModalAsync(new AccountStatusPage(userExists: true, medicalCenterName: medicalCenterName));
                            });
                            
                        }
                    }
                    catch (Exception ex)
                    {
                        // On a login error it also pops a popup through the main page's navigation
                        // before logging the message.
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                        Logger.TraceLog("SignIn Click " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error PopUpExistingPatient - btnExistingPatientClicked " + ex.Message.ToString() + ex.StackTrace);
            }
        }
    }
}
