/*
 * Drives a floating action menu whose commands either send a signed-in user to a modal page or ask
 * a guest to sign in. For a guest, each command except the call one records which item was tapped
 * under the GuestUserNavigation key in App.Current.Properties and then shows GuestUserPopup. For a
 * signed-in user, it pushes the target page unless a page of that type is already on top of the
 * modal stack. Booking first looks up the user's default practice and, when the API token is
 * flagged unauthorised, tries to re-authorise and repeat the lookup once. Exceptions inside every
 * command are logged and swallowed.
 */
using FentaRia.APIServices;
using FentaRia.Helpers;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.UtilityClasses;
using FentaRia.Views;
using FentaRia.Views.Default_Medical_Practice;
using FentaRia.Views.Favourite;
using FentaRia.Views.Home;
using FentaRia.Views.PopupPages;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace FentaRia.ViewModels.Home
{
    public class FloatingActionViewModel : BaseViewModel, Views.Home.ICloseActionPopup
    {
        public event ActionMenuDelegate OnMenuClicked;
        public FloatingActionViewModel()
        {

        }
        #region Commands
        /// <summary>
        /// Each read of this property builds a new Command, and the command ignores its parameter.
        /// </summary>
        public ICommand LblbookTappedCommand
        {
            get
            {
                return new Command(async obj =>
                {
                    try
                    {
                        // Guests get no navigation here, only the stored "Book" marker and the
                        // guest popup.
                        if (!UserService.Instance.IsUserLoggedIn())
                        {
                            App.Current.Properties["GuestUserNavigation"] = "Book";
                            await PopupNavigation.Instance.PushAsync(new GuestUserPopup(),true);
                        }
                        else
                        {
                            // Only the top modal page is checked, so a MedicalCenterDetails page
                            // lower in the stack does not stop a new one being pushed. When one is
                            // on top, the tap does nothing at all, and the search page is not
                            // opened either.
                            if ((App.Current.MainPage.Navigation.ModalStack.Count == 0 || App.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(MedicalCenterDetails)))
                            {
                                var practice = await UserService.Instance.GetUserDefaultPractice();
                                // A null practice with the unauthorised flag set gets one retry
                                // after re-authorising. A null practice without that flag falls
                                // straight through to the search page.
                                if (practice == null && Settings.isAPITokenUnAuthorised)
                                {
                                    bool authorisedTokenObtained = await Settings.Instance.ValidateUserWhenUnAuthorised();
                                    if (!authorisedTokenObtained)
                                    {
                                        // If no authorised token could be obtained, ValidateUser
                                        // runs and the command stops without opening any page.
                                        await Settings.Instance.ValidateUser();
                                        return;
                                    }
                                    practice = await UserService.Instance.GetUserDefaultPractice();
                                }
                                // With no default practice after the retry, the practice search
                                // opens instead.
                                if (practice != null)
                                {
                                    MedicalCenterDetails medicalCenterDetailsPage = new MedicalCenterDetails(practice, "FloatingActionBook");
                                    await Application.Current.MainPage.Navigation.PushModalAsync(medicalCenterDetailsPage);
                                }
                                else if (App.Current.MainPage.Navigation.ModalStack.Count == 0 || App.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(SearchingForPractice))
                                {
                                    // This branch is reached only when the practice is still null
                                    // and the search page is not already the top modal page.
                                    SearchingForPractice searchingForPracticePage = new SearchingForPractice("Home");
                                    await Application.Current.MainPage.Navigation.PushModalAsync(searchingForPracticePage);
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // A failure anywhere above, including during navigation, is logged under
                        // this tag and leaves the current page as it was.
                        Logger.TraceLog("Lblbook_Tapped" + ex.Message.ToString());
                    }
                });
            }
        }
        public ICommand IPNCallTappedCommand
        {
            get
            {
                return new Command(async obj =>
                {
                    try
                    {
                            // The popup gets this view model as its ICloseActionPopup.
                            // CloseActionPopup below has an empty body, so the popup calling it
                            // changes nothing here.
                            CallIpnPopup callIpnPopup = new CallIpnPopup(this);
                            await PopupNavigation.Instance.PushAsync(callIpnPopup,true);
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("LblCall_Tapped" + ex.Message.ToString());
                    }
                });
            }
        }
        public ICommand FavouritesTappedCommand
        {
            get
            {
                return new Command(async obj =>
                {
                    try
                    {
                        if (!UserService.Instance.IsUserLoggedIn())
                        {
                            // The marker value is stored exactly as written, spelling included.
                            App.Current.Properties["GuestUserNavigation"] = "Faviroute";
                            PopupNavigation.PushAsync(new GuestUserPopup(), true);
                        }
                        else
                        {
                            // The same top-of-stack guard as for booking keeps a second favourites
                            // page from stacking directly on the first.
                            if ((App.Current.MainPage.Navigation.ModalStack.Count == 0 || App.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(FavouritePracticeandDoctorPage)))
                                await Application.Current.MainPage.Navigation.PushModalAsync(new FavouritePracticeandDoctorPage());
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Favourites_Tapped" + ex.Message.ToString());
                    }
                });
            }
        }
        public ICommand AppointmentsTappedCommand
        {
            get
            {
                return new Command(async obj => {
                    try
                    {
                        if (!UserService.Instance.IsUserLoggedIn())
                        {
                            App.Current.Properties["GuestUserNavigation"] = "Appointment";
                            PopupNavigation.PushAsync(new GuestUserPopup(), true);
                            // Returning early makes sure a guest never reaches the navigation
                            // branch.
                            return;
                        }
                        else
                        {
                            if ((App.Current.MainPage.Navigation.ModalStack.Count == 0 || App.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(UpcomingAndPastAppointmentsTabbedPage)))
                                await Application.Current.MainPage.Navigation.PushModalAsync(new UpcomingAndPastAppointmentsTabbedPage());
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Appointments_Tapped" + ex.Message.ToString());
                    }
                });
            }
        }
        public ICommand HealthsummaryTappedCommand
        {
            get
            {
                return new Command( async obj => {
                    try
                    {
                        if (!UserService.Instance.IsUserLoggedIn())
                        {
                            App.Current.Properties["GuestUserNavigation"] = "HealthSum";
                            PopupNavigation.PushAsync(new GuestUserPopup(),true); 
                        }
                        else
                        {
                            // Health summary does not push a page of its own. It calls
                            // App.NavigateToHomePage unless HomePage is the top modal page.
                            if ((Application.Current.MainPage.Navigation.ModalStack.Count == 0 || Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(HomePage)))
                            {
                                App.NavigateToHomePage();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("healthsummary_Tapped" + ex.Message.ToString());
                    }
                });
            }
        }
        #endregion

        /// <summary>
        /// Satisfies ICloseActionPopup for the call popup and deliberately performs no work.
        /// </summary>
        public void CloseActionPopup()
        {
            
        }
    }
}
