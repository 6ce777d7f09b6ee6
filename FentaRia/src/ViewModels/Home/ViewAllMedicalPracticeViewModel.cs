/*
 * Loads the regular medical practice locations when it is constructed and shows shimmer
 * placeholders while the request runs. Each returned location becomes a RegularPracticeModel
 * carrying its name, description, id and the raw LocationData. The commands close the page, open a
 * call popup with the practice's phone number, or open a details page for the practice.
 */
using FentaRia.APIServices;
using FentaRia.Helpers;
using FentaRia.Models;
using FentaRia.UtilityClasses;
using FentaRia.Views.Home;
using FentaRia.Views.PopupPages;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace FentaRia.ViewModels.Home
{
    public class ViewAllMedicalPracticeViewModel : BaseViewModel
    {
        #region Variables
        private ObservableCollection<RegularPracticeModel> _RegularPracticesDatas;
        /// <summary>
        /// Collects every model that is built, alongside the bound collection; it is never cleared
        /// here.
        /// </summary>
        List<RegularPracticeModel> listRegularPracticesModels = new List<RegularPracticeModel>();

        /// <summary>
        /// Starts from ShimmerDataList so the placeholders are ready before any data arrives.
        /// </summary>
        private ObservableCollection<ShimmerModel> _RegularPracticeShimmerDataList { get; set; } = ShimmerDataList;

        #endregion

        #region Constructor
        public ViewAllMedicalPracticeViewModel()
        {
            CreateRegularPracticesDataModel();
        }

        #endregion
        #region Commands

        public ICommand ClosedCommand
        {
            get
            {
                return new Command(() =>
                {
                    try
                    {
                        // Closes the top modal page; exceptions thrown while starting the pop are
                        // logged.
                        Application.Current.MainPage.Navigation.PopModalAsync();

                    }
                    catch (Exception ex)
                    {

                        Logger.TraceLog(ex.Message);
                    }
                });
            }
        }

        public ICommand CallButton_Tapped
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        // A command parameter that is not a RegularPracticeModel is ignored.
                        // Otherwise the popup gets the practice name, an empty string and its
                        // phone number.
                        var practice = obj as RegularPracticeModel;
                        if (practice == null)
                            return;

                        await PopupNavigation.Instance.PushAsync(new CustomDisplayActionSheetPopup(practice.LocationData.name, string.Empty,
                          practice.LocationData.phone));
                    }
                    catch (Exception ex)
                    {

                        Logger.TraceLog("ViewListofMedicalPracticePage: ImgCall_Tapped" + ex.Message);
                    }
                });
            }
        }

        public ICommand BookButtonCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        var practice = obj as RegularPracticeModel;
                        if (practice == null)
                            return;
                        // Pushes the details page only when no modal is open, or the top modal is
                        // not already a MedicalCenterDetails page. This stops repeated taps from
                        // stacking duplicate detail pages.
                        if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || (!(Application.Current.MainPage.Navigation.ModalStack.Last().GetType() == typeof(MedicalCenterDetails))))
                        {
                            var centerDetails = new MedicalCenterDetails(practice.LocationData, true);
                            await  Application.Current.MainPage.Navigation.PushModalAsync(centerDetails);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("ViewListofMedicalPracticePage: BtnMedicalCentreBook_Clicked" + ex.Message);
                    }
                });
            }
        }


        #endregion

        #region Properties

        public ObservableCollection<RegularPracticeModel> RegularPracticesDatas
        {
            get
            {
                return _RegularPracticesDatas;
            }
            set
            {
                _RegularPracticesDatas = value;
                OnPropertyChanged("RegularPracticesDatas");
            }
        }
        public ObservableCollection<ShimmerModel> RegularPracticeShimmerDataList
        {
            get
            {
                return _RegularPracticeShimmerDataList;
            }
            set
            {
                _RegularPracticeShimmerDataList = value;
                OnPropertyChanged("RegularPracticeShimmerDataList");
            }
        }

        private bool _RegularPracticeShimmerListVisible { get; set; }
        public bool RegularPracticeShimmerListVisible
        {
            get
            {
                return _RegularPracticeShimmerListVisible;
            }
            set
            {
                _RegularPracticeShimmerListVisible = value;
                OnPropertyChanged("RegularPracticeShimmerListVisible");
            }
        }
        /// <summary>
        /// For Android
        /// </summary>
        public bool isAboutLocationAndroid
        {
            // The getter compares Device.RuntimePlatform, and the setter ignores its value and
            // only raises a notification, so assigning has no effect on the result.
            get
            {
                if (Device.RuntimePlatform == "Android")
                    return true;
                return false;
            }
            set
            {
                OnPropertyChanged("isAboutLocationAndroid");
            }
        }
        /// <summary>
        /// For IOS
        /// </summary>
        public bool isAboutLocationiOS
        {
            // Same pattern as the Android flag, true only when the runtime platform is "iOS".
            get
            {
                if (Device.RuntimePlatform == "iOS")
                    return true;
                return false;
            }
            set
            {
                OnPropertyChanged("isAboutLocationiOS");
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// This method used for make API call to get Regular medical center details.
        /// </summary>
        private async void CreateRegularPracticesDataModel()
        {
            // This runs as async void from the constructor, so the constructor returns before the
            // data arrives. Every failure is caught and logged here.
            try
            {
                RegularPracticeShimmerListVisible = true;
                // Waits 2.5 seconds with the shimmer shown before making the request.
                await Task.Delay(2500);
                List<LocationData> locationDataResp = await LocationService.Instance.GetRegularLocation(true);
                // A null result with the unauthorised flag set triggers revalidation. If
                // ValidateUserWhenUnAuthorised returns false, ValidateUser runs and the method
                // returns with the shimmer still visible. If it returns true, the request is
                // retried once.
                if (locationDataResp == null)
                {
                    if (Settings.isAPITokenUnAuthorised)
                    {
                        if (!await Settings.Instance.ValidateUserWhenUnAuthorised())
                        {
                            await Settings.Instance.ValidateUser();
                            return;
                        }

                        else
                            locationDataResp = await LocationService.Instance.GetRegularLocation(true);
                    }
                }
                // A null or empty result leaves RegularPracticesDatas as it was, which is null on
                // first load; only the shimmer is hidden.
                if (locationDataResp != null && locationDataResp.Count > 0)
                {
                    // A fresh collection is assigned so that one notification swaps the list; each
                    // added item then raises a collection change event.
                    RegularPracticesDatas = new ObservableCollection<RegularPracticeModel>();
                    RegularPracticesDatas.Clear();
                    foreach (var item in locationDataResp)
                    {
                        RegularPracticeModel itemData = new RegularPracticeModel();
                        itemData.MedicalCentreName = item.name;
                        itemData.PrescriptionTxt = item.description;
                        itemData.MPCID = item.locationID;
                        itemData.LocationData = item;
                        listRegularPracticesModels.Add(itemData);
                        RegularPracticesDatas.Add(itemData);

                    }
                }
                // This is skipped when the method returns early or throws, which leaves the
                // shimmer flag set to true.
                RegularPracticeShimmerListVisible = false;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("CreateRegularPracticesDataModel" + ex.Message.ToString());
            }
        }



        #endregion
    }
}
