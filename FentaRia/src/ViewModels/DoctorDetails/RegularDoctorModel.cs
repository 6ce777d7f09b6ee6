/*
 * Represents one doctor in a doctor list or carousel. It holds profile values copied from a
 * resource record and derives display values from them: a picture decoded from base64 photo data,
 * a gender column width, selection border colours and a billing type label. Its commands toggle
 * selection, open the doctor's profile page, or load the doctor's locations and open the first
 * one's medical centre page. The two async commands run through ExecuteIfNotBusy. Setting
 * BillingFlags or PhotoData updates the dependent display properties at the same time.
 */
using System;
using FentaRia.Interfaces;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.APIServices;
using Rg.Plugins.Popup.Services;
using FentaRia.Persistence;
using FentaRia.Views.DoctorDetails;
using FentaRia.Views.PopupPages;
using FentaRia.Views.Home;
using System.Threading.Tasks;
using Newtonsoft.Json;
using LiteDB;
using SQLite;
using FentaRia.Helpers;
using FentaRia.UtilityClasses;

namespace FentaRia.ViewModels.DoctorDetails
{
    public class RegularDoctorModel : BaseViewModel, Interfaces.ICarouselViewItemModel
    {
        private string _photoData;


        public int MPCID { get; set; }
        public int DoctorID { get; set; }
        public String DoctorName { get; set; }
        public String Gender { get; set; }
        public String Specialisation { get; set; }
        public String Languages { get; set; }
        public String Bio { get; set; }
        public String NotesForPatients { get; set; }
        public List<AppointmentTypeModel> ResourceAppointmentTypes { get; set; }
        public string PhotoData
        {
            get
            {
                return _photoData;
            }
            set
            {
                // Image is computed from PhotoData, so a separate change notice makes the view
                // decode the new picture.
                SetProperty(ref _photoData, value);
                OnPropertyChanged("Image");
            }
        }

        public DateTime NextAvailableDateTime { get; set; } = DateTime.Now;
        public string NextAvailableTime { get; set; } = "No slot Available";

        ImageSource image = "DefaultDoctor.png";
        public ImageSource Image
        {
            get
            {
                // An empty or null PhotoData keeps whatever image is cached, which starts as the
                // default doctor picture.
                if (!(String.IsNullOrEmpty(PhotoData)))
                {
                    image = ImageSource.FromStream(() => new System.IO.MemoryStream(Convert.FromBase64String(PhotoData)));
                }
                return image;
            }
        }

        private ImageSource _imgDoctorBookmarkImageSource;

        public ImageSource ImgDoctorBookmarkImageSource
        {
            get
            {
                return _imgDoctorBookmarkImageSource;
            }
            set
            {
                SetProperty(ref _imgDoctorBookmarkImageSource, value);
            }
        }

        int genderColumnWidth = 45;
        /// <summary>
        /// "Male" gives 30 and any other non-empty gender gives 45. For example "Female" yields 45.
        /// A null or empty Gender returns the last value computed, initially 45.
        /// </summary>
        public int GenderColumnWidth
        {
            get
            {
                if (!String.IsNullOrEmpty(this.Gender))
                {
                    genderColumnWidth = this.Gender == "Male" ? 30 : 45;
                }
                return genderColumnWidth;
            }
        }


        public RegularDoctorModel()
        {
            // Commands are created once here, so each get-only command property returns the same
            // instance for the item's lifetime.
            DoctorSelectionCommand = new Command(() => ExecuteDoctorSelectionCommand());
            // The tapped doctor comes in as the command parameter rather than from this instance,
            // so the profile page receives whichever model the view passes.
            DoctorProfileTapped = new AsyncCommand<RegularDoctorModel>((RegularDoctorModel doc) => { return ExecuteIfNotBusy(() => ExecuteDoctorProfileTapped(doc)); });

            OpenDoctorDetailsCommand = new AsyncCommand(() => ExecuteIfNotBusy(() => ExecuteOpenDoctorDetailsCommand()));
        }


        #region Commands

        public ICommand DoctorSelectionCommand { get; }

        void ExecuteDoctorSelectionCommand()
        {
            // Each execution flips selection, and the IsDoctorSelected setter then recolours the
            // item.
            IsDoctorSelected = !IsDoctorSelected;
        }

        /// <summary>
        /// Colours are ARGB hex strings; "#00000000" has zero alpha and is fully transparent.
        /// </summary>
        string _selectedDoctorBgColor = "#00000000", _selectedDoctorBorderColor = "#00000000"; 

