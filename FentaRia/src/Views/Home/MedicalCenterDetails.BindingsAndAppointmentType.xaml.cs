/*
 * Partial of a Xamarin.Forms page holding static binding accessors over DoctorDetailsViewModel and
 * the handlers for choosing an appointment type. Each Getbinding returns the property value with a
 * flag that is false when the source is null, each Setbinding writes only to a non-null source,
 * and each Provide returns the source itself. Picking an item in the appointment-type list moves
 * the highlight, stores the choice in the view model and rebuilds the doctor data.
 * AppointmentTypeSelected shows a criteria popup, opens a booking page when a doctor is set, or
 * refreshes the doctor list. OnAppearing prepares a timer, loads data when needed and sets the bar
 * text color from the scroll position.
 */
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.ViewModels;
using FentaRia.ViewModels.DoctorDetails;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FentaRia.UtilityClasses;
using FentaRia.Helpers;
using System.Threading.Tasks;
using Refit;
using FentaRia.Views.PopupPages;
using FentaRia.Views.Login;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using System.Timers;
using System.Net.Http;
using Acr.UserDialogs;
using Xamarin.Essentials;
using Size = Xamarin.Forms.Size;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace FentaRia.Views.Home
{
	public partial class MedicalCenterDetails : ContentPage
	{
		#region DataBinding
		/// <summary>
		/// With a null source this yields (null, false), so the caller can tell a missing source
		/// from a property that is simply null.
		/// </summary>
		private static (Xamarin.Forms.ImageSource target, bool isTarget) Getbinding_imgMedicalCentreBookmarkImageSource(DoctorDetailsViewModel source) => (source?.imgMedicalCentreBookmarkImageSource, source != null);
		private static void Setbinding_imgMedicalCentreBookmarkImageSource(DoctorDetailsViewModel source, Xamarin.Forms.ImageSource value)
		{
			if (source is not null) source.imgMedicalCentreBookmarkImageSource = value;
		}

		private static object Provide_imgMedicalCentreBookmarkImageSource(DoctorDetailsViewModel source) => source;

		

		private static (System.Windows.Input.ICommand target, bool isTarget) Getbinding_MedicalCentreBookmarkCommand(DoctorDetailsViewModel source) => (source?.MedicalCentreBookmarkCommand, source != null);

		private static object Provide_MedicalCentreBookmarkCommand(DoctorDetailsViewModel source) => source;

		

		private static (System.Windows.Input.ICommand target, bool isTarget) Getbinding_BtnPhoneClickedCommand(DoctorDetailsViewModel source) => (source?.BtnPhoneClickedCommand, source != null);

		private static object Provide_BtnPhoneClickedCommand(DoctorDetailsViewModel source) => source;

	

		private static (System.Windows.Input.ICommand target, bool isTarget) Getbinding_BtnShareClickedCommand(DoctorDetailsViewModel source) => (source?.BtnShareClickedCommand, source != null);

		private static object Provide_BtnShareClickedCommand(DoctorDetailsViewModel source) => source;

		private static (string target, bool isTarget) Getbinding_lblStatusBarHeaderText(DoctorDetailsViewModel source) => (source?.lblStatusBarHeaderText, source != null);
		private static void Setbinding_lblStatusBarHeaderText(DoctorDetailsViewModel source, string value)
		{
			if (source is not null) source.lblStatusBarHeaderText = value;
		}

		private static object Provide_lblStatusBarHeaderText(DoctorDetailsViewModel source) => source;

		/// <summary>
		/// For a bool property, default gives (false, false), so a null source reads as hidden and
		/// not a target rather than throwing.
		/// </summary>
		private static (bool target, bool isTarget) Getbinding_IsOurDoctorsStkVisisble(DoctorDetailsViewModel source) => source != null ? (source.IsOurDoctorsStkVisisble, true) : default;

		private static void Setbinding_IsOurDoctorsStkVisisble(DoctorDetailsViewModel source, bool value)
		{
			if (source is not null) source.IsOurDoctorsStkVisisble = value;
		}

		private static object Provide_IsOurDoctorsStkVisisble(DoctorDetailsViewModel source) => source;
		
		private static (Xamarin.Forms.ImageSource target, bool isTarget) Getbinding_imgFilterImageSource(DoctorDetailsViewModel source) => (source?.imgFilterImageSource, source != null);
		private static void Setbinding_imgFilterImageSource(DoctorDetailsViewModel source, Xamarin.Forms.ImageSource value)
		{
			if (source is not null) source.imgFilterImageSource = value;
		}
		private static object Provide_imgFilterImageSource(DoctorDetailsViewModel source) => source;


		private static (bool target, bool isTarget) Getbinding_IsAppoirnmentTypeStkVisisble(DoctorDetailsViewModel source) => source != null ? (source.IsAppoirnmentTypeStkVisisble, true) : default;
		
		private static void Setbinding_IsAppoirnmentTypeStkVisisble(DoctorDetailsViewModel source, bool value)
		{
			if (source is not null) source.IsAppoirnmentTypeStkVisisble = value;
		}

		private static object Provide_IsAppoirnmentTypeStkVIsisble(DoctorDetailsViewModel source) => source;

		internal async Task AppointmentTypeSelected(AppointmentTypeModel appointmentType)
		{
			try
			{
				// The popup is shown only when the type needs a criteria web page and the flag is
				// clear. The flag is set before pushing, so the next call takes the else branch
				// and clears it again, which makes the two branches alternate.
				if (!isCovidVaccinePopUpShown && appointmentType.criteriaWebPageRequired)
				{
					// Any open popups are removed first, so the new popup is the only one on the
					// stack.
					if (PopupNavigation.Instance.PopupStack.Count > 0)
						await PopupNavigation.Instance.PopAllAsync();
					isCovidVaccinePopUpShown = true;
					CovidVaccinePopup covidVaccinePopup = new CovidVaccinePopup(this, appointmentType);
					await PopupNavigation.Instance.PushAsync(covidVaccinePopup);
				}
				else
				{
					isCovidVaccinePopUpShown = false;
					// A positive DoctorID means a doctor is already chosen, so the mapped type
					// goes straight to a modal booking page.
					if (doctorsModel != null && doctorsModel.DoctorID > 0)
					{
						var selectedAppointmentType = MapAppointmentType(appointmentType);
						BookAppointmentPage bookAppointmentPage = new BookAppointmentPage(locationData, doctorsModel, selectedAppointmentType);
						await App.Current.MainPage.Navigation.PushModalAsync(bookAppointmentPage);
					}
					else
					{
						// With no doctor chosen, the rendered doctor views are cleared and the
						// view model rebuilds the doctors data.
						lstDoctors.Children.Clear();
						doctorDetailsViewModel.SetBindingForDoctorsData();
						if (locationData == null)
						{
							// The fallback from the view model gives the analytics event a
							// location when the page was given none.
							locationData = doctorDetailsViewModel?.locationData;
						}
						if (eventTracker != null)
						{
							eventTracker.AppointmentTypeChosenEvent("AppointmentTypeChosen", locationData?.name, locationData?.locationID.ToString(), appointmentType?.name, appointmentType?.apptTypeID.ToString());
						}
						ScrollToSelectedAppointmentType();
					}
				}
			}
			catch(Exception ex)
			{
				// Errors are only logged, so the returned task still completes normally.
				Logger.TraceLog("MedicalCenterDetails :- AppointmentTypeSelected " + ex.Message);
			}
		}

		private async void ListViewAppointmentType_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			try
			{
				// The as cast gives null both for an empty selection and for an item that is not
				// an AppointmentTypeModel.
				AppointmentTypeModel currentAppointmentType = e.CurrentSelection.FirstOrDefault() as AppointmentTypeModel;
				AppointmentTypeModel previousAppointmentType = e.PreviousSelection.FirstOrDefault() as AppointmentTypeModel;
				if (previousAppointmentType != null)
				{
					previousAppointmentType.IsHeighlighted = false;
				}
				else if (e.PreviousSelection != null && e.PreviousSelection.Count == 0 && doctorDetailsViewModel.ListAppointmentTypes != null)
				{
					// With no previous selection, the highlighted item is the one whose id matches
					// selectedAppointmentTypeID, so that item is unhighlighted instead.
					AppointmentTypeModel highlightedAppointmentType = doctorDetailsViewModel.ListAppointmentTypes.Where(s => s.apptTypeID == doctorDetailsViewModel.selectedAppointmentTypeID).FirstOrDefault();
					if (highlightedAppointmentType != null)
					{
						highlightedAppointmentType.IsHeighlighted = false;
					}
				}
				// If the selection was cleared, only the unhighlighting above happens, but
				// SetBindingForDoctorsData below still runs.
				if (currentAppointmentType != null)
				{
					currentAppointmentType.IsHeighlighted = true;
					doctorDetailsViewModel.selectedAppointment = currentAppointmentType;
					doctorDetailsViewModel.selectedAppointmentTypeID = currentAppointmentType.apptTypeID;
					// The continue button is hidden until the doctor data is rebuilt for the new
					// type.
					doctorDetailsViewModel.IsButtonContinueVisible = false;
					lstDoctors.Children.Clear();
				}
				doctorDetailsViewModel.SetBindingForDoctorsData();
			}
			catch (Exception ex)
			{
				Logger.TraceLog("Error BookAppointmentPage-ListViewAppointmentType_SelectionChange" + ex.Message.ToString());
			}
		}

		protected override async void OnAppearing()
		{
			try
			{
				DependencyService.Get<IFirebaseAnalytics>().TrackScreenView("MedicalCenterDetailsScreen", "MedicalCenterDetails");
				// The interval is 2 seconds (2000 ms). A new timer is created and subscribed on
				// each appearance and is not started here.
				timer = new System.Timers.Timer(TimeSpan.FromSeconds(2).TotalMilliseconds);
				timer.Elapsed += Timer_Elapsed;
				// Data loads only for a positive locationID while the view model has no location
				// data, so returning to the page does not reload it.
				if (locationID > 0 && doctorDetailsViewModel.locationData == null)
				{
					await doctorDetailsViewModel.BindData();
				}
				// Scrolled down (ScrollY > 0) ends with black bar text, and at the top it ends
				// with white.
				if (scrollview.ScrollY > 0)
				{
					if (navigation != null)
					{
						// Setting the opposite color first makes the final assignment a real
						// change, so it takes effect even if the bar already held that value.
						navigation.BarTextColor = Color.White;
						navigation.BarTextColor = Color.Black;
					}
				}
				else if (navigation != null)
				{
					navigation.BarTextColor = Color.Black;
					navigation.BarTextColor = Color.White;
				}
				UpdateNavigationBarColors();
			}
			catch (Exception ex)
			{
				Logger.TraceLog("MedicalCenterDetails OnAppearing" + ex.Message);
			}
		}
		#endregion
	}
}
