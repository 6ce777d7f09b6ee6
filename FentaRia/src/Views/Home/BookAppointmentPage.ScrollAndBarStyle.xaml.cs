/*
 * Scrolls the booking page to its time-slot frame, and switches the status bar and navigation bar
 * text between dark and light styles, touching the bar only when navigation is non-null.
 */
using FentaRia.CustomControl;
using FentaRia.Models;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels;
using FentaRia.ViewModels.BookingAppointment;
using System;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#pragma warning disable 612

namespace FentaRia.Views.Home
{
    public partial class BookAppointmentPage : ContentPage
    {
        /// <summary>
        /// Being async void, callers cannot await the animated scroll or catch its exceptions.
        /// </summary>
        private async void ScrollToTimeSlotFrame()
        {
            await scrollview.ScrollToAsync(timeSlotFram, ScrollToPosition.End, true);
        }

        private void ApplyDarkNavigationStyle()
        {
            FentaRia.CustomControl.StatusBar.SetStatusBarStyle(this, UtilityClasses.StatusBarStyle.DarkText);
            if (navigation != null)
            {
                navigation.BarTextColor = Color.White;
                // The later assignment wins, so the bar text ends black.
                navigation.BarTextColor = Color.Black;
            }

        }

        private void RestoreNavigationStyle()
        {
            if (navigation != null)
            {
                navigation.BarTextColor = Color.Black;
                // The bar text ends white, the opposite of the dark style.
                navigation.BarTextColor = Color.White;
            }
        }
    }
}
