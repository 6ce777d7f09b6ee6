/*
 * Loads the user's regular doctors page by page from ResourceService into an
 * InfiniteScrollCollection. The constructor starts the first load, which shows a shimmer
 * placeholder, clears the list and fills it directly. Later pages come from OnLoadMore. It works
 * out the next page number from how many items are already present and returns only items not yet
 * in the list. CreateRegularDoctorsDataModel does the fetch for both paths, retrying once after
 * re-validating the user when the API token was rejected, and maps each resource to a
 * RegularDoctorModel. pageNumber and pageSize are fields shared by the load-more handler and the
 * fetch.
 */
using System;
using FentaRia.Interfaces;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Extended;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.APIServices;
using System.Collections.ObjectModel;
using Xamarin.CommunityToolkit.Extensions;
using FentaRia.Helpers;
using FentaRia.UtilityClasses;

namespace FentaRia.ViewModels.DoctorDetails
{
    public class ViewListFavDoctorViewModel : BaseViewModel
    {

        /// <summary>
        /// Every model built by the fetch is appended here across all pages, alongside the bound
        /// collection.
        /// </summary>
        List<RegularDoctorModel> listRegularDoctorsModels;

        /// <summary>
        /// pageNumber is read by the fetch, so it must be set before each call. It starts at 1 for
        /// the constructor's first load.
        /// </summary>
        public int pageNumber = 1;
        public int pageSize = 10;

        ObservableCollection<ShimmerModel> _RegularDoctorsShimmerDataList { get; set; } = ShimmerDataList;

        public ObservableCollection<ShimmerModel> RegularDoctorsShimmerDataList
        {
            get
            {
                return _RegularDoctorsShimmerDataList;
            }
            set
            {
                _RegularDoctorsShimmerDataList = value;

                OnPropertyChanged("RegularDoctorsShimmerDataList");
            }
        }

        bool _RegularDoctorsShimmerListVisible { get; set; }

        public bool RegularDoctorsShimmerListVisible
        {
            get
            {
                return _RegularDoctorsShimmerListVisible;
            }
            set
            {
                _RegularDoctorsShimmerListVisible = value;

                OnPropertyChanged("RegularDoctorsShimmerListVisible");
            }
        }

        bool _isBusyRegularDoctors;

        public bool isBusyRegularDoctors
        {
            get
            {
                return _isBusyRegularDoctors;
            }
            set
            {
                _isBusyRegularDoctors = value;
                OnPropertyChanged("isBusyRegularDoctors");
            }

        }

        ObservableCollection<RegularDoctorModel> _RegularDoctorsData;

        /// <summary>
        /// The view binds to this collection. Items returned from OnLoadMore are what the
        /// collection receives for the next page.
        /// </summary>
        public InfiniteScrollCollection<RegularDoctorModel> RegularDoctorsData { get; }

        public ViewListFavDoctorViewModel()
        {
            listRegularDoctorsModels = new List<RegularDoctorModel>();

            RegularDoctorsData = new InfiniteScrollCollection<RegularDoctorModel>
            {
                OnLoadMore = async () =>
                {

                    try
                    {
                        // The busy flag is set before the page check, so even the early "no more
                        // data" return passes through finally and clears it.
                        isBusyRegularDoctors = true;

                        // load the next page
                        if (RegularDoctorsData.Count % pageSize != 0)
                            return null; // no more data to load

                        // A full list means the next page follows the last full one. With 20 items
                        // and pageSize 10, pageNumber becomes 20 / 10 + 1 = 3. With 25 items the
                        // modulo check above has already stopped loading, because the last page
                        // came back short.
                        pageNumber = RegularDoctorsData.Count / pageSize;
                        pageNumber++; 

                        // This call returns the page's items in a new collection and leaves
                        // RegularDoctorsData as it is.
                        var items = await CreateRegularDoctorsDataModel(false);

                        if (items != null && items.Count > 0)
                        {
                            // Except drops models already in the collection by their equality, so
                            // a page the server repeats does not add duplicates.
                            var _listCarouselModels = items.Except(RegularDoctorsData).ToList();

                            if (_listCarouselModels != null && _listCarouselModels.Count > 0)
                            {
                                items.Clear();

                                items.AddRange(_listCarouselModels);
                            }
                            else
                            {
                                // When every fetched item is already present, null is returned so
                                // nothing is appended.
                                return null;
                            }
                        }

                        // The finally block below also resets it on the early returns and on errors.
                        isBusyRegularDoctors = false;

                        return items;
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog(ex.Message);
                        return null;
                    }
                    finally
                    {
                        isBusyRegularDoctors = false;
                    }
                },
                OnCanLoadMore = () =>
                {
                    // Loading stops once 100 items are held, which is ten pages at the default
                    // pageSize of 10.
                    return RegularDoctorsData.Count < 100; // return false if there are no more items to load, this'll stop calling OnLoadMore
                }
            };

            // The call is not awaited, so the constructor returns before the first page arrives,
            // with the shimmer showing meanwhile.
            CreateRegularDoctorsDataModel(true);

        }



