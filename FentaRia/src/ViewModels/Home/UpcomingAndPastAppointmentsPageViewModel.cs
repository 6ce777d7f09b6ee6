/*
 * Backs a page that shows upcoming and past appointments as two switchable lists. It owns two
 * AppointmentCarouselViewModel instances in list mode; the past one gets its own empty message and
 * template. The tab commands swap the two tabs' colour pairs and which list is visible. The back
 * command disposes both lists before returning to the home page.
 */
using FentaRia.DataTemplateSelectors;
using FentaRia.Services;
using FentaRia.ViewModels.Common;
using FentaRia.Views.Home;
using System;
using System.Windows.Input;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FentaRia.ViewModels.Home
{
    public class UpcomingAndPastAppointmentsPageViewModel : BaseViewModel, IDisposable
    {
        public AppointmentCarouselViewModel UpcomingAppointmentCarouselViewModel { get; set; }
        public AppointmentCarouselViewModel PastAppointmentCarouselViewModel { get; set; }

        #region UpComingTab

        #region UpcomingBackgroundColor

        /// <summary>
        /// These starting values match ExecuteUpComingTabCommand, so the page opens with the
        /// upcoming tab selected.
        /// </summary>
        private string _upcomingBackgroundColor = "#5705D8";
        public string UpcomingBackgroundColor
        {
            get => _upcomingBackgroundColor;
            set => SetProperty(ref _upcomingBackgroundColor, value);
        }

        #endregion

        #region UpcomingTextColor

        private string _upcomingTextColor = "#FFFFFF";
        public string UpcomingTextColor
        {
            get => _upcomingTextColor;
            set => SetProperty(ref _upcomingTextColor, value);
        }

        #endregion

        #region IsUpComingListVisible

        private bool _isUpComingListVisible = true;
        public bool IsUpComingListVisible
        {
            get => _isUpComingListVisible;
            set => SetProperty(ref _isUpComingListVisible, value);
        }

        #endregion

        #endregion

        #region PastTab

        #region PastBackgroundColor

        private string _pastBackgroundColor = "#F6F6F9";
        public string PastBackgroundColor
        {
            get => _pastBackgroundColor;
            set => SetProperty(ref _pastBackgroundColor, value);
        }

        #endregion

        #region PastTextColor

        private string _pastTextColor = "#5705D8";
        public string PastTextColor
        {
            get => _pastTextColor;
            set => SetProperty(ref _pastTextColor, value);
        }

        #endregion

        #region IsPastListVisible

        private bool _isPastListVisible;
        public bool IsPastListVisible
        {
            get => _isPastListVisible;
            set => SetProperty(ref _isPastListVisible, value);
        }

        #endregion

        #endregion

        #region Constructor

        public UpcomingAndPastAppointmentsPageViewModel()
        {
            // ForListView stops ExecuteLoadData from appending a See More item, since a list uses
            // its footer for that.
            UpcomingAppointmentCarouselViewModel = new AppointmentCarouselViewModel { ForListView = true };

            PastAppointmentCarouselViewModel = new AppointmentCarouselViewModel { ForListView = true, PastAppointments = true, EmptyDataMessage = "You have no past appointments", TemplateType = TemplateType.PastAppointment };

            // Removes the past list from the refresh subscription its base constructor made, so a
            // RefreshAppointments event reloads only the upcoming list.
            Utilities.Unsubscribe(PastAppointmentCarouselViewModel, PastAppointmentCarouselViewModel.RefreshEventType);

            BackButtonCommand = new Command(() => ExecuteBackButtonCommand());

            UpComingTabCommand = new Command(() => ExecuteUpComingTabCommand());

            PastTabCommand = new Command(() => ExecutePastTabCommand());
        }

        public void Dispose()
        {
            // Each Dispose unsubscribes its list from the refresh event; the past list was already
            // unsubscribed in the constructor.
            UpcomingAppointmentCarouselViewModel.Dispose();
            PastAppointmentCarouselViewModel.Dispose();
        }

        #endregion

        #region BackButtonCommand

        public ICommand BackButtonCommand { get; set; }

        private void ExecuteBackButtonCommand()
        {
            // Dispose runs before navigating away, so the lists stop reacting to refresh events
            // once the page is left.
            Dispose();

            App.NavigateToHomePage();
        }

        #endregion

        #region UpComingTabCommand

        public ICommand UpComingTabCommand { get; set; }

        /// <summary>
        /// The selected tab takes the colour pair the other tab had, so this and
        /// ExecutePastTabCommand are mirror images. Both only restyle the tabs and toggle
        /// visibility, without loading any data.
        /// </summary>
        public void ExecuteUpComingTabCommand()
        {
            //Upcoming Tab Attributes
            UpcomingBackgroundColor = "#5705D8";
            UpcomingTextColor = "#FFFFFF";

            //Past Tab Attributes
            PastBackgroundColor = "#F6F6F9";
            PastTextColor = "#5705D8";

            IsUpComingListVisible = true;
            IsPastListVisible = false;
        }

        #endregion

        #region PastTabCommand

        public ICommand PastTabCommand { get; set; }

        public void ExecutePastTabCommand()
        {
            //Upcoming Tab Attributes
            UpcomingBackgroundColor = "#F6F6F9";
            UpcomingTextColor = "#5705D8";

            //Past Tab Attributes
            PastBackgroundColor = "#5705D8";
            PastTextColor = "#FFFFFF";

            IsUpComingListVisible = false;
            IsPastListVisible = true;
        }

        #endregion
    }
}