        public string SelectedDoctorBgColor
        {
            get
            {
                return _selectedDoctorBgColor;
            }
            set
            {
                SetProperty(ref _selectedDoctorBgColor, value);
            }
        }

        public string SelectedDoctorBorderColor
        {
            get
            {
                return _selectedDoctorBorderColor;
            }
            set
            {
                SetProperty(ref _selectedDoctorBorderColor, value);
            }
        }

        private bool _isDoctorSelected;
        public bool IsDoctorSelected
        {
            get
            {
                return _isDoctorSelected;
            }
            set
            {
                // The colours change before the stored flag. Selected gives a "#5705DB" border,
                // unselected a transparent one, and the background stays transparent in both
                // cases. The colours are reassigned even when the value is unchanged.
                if (value)
                {
                    SelectedDoctorBorderColor = "#5705DB";
                    SelectedDoctorBgColor = "#00000000";
                    
                }
                else
                {
                    SelectedDoctorBorderColor = "#00000000";
                    SelectedDoctorBgColor = "#00000000";
                    
                }

                SetProperty(ref _isDoctorSelected, value);
            }
        }

        public IAsyncCommand<RegularDoctorModel> DoctorProfileTapped { get; }

        /// <summary>
        /// Builds a DoctorDetailsPage for the given model and pushes it modally. Any failure is
        /// logged and nothing is shown.
        /// </summary>
        async Task ExecuteDoctorProfileTapped(RegularDoctorModel doctorData)
        {
            try
            {
                Console.WriteLine("ExecuteDoctorProfileTapped");
                DoctorDetailsPage tvPage = new DoctorDetailsPage(doctorData);
                await Application.Current.MainPage.Navigation.PushModalAsync(tvPage);
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error MedicalCenterDetails - BtnMedicalCentreBookmark_Clicked " + ex.Message.ToString());
            }
        }

        public IAsyncCommand OpenDoctorDetailsCommand { get; }

        async Task ExecuteOpenDoctorDetailsCommand()
        {
            try
            {
                // The service lookup is tried first. A null result falls back to the locally
                // stored DoctorLocationsModel entry whose doctorId matches this doctor.
                ResourceModel resource = await ResourceService.Instance.GetResourceDetails(DoctorID);

                List<LocationData> locationList;

                if (resource == null)
                {
                    locationList = LocalDBManager<DoctorLocationsModel>.Instance.ReadListOfData().Where((DoctorLocationsModel s) => s.doctorId == DoctorID).FirstOrDefault().locationList;
                }
                else
                {
                    locationList = resource.locations;
                }

                // With no locations there is no centre to open, so an error popup with an empty
                // message is shown instead.
                if (locationList == null || locationList.Count == 0)
                {
                    await PopupNavigation.Instance.PushAsync(new Views.PopupPages.ErrorAlertPopup(""), true);
                    return;
                }

                // Only the first location is opened, and this model is passed along with false to
                // the MedicalCenterDetails page.
                await Application.Current.MainPage.Navigation.PushModalAsync(new MedicalCenterDetails(locationList[0], false, this));
            }
            catch (Exception ex)
            {
                Logger.TraceLog("AppointmentDetailsPage-Image_Tapped_Regular_Practices" + ex.Message);
            }
        }

        #endregion

        private bool _isSeeMore;
        public bool IsSeeMore
        {
            get
            {
                return _isSeeMore;
            }
            set
            {
                SetProperty(ref _isSeeMore, value);
            }
        }
        private int _billingFlags;

        public int BillingFlags
        {
            get
            {
                return _billingFlags;
            }
            set
            {
                // The label is derived before the flags are stored, so BillingTypeString always
                // matches the last value assigned here.
                BillingTypeString = CommonServices.GetBillingTypeString(value);
                SetProperty(ref _billingFlags, value);
            }
        }

        public string BillingInfo { get; set; }

        private string _billingTypeString;

        public string BillingTypeString
        {
            get
            {
                return _billingTypeString;
            }
            set
            {
                SetProperty(ref _billingTypeString, value);
            }
        }

        public ICommand SeeMoreLinkTapped { get; set; }

        /// <summary>
        /// The text is built on each read, for example a Gender of "Female" gives "Female | "
        /// followed by the billing label. No change notice is raised for it when Gender or the
        /// billing label changes.
        /// </summary>
        public string GenderAndBillingType
        {
            get
            {
                return this.Gender + " | " + BillingTypeString;
            }
            
        }
    }
}
