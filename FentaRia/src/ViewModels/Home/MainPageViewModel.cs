/*
 * Builds the home screen from three carousel view models, all created in the constructor and
 * disposed together through Dispose or the finalizer. It can refresh the auth token and, on
 * success, post the stored push notification token once that token exists. It also exposes the
 * notification flag and the header images that the page binds to.
 */
using System;
using FentaRia.APIServices;
using FentaRia.DataTemplateSelectors;
using FentaRia.Helpers;
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.ViewModels.DoctorDetails;
using FentaRia.Views.Common;
using FentaRia.Views.Home;
using Plugin.Media.Abstractions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FentaRia.ViewModels.Home
{
    public class MainPageViewModel : BaseViewModel, IDisposable
    {
        public RegularPracticesCarouselViewModel RegularPracticesCarousel { get; set; }
        public RegularDoctorsCarouselViewModel RegularDoctorsCarousel { get; set; }
        public AppointmentCarouselViewModel UpcomingAppointmentCarousel { get; set; }

        public MainPageViewModel()
        {
            RegularPracticesCarousel = new RegularPracticesCarouselViewModel();
            RegularDoctorsCarousel = new RegularDoctorsCarouselViewModel();
            UpcomingAppointmentCarousel = new AppointmentCarouselViewModel();

        }
        ~MainPageViewModel()
        {
            RegularPracticesCarousel.Dispose();
            RegularDoctorsCarousel.Dispose();
            UpcomingAppointmentCarousel.Dispose();
        }

        public void Dispose()
        {
            RegularPracticesCarousel.Dispose();
            RegularDoctorsCarousel.Dispose();
            UpcomingAppointmentCarousel.Dispose();
        }

        /// <summary>
        /// Because this is async void, callers cannot await it or observe its exceptions. The FCM
        /// token is posted only when RefreshToken reports success.
        /// </summary>
        public async void RefreshToken()
        {
            bool res = await Settings.Instance.RefreshToken();
            if (res)
            {
                PushFCMToken();
            }


        }

        /// <summary>
        /// Posting is skipped when the IsFCMTokenPost preference is true or when no
        /// NotificationToken is stored. This method never sets IsFCMTokenPost itself.
        /// </summary>
        public async void PushFCMToken()
        {
            if (Preferences.Get("IsFCMTokenPost", false))
                return;

            string token = Preferences.Get("NotificationToken", string.Empty);

            if (!string.IsNullOrEmpty(token))
            {
                await ApplicationService.Instance.PostFCMToken(token);
            }
        }



        #region Fields

        private bool _isNotificationCount;

        #endregion

        #region Properties


        public bool ISNotificationCount
        {
            get => _isNotificationCount;
            // SetProperty stores the value and raises change notification for bindings.
            set => SetProperty(ref _isNotificationCount, value);
        }

        public ImageSource Title
        {
            // Each get turns the file name into a new ImageSource through the implicit string
            // conversion.
            get => (ImageSource)"fentaRialogo.png";
        }

        public ImageSource IconBell
        {
            get => (ImageSource)"icon_bell";
        }

        public ImageSource OrangeCircle
        {
            get => (ImageSource)"orange_circle";
        }


        #endregion
    }
}