        #region Commands

        public ICommand ClosedCommand => new Command(() =>
        {
            try
            {
                // The pop is not awaited, so the try covers only exceptions raised before the
                // navigation task is returned.
                Application.Current.MainPage.Navigation.PopModalAsync();
            }
            catch (Exception)
            {

            }
        }); 
        #endregion

        async Task<InfiniteScrollCollection<RegularDoctorModel>> CreateRegularDoctorsDataModel(bool showLoadingEffect)
        {
            try
            {
                // Each call gathers its own page here. The caller decides whether these items get
                // appended.
                var pageItems = new InfiniteScrollCollection<RegularDoctorModel>();

                if (showLoadingEffect)
                {
                    RegularDoctorsShimmerListVisible = true;
                }

                // The final true argument is passed to the service for every page.
                var resources = await ResourceService.Instance.GetRegularResources(pageNumber,pageSize,true);

                // A null result counts as an auth failure only when Settings flags the token as
                // unauthorised. Other null results simply leave pageItems empty.
                if (resources == null && Settings.isAPITokenUnAuthorised)
                {
                    var isValid = await Settings.Instance.ValidateUserWhenUnAuthorised();

                    if (!isValid)
                    {
                        await Settings.Instance.ValidateUser();
                        return null;
                    }
                    // The user validated again, so the same page is requested once more. A second
                    // null result is not retried.
                    resources = await ResourceService.Instance.GetRegularResources(pageNumber, pageSize, true);
                }

                if (resources != null)
                {
                    if (showLoadingEffect && resources.Count > 0)
                    {
                        // Cleared only on the first load when the page has items, so an empty page
                        // leaves the current list in place.
                        RegularDoctorsData.Clear();
                    }

                    foreach (var resource in resources)
                    {
                        // Resource gender 1 maps to "Female" and any other value to "Male", which
                        // GenderColumnWidth then reads. Null photo data becomes an empty string,
                        // which leaves the default doctor image in place.
                        RegularDoctorModel doctorData = new RegularDoctorModel()
                        {
                            DoctorName = resource.name,
                            DoctorID = resource.resourceId,
                            Gender = resource.gender == 1 ? "Female" : "Male",
                            PhotoData = String.IsNullOrEmpty(resource.photoData) ? "" : resource.photoData,
                            NotesForPatients = resource.notesForPatients,
                            BillingFlags = resource.billingFlags,
                            BillingInfo = resource.billingInfo
                        };

                        if (resource.nextAvailableSlot != null)
                        {
                            // DateTime.Parse uses the current culture and throws on text it cannot
                            // read, which ends the whole page load in the catch below.
                            DateTime appointmentTime = DateTime.Parse(resource.nextAvailableSlot);

                            if (appointmentTime != DateTime.MinValue)
                            {
                                // For a slot on the 3rd at 14:05 this gives the weekday, ", 3",
                                // the suffix from GetDateSuffix(3), then " " plus the month
                                // abbreviation and " - 2:05PM".
                                var date = appointmentTime.ToString("dddd, d") + CommonServices.GetDateSuffix(appointmentTime.Day) + appointmentTime.ToString(" MMM - h:mmtt");
                                doctorData.NextAvailableTime = date;
                                doctorData.NextAvailableDateTime = appointmentTime;
                            }
                        }

                        // Specialty and language names are joined with ", " in the order the
                        // resource lists them. An empty list gives an empty string.
                        var _specialisationTags = from s in resource.specialties select s.name;
                        var _specialisationTagsString = string.Join(", ", _specialisationTags);
                        doctorData.Specialisation = _specialisationTagsString;

                        var _languages = from l in resource.languages select l.name;
                        doctorData.Languages = string.Join(", ", _languages);

                        listRegularDoctorsModels.Add(doctorData);
                        pageItems.Add(doctorData);
                        // Only the first load writes straight into the bound collection. Later
                        // pages reach it through OnLoadMore's return value, so adding them here as
                        // well would append them twice.
                        if (showLoadingEffect)
                            RegularDoctorsData.Add(doctorData);
                    }
                }


                // The finally block below also hides the shimmer after a failed first load.
                if (showLoadingEffect)
                {
                    RegularDoctorsShimmerListVisible = false;
                }

                // An empty collection here means the fetch succeeded with no items, while the null
                // below means it failed or the user could not be re-validated.
                return pageItems;
            }
            catch (Exception e)
            {
                Logger.TraceLog("ViewListFavDoctorViewModel: CreateRegularDoctorsDataModel" + e.Message);
                return null;
            }
            finally
            {
                if (showLoadingEffect)
                {
                    RegularDoctorsShimmerListVisible = false;
                }
            }
        }
    }
}
