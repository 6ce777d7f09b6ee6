/*
 * Scroll-driven header state for the medical-centre details page: helpers show or hide the doctor
 * list header, pick which view-model section (appointment types or our doctors) is visible, and
 * set navigation bar text colour. The text-colour helpers act on the navigation field and do
 * nothing when it is null. UpdateNavigationBarColors instead reads the scroll offset and recolours
 * the root navigation page and the status bar.
 */
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.ViewModels.DoctorDetails;
using OpenNETCF.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    public partial class MedicalCenterDetails : ContentPage
    {
        /// <summary>
        /// Static, so one value is shared by every MedicalCenterDetails instance; it starts fully
        /// opaque.
        /// </summary>
        private static double prevoiusOpacity = 1;
        void SetBlackBarText()
        {
            if (navigation != null)
            {
                // Writes only when the colour differs, so repeated calls leave an already black
                // bar untouched.
                if (navigation.BarTextColor != Color.Black)
                {
                    navigation.BarTextColor = Color.Black;
                }
            }

        }
        /// <summary>
        /// Shows the header and swaps sections so that only the our-doctors section is visible;
        /// OnScrolledDoctor makes the opposite choice.
        /// </summary>
        void OnScrolledMedicalCenter()
        {
            doctorDetailsViewModel.IsAppoirnmentTypeStkVisisble = false;
            doctorDetailsViewModel.IsAppoirnmentTypeStkVisisble = false;
            doctorDetailsViewModel.IsOurDoctorsStkVisisble = true;
            doctorListHeader.IsVisible = true;
        }
        /// <summary>
        /// Only hides the header; the section flags keep whatever the last scrolled method set.
        /// </summary>
        void OnExtendedMedicalCenter()
        {
            doctorListHeader.IsVisible = false;
        }
        void OnScrolledDoctor()
        {
            doctorListHeader.IsVisible = true;
            doctorDetailsViewModel.IsOurDoctorsStkVisisble = false;
            doctorDetailsViewModel.IsAppoirnmentTypeStkVisisble = true;
        }
        void OnExtendedDoctor()
        {
            doctorListHeader.IsVisible = false;
        }
        void SetWhiteBarText()
        {
            if (navigation != null)
            {
                if (navigation.BarTextColor != Color.White)
                {
                    navigation.BarTextColor = Color.White;
                }
            }
        }
        void HideDoctorListHeader()
        {
            doctorListHeader.IsVisible = false;
        }
        void RestoreNavigationBarTextColor()
        {
            if (navigation != null)
            {
                if (navigation.BarTextColor != Color.White)
                {
                    navigation.BarTextColor = Color.White;
                }
            }
        }
        void UpdateNavigationBarColors()
        {
            // Recolours the application's root page, not the navigation field used above.
            NavigationPage navigationPage = Application.Current.MainPage as NavigationPage;
            IStatusBarStyleManager statusBarStyleManager = DependencyService.Get<IStatusBarStyleManager>();

            // The scroll offset picks the colours: any offset above zero gives the dark bar with
            // light status-bar content, while zero or a negative bounce offset restores the light
            // bar with dark content.
            double scrollOffset = scrollview.ScrollY;
            if (0 < scrollOffset)
            {
                navigationPage.BarBackgroundColor = Color.DarkCyan;
                statusBarStyleManager.SetLightTheme();
            }
            else
            {
                navigationPage.BarBackgroundColor = Color.LightGreen;
                statusBarStyleManager.SetDarkTheme();
            }
        }
    }
}
