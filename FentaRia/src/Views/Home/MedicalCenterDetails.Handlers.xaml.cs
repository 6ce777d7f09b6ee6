/*
 * Event handlers for a medical center details page: toggling a single selected doctor, opening a
 * filter page and applying its result to the view model, changing the header, back button and
 * navigation bar as the user scrolls, back navigation, and a timer callback that recolors the
 * navigation bar. Handlers share doctorDetailsViewModel, the lstDoctors children, the scroll
 * fields previousScrollPosition and prevoiusOpacity, and the navigation page. Filtering runs in a
 * fixed order: ImgBtnFilter_Clicked subscribes to the filter page's filtersSelectedCommand, and
 * that callback sets the view model's filter data before calling AddDoctorist.
 */
using FentaRia.Interfaces;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.DoctorDetails;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    public partial class MedicalCenterDetails : ContentPage
    {
        #region Event Handlers
        /// <summary>
        /// Enforces at most one selected doctor: the clicked model flips its IsDoctorSelected flag
        /// and every other child's model is cleared. If the parameter matches no child, all are
        /// cleared, the continue button is hidden and SelectedDoctor keeps its old value.
        /// </summary>
        private void MedicalCenterDoctorListItemView_doctorSelectedCommand(object objCommandParameter)
        {
            //Set Selected Doctor
            bool isContinueBtnVisible = false;
            if (lstDoctors.Children.Count > 0)
            {
                foreach (View v in lstDoctors.Children)
                {
                    // One operand is typed object, so this compares references and matches only
                    // the exact model instance bound to the tapped row.
                    if ((v.BindingContext as RegularDoctorModel) == (objCommandParameter))
                    {
                        if ((v.BindingContext as RegularDoctorModel).IsDoctorSelected)
                        {
                            (v.BindingContext as RegularDoctorModel).IsDoctorSelected = false;
                            // A second tap on the selected doctor deselects it and clears
                            // SelectedDoctor, so the continue button stays hidden.
                            doctorDetailsViewModel.SelectedDoctor = null;
                        }
                        else
                        {
                            isContinueBtnVisible = true;
                            (v.BindingContext as RegularDoctorModel).IsDoctorSelected = true;
                            doctorDetailsViewModel.SelectedDoctor = objCommandParameter as RegularDoctorModel;
                        }
                    }
                    else
                    {
                        (v.BindingContext as RegularDoctorModel).IsDoctorSelected = false;
                    }
                }
            }
            // Visible only when this tap selected a doctor: tapping A shows it, and tapping A
            // again hides it.
            doctorDetailsViewModel.IsButtonContinueVisible = isContinueBtnVisible;
        }

        private void ImgBtnFilter_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Skips the push when a SelectFiltersPage is already the top modal, so a quick
                // double tap cannot stack two filter pages.
                if (this.Navigation.ModalStack.Count == 0 || Navigation.ModalStack.Last().GetType() != typeof(SelectFiltersPage))
                {
                    // ToList hands the filter page its own list rather than the view model's
                    // collection, along with the current filters and gender.
                    SelectFiltersPage objSelectFiltersPage = new SelectFiltersPage(doctorDetailsViewModel.doctorList.ToList(), doctorDetailsViewModel.selectedFilterList, doctorDetailsViewModel.genderGlobal);
                    // Removing the handler before adding it keeps it attached once, so one
                    // confirmation cannot apply the filter twice.
                    objSelectFiltersPage.filtersSelectedCommand -= SelectFiltersPage_filtersSelectedCommand;
                    objSelectFiltersPage.filtersSelectedCommand += SelectFiltersPage_filtersSelectedCommand;
                    // The push is not awaited, so the handler returns before the modal has
                    // finished appearing.
                    this.Navigation.PushModalAsync(objSelectFiltersPage);
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error MedicalCenterDetails-MtBtnFilter_Clicked " + ex.Message.ToString());
            }
        }

        private void SelectFiltersPage_filtersSelectedCommand(object objCommandParameter)
        {
            try
            {
                // The incoming list may start with a gender, followed by specializations.
                List<string> specializedLst = objCommandParameter as List<string>;
                // Null or empty means no filter, so both arguments are null and all doctors are
                // shown.
                if (specializedLst == null || specializedLst.Count == 0)
                {
                    (BindingContext as DoctorDetailsViewModel).SetBindingForDoctorsFilterData(null, null);//Select All
                }
                else if (specializedLst.Count == 1)
                {
                    (BindingContext as DoctorDetailsViewModel).SetBindingForDoctorsFilterData(null, specializedLst[0]);
                }
                else
                {
                    // With two or more items, the first is taken as the gender only if it is All,
                    // Male or Female. For example, Male, Cardiology, ENT gives gender Male and the
                    // list Cardiology, ENT. Cardiology, ENT leaves gender as an empty string and
                    // keeps the list whole.
                    string gender = "";
                    if (specializedLst[0].Equals("All", StringComparison.CurrentCultureIgnoreCase)
                        || specializedLst[0].Equals("Male", StringComparison.CurrentCultureIgnoreCase)
                        || specializedLst[0].Equals("Female", StringComparison.CurrentCultureIgnoreCase))
                    {
                        gender = specializedLst[0];
                        // RemoveAt changes the list the filter page passed in, not a copy.
                        specializedLst.RemoveAt(0);
                    }
                    (BindingContext as DoctorDetailsViewModel).SetBindingForDoctorsFilterData(specializedLst, gender);
                }
                // Runs after every branch, so the doctor views are built only once the view model
                // holds the new filter.
                AddDoctorist();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("MedicalCenterDetails - SelectFiltersPage_filtersSelectedCommand" + ex.Message);
            }
        }

        private void Handle_Scrolled(object sender, ScrolledEventArgs e)
        {
            try
            {
                // Treated as scrolling down whenever ScrollY is greater than
                // previousScrollPosition. This handler sets that field only to 0 when the view
                // returns to the top.
                if (previousScrollPosition < e.ScrollY)
                {
                    // Fades with distance: ScrollY 40 gives 1 - 0.6 = 0.4, and ScrollY 100 gives
                    // -0.5.
                    prevoiusOpacity = 1 - (0.015 * e.ScrollY);
                    // Once the bar is at least 0.8 opaque, the top stack gives way to the back
                    // button and the bar text turns black.
                    if (parallaxNavigationBar.Opacity >= 0.8)
                    {
                        stackTop.IsVisible = false;
                        stkBackButton.IsVisible = true;

                        // The color is set on the main thread and only when it differs, which
                        // avoids assigning the same value again on every scroll event.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (navigation != null)
                            {
                                if (navigation.BarTextColor != Color.Black)
                                {
                                    navigation.BarTextColor = Color.Black;
                                }
                            }
                        });
                    }
                    // While the our-doctors section is shown, the list header appears past 290.
                    // Otherwise it appears past 265 and the appointment-type section replaces the
                    // our-doctors section.
                    if (doctorDetailsViewModel.IsOurDoctorsStkVisisble)
                    {
                        if (e.ScrollY > 290)
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                doctorDetailsViewModel.IsAppoirnmentTypeStkVisisble = false;
                                doctorDetailsViewModel.IsAppoirnmentTypeStkVisisble = false;
                                doctorDetailsViewModel.IsOurDoctorsStkVisisble = true;
                                doctorListHeader.IsVisible = true;
                            });
                        }
                        else
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                doctorListHeader.IsVisible = false;
                            });
                        }
                    }
                    else if (e.ScrollY > 265)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            doctorListHeader.IsVisible = true;
                            doctorDetailsViewModel.IsOurDoctorsStkVisisble = false;
                            doctorDetailsViewModel.IsAppoirnmentTypeStkVisisble = true;
                        });
                    }
                    else
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            doctorListHeader.IsVisible = false;
                        });
                    }
                }
                else
                {
                    // Near the top (below 150), this restores the top stack and white bar text.
                    // Opacity grows with distance here: ScrollY 100 gives 1.5.
                    if (e.ScrollY < 150)
                    {
                        prevoiusOpacity = 0 + (0.015 * e.ScrollY);
                        stkBackButton.IsVisible = false;
                        stackTop.IsVisible = true;

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (navigation != null)
                            {
                                if (navigation.BarTextColor != Color.White)
                                {
                                    navigation.BarTextColor = Color.White;
                                }
                            }
                        });
                    }
                    // Scrolling up anywhere below 300 hides the list header, even inside the band
                    // where scrolling down shows it.
                    if (e.ScrollY < 300)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            doctorListHeader.IsVisible = false;
                        });
                    }
                    // Convert.ToInt16 rounds to the nearest whole number, so a ScrollY such as 0.3
                    // counts as the top and resets the scroll state.
                    if (Convert.ToInt16(e.ScrollY) == 0)
                    {
                        previousScrollPosition = 0;
                        prevoiusOpacity = 1;
                        stkBackButton.IsVisible = false;
                        stackTop.IsVisible = true;

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (navigation != null)
                            {
                                if (navigation.BarTextColor != Color.White)
                                {
                                    navigation.BarTextColor = Color.White;
                                }
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("MedicalCenterDetails: Handle_Scrolled" + ex.Message);
            }
        }

        /// <summary>
        /// Closes every open popup first, then pops one modal page. Without the first step, the
        /// modal would close while popups were still on top of it.
        /// </summary>
        async void ImgBtnBack_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await PopupNavigation.Instance.PopAllAsync();
                }
                if (Application.Current.MainPage.Navigation.ModalStack.Count > 0)
                {
                    await Application.Current.MainPage.Navigation.PopModalAsync();
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error MedicalCenterDetails-ImgBtnBack_Clicked " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Each read builds a new Command that runs the same popup-then-modal pop as
        /// ImgBtnBack_Clicked.
        /// </summary>
        public ICommand BackButtonCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        if (PopupNavigation.Instance.PopupStack.Count > 0)
                        {
                            await PopupNavigation.Instance.PopAllAsync();
                        }
                        if (Application.Current.MainPage.Navigation.ModalStack.Count > 0)
                        {
                            await Application.Current.MainPage.Navigation.PopModalAsync();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Error MedicalCenterDetails-imgBtnBack_Clicked " + ex.Message.ToString());
                    }
                });
            }
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                // Pages opened from the floating book button or a vaccination notification go back
                // to the home page instead of popping a modal.
                if (!string.IsNullOrEmpty(CallingFrom) && (CallingFrom.Equals("FloatingActionBook") || CallingFrom.Equals("VaccinationNotification")))
                {
                    App.NavigateToHomePage();
                }
                else if (Application.Current.MainPage.Navigation.ModalStack.Count > 0)
                {
                    // Not awaited: the result must be returned synchronously, so the pop runs on
                    // its own.
                    Application.Current.MainPage.Navigation.PopModalAsync();
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error HomePage-OnBackButtonPressed " + ex.Message.ToString());
            }
            // Returning true in every case stops the platform's default back handling, so only the
            // navigation above takes place.
            return true;
        }

        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, so all UI work is
        /// marshaled to the main thread.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                NavigationPage nav = Application.Current.MainPage as NavigationPage;
                IStatusBarStyleManager statusBar = DependencyService.Get<IStatusBarStyleManager>();
                var scrollY = scrollview.ScrollY;
                // Any downward offset gives a dark cyan bar with light status bar content. At
                // exactly 0 the bar turns light green with dark status bar content.
                if (0 < scrollY)
                {

                    nav.BarBackgroundColor = Color.DarkCyan;
                    statusBar.SetLightTheme();
                }
                else
                {
                    nav.BarBackgroundColor = Color.LightGreen;
                    statusBar.SetDarkTheme();
                }
            });
        }
        #endregion
    }
}
