/*
 * Item model for one medical practice in a carousel. It holds the practice's display values and
 * its LocationData, and offers commands to show a call action sheet or open the practice's details
 * page. Each command runs through ExecuteIfNotBusy from BaseViewModel, and each Execute method
 * catches and logs its own exceptions. Setting CanRepeatPrescription also updates the label
 * colour, so both stay in step.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using static FentaRia.Helpers.AttachedProperties;
using Xamarin.Forms;
using FentaRia.Interfaces;
using Rg.Plugins.Popup.Extensions;
using FentaRia.Views.PopupPages;
using FentaRia.Views.Home;
using FentaRia.Views;
using static FentaRia.Helpers.AttachedProperties;
using FentaRia.ViewModels;
using Xamarin.CommunityToolkit.ObjectModel;

namespace FentaRia.Models
{
    public class RegularPracticeModel : FentaRia.ViewModels.BaseViewModel, ICarouselViewItemModel
    {
        private bool _canRepeatPrescription = false;
        private LocationData _locationData;

        public RegularPracticeModel()
        {
            // AsyncCommand from the Community Toolkit awaits the wrapped method, so
            // ExecuteIfNotBusy sees the full navigation task.
            ImgCallTappedCommand = new AsyncCommand(ImgCallTappedIfNotBusy);
            BookAppointmentCommand = new AsyncCommand(BookAppointmentIfNotBusy);
            OpenMedicalPracticeCommand = new AsyncCommand(OpenMedicalPracticeIfNotBusy);
        }

        public string MedicalCentreName { get; set; }
        public string PrescriptionTxt { get; set; }
        public int MPCID { get; set; }
        public Color LblBackgroundColor { get; set; }
        public bool IsRepeatDescriptionDisabled { get; set; }
        public bool CanRepeatPrescription
        {
            get
            {
                return _canRepeatPrescription;
            }
            set
            {
                // The colour is assigned before SetProperty, so it already matches the new value
                // when the CanRepeatPrescription change is stored. True gives the purple hex and
                // false the grey one.
                LblBackgroundColor = value ? Color.FromHex("#5705DB") : Color.FromHex("#CCCCCC");
                SetProperty(ref _canRepeatPrescription, value, nameof(CanRepeatPrescription));
            }
        }

        /// <summary>
        /// These two flags compare the runtime platform string, so at most one of them is true on a
        /// given device.
        /// </summary>
        public bool IsAboutLocationAndroid { get { return Device.RuntimePlatform == "Android"; } }
        public bool IsAboutLocationiOS { get { return Device.RuntimePlatform == "iOS"; } }

        public bool IsSeeMore { get; set; }
        public LocationData LocationData
        {
            get
            {
                return _locationData;
            }
            set
            {
                SetProperty(ref _locationData, value, nameof(LocationData));
            }
        }

        public ICommand ImgCallTappedCommand { get; set; }
        public async Task ExecuteImgCallTappedCommand()
        {
            try
            {
                // The popup takes the practice name, an empty second string, the phone number and
                // the whole LocationData. If LocationData is null, the dereference throws and the
                // catch logs it.
                await Application.Current.MainPage.Navigation.PushPopupAsync(new CustomDisplayActionSheetPopup(LocationData.name, string.Empty, LocationData.phone, LocationData));
            }
            catch (Exception ex)
            {
                FentaRia.UtilityClasses.Logger.TraceLog("ViewListofMedicalPracticePage: ImgCall_Tapped" + ex.Message);
            }

        }

        public ICommand BookAppointmentCommand { get; set; }
        public async Task ExecuteBookAppointmentCommand()
        {
            try
            {
                // A details page is pushed only when no modal is open or the top modal is not
                // already a MedicalCenterDetails. This stops a double tap from stacking two
                // copies.
                if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 ||
                    Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(MedicalCenterDetails))
                {
                    var medicalCenterDetails = new MedicalCenterDetails(LocationData, false);
                    await Application.Current.MainPage.Navigation.PushModalAsync(medicalCenterDetails);
                }
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("ViewListofMedicalPracticePage: BtnMedicalCentreBook_Clicked" + ex.Message);
            }
        }
        public ICommand OpenMedicalPracticeCommand { get; set; }
        public async Task ExecuteOpenMedicalPracticeCommand()
        {
            try
            {
                // Unlike the booking command, this pushes without checking the modal stack, so
                // repeated triggers can stack pages.
                var medicalCenterDetails = new MedicalCenterDetails(LocationData, false);
                await Application.Current.MainPage.Navigation.PushModalAsync(medicalCenterDetails);
            }
            catch (Exception ex)
            {
                FentaRia.UtilityClasses.Logger.TraceLog("AppointmentDetailsPage-Image_Tapped_Regular_Practices" + ex.Message);
            }
        }
		public ICommand SeeMoreLinkTapped { get; set; }

        /// <summary>
        /// These three wrappers let each AsyncCommand pass its Execute method through
        /// ExecuteIfNotBusy.
        /// </summary>
        private Task ImgCallTappedIfNotBusy()
        {
            return ExecuteIfNotBusy(() => ExecuteImgCallTappedCommand());
        }

        private Task BookAppointmentIfNotBusy()
        {
            return ExecuteIfNotBusy(() => ExecuteBookAppointmentCommand());
        }

        private Task OpenMedicalPracticeIfNotBusy()
        {
            return ExecuteIfNotBusy(() => ExecuteOpenMedicalPracticeCommand());
        }

    }
}
