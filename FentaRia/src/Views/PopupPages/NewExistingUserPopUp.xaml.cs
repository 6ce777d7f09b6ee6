/*
 * Popup that sends the user to the registration page as either an existing or a new patient. It is
 * built either from a location, whose data and optional resource ID are kept in fields, or from a
 * booking view model that becomes the binding context. Each button handler first closes this
 * popup, then pushes a modal registration page unless one is already on top of the modal stack.
 * Errors are logged rather than rethrown.
 */
using System;
using System.Linq;
using FentaRia.UtilityClasses;
using Rg.Plugins.Popup.Services;
using FentaRia.ViewModels.BookingAppointment;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FentaRia.Models;
using FentaRia.Views.Login;
using Application = Xamarin.Forms.Application;

namespace FentaRia.Views.PopupPages;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class NewExistingUserPopUp 
{
    string user;
    string medicalCenterName;
    LocationData locationData;
    int resourceID;

    public NewExistingUserPopUp(LocationData locationData, int resourceID = 0)
    {
        InitializeComponent();
        CloseWhenBackgroundIsClicked = true;
        medicalCenterName = locationData.name;
        this.locationData = locationData;
        this.resourceID = resourceID;
    }

    /// <summary>
    /// This constructor leaves locationData null and resourceID 0, so those are the values the
    /// registration page receives.
    /// </summary>
    public NewExistingUserPopUp(BookAppointmentViewModel bookAppointment)
    {
        InitializeComponent();
        BindingContext = bookAppointment;
        CloseWhenBackgroundIsClicked = true;

        medicalCenterName = medicalCenterName;
    }

    protected override bool OnBackgroundClicked()
    {
        return true;
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true marks the back press as handled, so only the open popup is dismissed, not
        // the page beneath it.
        if (PopupNavigation.Instance.PopupStack.Count > 0)
        {
            PopupNavigation.Instance.PopAsync();
        }

        return true;
    }

    async void TapBackground_Tapped(object sender, EventArgs e)
    {
        await PopupNavigation.Instance.PopAsync();
    }

    async void btnExistingPatientClicked(object sender, EventArgs e)
    {
        try
        {   
            await PopupNavigation.Instance.PopAsync();
            // Skips the push when a registration page is already the top modal, which prevents a
            // duplicate page from repeated taps.
            if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(RegistrationPageNew))
            {
                RegistrationPageNew obj = new RegistrationPageNew(true, locationData, false, "", resourceID);
                await Application.Current.MainPage.Navigation.PushModalAsync(obj);
            }
        }
        catch (Exception ex)
        {
            Logger.TraceLog("Error PopUpExistingPatient - btnExistingPatientClicked " + ex.Message + ex.StackTrace);
        }
    }

    async void btnNewPatientClicked(object sender, EventArgs e)
    {
        try
        {
            await PopupNavigation.Instance.PopAsync();
            if (Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(RegistrationPageNew))
            {

                // Same as the existing-patient path, except that the first argument is false.
                RegistrationPageNew obj = new RegistrationPageNew(false, locationData, false, "", resourceID);
                await Application.Current.MainPage.Navigation.PushModalAsync(obj);
            }
        }
        catch (Exception ex)
        {
            Logger.TraceLog("Error PopUpNewPatient - btnNewPatientClicked " + ex.Message + ex.StackTrace);
        }

    }
}
