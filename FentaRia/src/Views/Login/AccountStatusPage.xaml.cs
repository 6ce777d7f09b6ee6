/*
 * Shows a short confirmation screen after an account change, then sends the user to a destination
 * page. OnAppearing schedules Initialize on the main thread. Initialize refreshes the home page
 * and, over two half-second pauses, swaps the spinner for a check mark before choosing a target. A
 * positive or -1 resource ID leads to booking; otherwise the shared GuestUserNavigation
 * application property picks the page. Any exception ends at the home page, and the back button is
 * swallowed so the screen cannot be left by hand.
 */
using FentaRia.CustomControl;
using FentaRia.UtilityClasses;
using FentaRia.Views.DoctorDetails;
using FentaRia.Views.Favourite;
using FentaRia.Views.Home;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Login
{
    /// <summary>
    /// This is to show an waiting screen till the proceudre for account conversion to user status happens
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountStatusPage : ContentPage
    {
        //To open th landingpage tab we have send the resourceID and locationID
        readonly int resourceID;
        readonly int locationID;
        /// <summary>
        /// Only the location and resource IDs are kept, because they decide the booking route in
        /// Initialize. Both default to 0, which skips that route.
        /// </summary>
        public AccountStatusPage(bool userExists, string medicalCenterName, int locationID = 0, int resourceID = 0)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            StatusBar.SetStatusBarStyle(this, UtilityClasses.StatusBarStyle.DarkText);
            this.resourceID =resourceID;
            this.locationID = locationID;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Initialize runs on every appearance, not once. That is why each branch below checks
            // the top of the modal stack before pushing a page.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Initialize();
            });
        }
        async Task Initialize()
        {
            try
            {

                App.RefreshHomePage();
                // The pauses keep the spinner, and then the check mark with its text, on screen
                // briefly. Without them the page would move on before the status is seen.
                await Task.Delay(500);
                lblAccount.Text = "You are ready!";
               
                LoadingIcon.IsVisible = false;
                imgCheck.IsVisible = true;
                await Task.Delay(500);
                // Booking route, where -1 counts like a real resource ID. Example: resourceID 5
                // with locationID 3 opens home, then location 3's details without animation, then
                // the booking page for resource 5 on top. With locationID 0, only home is shown.
                // The return skips all guest checks.
                if (resourceID > 0 || resourceID == -1)
                {
                    App.NavigateToHomePage();
                    if(locationID > 0)
                    {
                        var centerScroll = new MedicalCenterDetails(locationID, false);
                        await Application.Current.MainPage.Navigation.PushModalAsync(centerScroll, false);
                        var page = new BookAppointmentPage(locationID, resourceID);
                        await Application.Current.MainPage.Navigation.PushModalAsync(page);
                    }
                    return;
                }
                else if (Application.Current.Properties["GuestUserNavigation"]==null||string.IsNullOrEmpty(Application.Current.Properties["GuestUserNavigation"].ToString()))
                {
                    // With no guest target, the user goes home unless HomePage is already the top
                    // modal page. Execution still falls into the chain below, whose final else
                    // repeats the same check.
                    if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(HomePage))
                    {
                        App.NavigateToHomePage();                 
                    }
                }
                // Each branch maps one stored value to a page. It pushes that page only if the top
                // modal page is not already of that type, so a repeat appearance does not stack a
                // duplicate.
                if (Application.Current.Properties["GuestUserNavigation"]?.ToString() == "Appointment")
                {
                    if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(UpcomingAndPastAppointmentsTabbedPage))
                    {
                        await Application.Current.MainPage.Navigation.PushModalAsync(
                    new UpcomingAndPastAppointmentsTabbedPage());
                        // Only this branch and the Book branch clear the key. The others leave it
                        // set, so their page is targeted again on a later appearance unless it is
                        // already on top.
                        Application.Current.Properties["GuestUserNavigation"] = "";
                    }

                }
                else if (Application.Current.Properties["GuestUserNavigation"]?.ToString() == "SpecialistReferrals")
                {
                    if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(SpecialistReferralsList))
                    {
                        var page = new SpecialistReferralsList();
                        await Navigation.PushModalAsync(page);
                    }
                }
                else if (Application.Current.Properties["GuestUserNavigation"]?.ToString() == "HealthSum")
                {
                    if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(HomePage))
                    {                    
                        App.NavigateToHomePage(); 
                    }
                }
                else if (Application.Current.Properties["GuestUserNavigation"]?.ToString() == "Faviroute")
                {
                    if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(FavouritePracticeandDoctorPage))
                    {
                        var pageSetting = new FavouritePracticeandDoctorPage();
                        await Navigation.PushModalAsync(pageSetting);
                    }
                }
                else if (Application.Current.Properties["GuestUserNavigation"]?.ToString() == "Book" && locationID>0)
                {
                    if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(MedicalCenterDetails))
                    {
                        App.NavigateToHomePage();
                        var page = new MedicalCenterDetails(locationID, false);
                        await Navigation.PushModalAsync(page);
                        // The key is cleared here and after the appointments page opens, so a later
                        // appearance is treated as having no guest target.
                        Application.Current.Properties["GuestUserNavigation"] = "";
                    }
                }
                else if (Application.Current.Properties["GuestUserNavigation"]?.ToString() == "Settings")
                {
                    if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(SettingsPage))
                    {
                        var pageSetting = new SettingsPage();
                        await Navigation.PushModalAsync(pageSetting);
                    }
                }
                else
                {
                    if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(HomePage))
                    {
                        App.NavigateToHomePage();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the steps above still leaves the user on the home page before the
                // message is logged.
                App.NavigateToHomePage();
                Logger.TraceLog("Account Status Page Initialisation " + ex.Message);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                base.OnBackButtonPressed();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error HomePage-OnBackButtonPressed " + ex.Message.ToString());
            }
            // Returning true marks the back press as handled, so the platform does not pop this
            // page. The base call's result is ignored, and an exception from it is only logged.
            return true;
        }
    }
}
