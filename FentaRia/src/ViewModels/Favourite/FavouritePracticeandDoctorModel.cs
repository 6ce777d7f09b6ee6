/*
 * Drives a favourites screen that switches between a practice list and a doctor list. Two carousel
 * view models, both created in list mode, supply the lists. The two tab commands swap the colour
 * strings of the practice and doctor tab headers and flip which list is visible, so one list shows
 * at a time. The back command disposes both carousel view models before popping the modal page, so
 * this instance is finished once the user goes back.
 */
using FentaRia.ViewModels.Home;
using FentaRia.Views.PopupPages;
using System;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Extended;
using static FentaRia.UtilityClasses.Constants;

namespace FentaRia.ViewModels.Favourite
{
    public class FavouritePracticeandDoctorModel : BaseViewModel, IDisposable
    {
        /// <summary>
        /// These starting values are the same ones ExecutePracticeTabCommand sets, so the practice
        /// tab is selected before any tap.
        /// </summary>
        private string _PracticeBackgroundColor = "#5705D8";
        private string _PracticeTextColor = "#FFFFFF";
        private bool _isPracticeListVisible = true;
        private string _DoctorBackgroundColor = "#F6F6F9";
        private string _DoctorTextColor = "#5705D8";
        private bool _isDoctorListVisible = false;

        public RegularPracticesCarouselViewModel RegularPracticesCarouselViewModel { get; set; }
        public RegularDoctorsCarouselViewModel RegularDoctorsCarouselViewModel { get; set; }
        public FavouritePracticeandDoctorModel()
        {
            // Both child view models are created here and released only through Dispose.
            RegularPracticesCarouselViewModel = new RegularPracticesCarouselViewModel() { ForListView = true };
            RegularDoctorsCarouselViewModel = new RegularDoctorsCarouselViewModel() { ForListView = true };

            BackButtonCommand = new AsyncCommand(() => ExecuteBackButtonCommand());
            PracticeTabCommand = new Command(() => ExecutePracticeTabCommand());
            DoctorTabCommand = new Command(() => ExecuteDoctorTabCommand());

        }

        public ICommand PracticeTabCommand { get; set; }
        /// <summary>
        /// Gives the practice header the filled colour pair and the doctor header the plain pair,
        /// the exact reverse of ExecuteDoctorTabCommand, and keeps the two visibility flags
        /// opposite.
        /// </summary>
        public void ExecutePracticeTabCommand()
        {
            PracticeBackgroundColor = "#5705D8";
            PracticeTextColor = "#FFFFFF";
            DoctorBackgroundColor = "#F6F6F9";
            DoctorTextColor = "#5705D8";
            IsPracticeListVisible = true;
            IsDoctorListVisible = false;
        }

        public string PracticeBackgroundColor
        {
            get => _PracticeBackgroundColor;
            set => SetProperty(ref _PracticeBackgroundColor, value);
        }
        public string PracticeTextColor
        {
            get => _PracticeTextColor;
            set => SetProperty(ref _PracticeTextColor, value);
        }
        public bool IsPracticeListVisible
        {
            get => _isPracticeListVisible;
            set => SetProperty(ref _isPracticeListVisible, value);
        }

        public ICommand DoctorTabCommand { get; set; }
        public void ExecuteDoctorTabCommand()
        {
            PracticeBackgroundColor = "#F6F6F9";
            PracticeTextColor = "#5705D8";
            DoctorBackgroundColor = "#5705D8";
            DoctorTextColor = "#FFFFFF";
            IsPracticeListVisible = false;
            IsDoctorListVisible = true;

        }
        public string DoctorBackgroundColor
        {
            get => _DoctorBackgroundColor;
            set => SetProperty(ref _DoctorBackgroundColor, value);
        }
        public string DoctorTextColor
        {
            get => _DoctorTextColor;
            set => SetProperty(ref _DoctorTextColor, value);
        }
        public bool IsDoctorListVisible
        {
            get => _isDoctorListVisible;
            set => SetProperty(ref _isDoctorListVisible, value);
        }
        /// <summary>
        /// Disposes only the two child view models created in the constructor, and does so in a
        /// fixed order: practices first, then doctors.
        /// </summary>
        public void Dispose()
        {
            RegularPracticesCarouselViewModel.Dispose();
            RegularDoctorsCarouselViewModel.Dispose();
        }

        public ICommand BackButtonCommand { get; set; }
        /// <summary>
        /// Dispose runs before the pop, so the children are already disposed even if PopModalAsync
        /// throws.
        /// </summary>
        public async Task ExecuteBackButtonCommand()
        {
            Dispose();
            await Application.Current.MainPage.Navigation.PopModalAsync();
        }
    }
}
