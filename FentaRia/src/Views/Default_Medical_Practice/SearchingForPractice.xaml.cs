/*
 * A page for finding a medical practice. With an empty search box it lists the stored nearby
 * centres, sorted by distance. As the user types, it runs a place search and a name search side by
 * side and fills two stacks: clinics first, then other locations. Every result row is a
 * SearchMedicalCentreView whose selection event goes to one shared handler. Clinic rows for typed
 * searches come from a cache built lazily from SearchAllLocations and matched by locationID. The
 * constructor must run first, because it creates the view model, sets the BindingContext and fills
 * the initial list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FentaRia.ContentViews;
using FentaRia.CustomControl;
using FentaRia.Models;
using FentaRia.SQLiteDB;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.DefaultMedicalPractice;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Default_Medical_Practice
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchingForPractice : ContentPage
    {
        #region Properties
        /// <summary>
        /// Serves as the BindingContext and holds the search text, box colour and cancel-icon flag
        /// that the handlers below update.
        /// </summary>
        private DefaultPracticeViewModel defaultPracticeViewModel;
        /// <summary>
        /// Rebuilt on any read that finds the backing list null or empty, so an empty load is
        /// retried next time. If GetAllLocations returns null, the getter returns null and leaves
        /// an empty list behind.
        /// </summary>
        public List<ActivePlaces> listMedicalCentresData
        {
            get
            {
                if (_listMedicalCentresData == null || _listMedicalCentresData.Count == 0)
                {
                    _listMedicalCentresData = new List<ActivePlaces>();

                    SearchAllLocations searchAllLocations = new SearchAllLocations();
                    List<SearchAllLocation> medicalCentres = searchAllLocations.GetAllLocations();

                    if (medicalCentres == null)
                        return null;

                    // Each location becomes an ActivePlaces with its name used as both SubArea and
                    // name, plus a fixed clinic icon.
                    var m = medicalCentres.Select(x => new ActivePlaces { locationID = x.locationID, SubArea = x.name, name = x.name, photoName = "icon_MedicalCentre.png" }).ToList();
                    _listMedicalCentresData = m;
                }
                return _listMedicalCentresData;
            }
        }

        /// <summary>
        /// Holds the most recent place-search results. Each typed search replaces it with a new
        /// collection before the awaited results are assigned.
        /// </summary>
        public ObservableCollection<ActivePlaces> nearPlaces;
        /// <summary>
        /// Holds the most recent name-search results, which become the clinic rows.
        /// </summary>
        public ObservableCollection<ActivePlaces> searchMedicalCentre;
        string callingFrom;
        Task addMedicalCentre, addLocations;
        
        public List<ActivePlaces> _listMedicalCentresData;
        private List<SearchMedicalCentreView> _listMedicalCentresCell;
        /// <summary>
        /// Builds one reusable cell per cached centre and wires each cell's selection to the shared
        /// handler. The cell list is built once and reused until it is empty.
        /// </summary>
        public List<SearchMedicalCentreView> listMedicalCentresCell
        {
            get
            {
                
                if (_listMedicalCentresCell == null || _listMedicalCentresCell.Count == 0)
                {
                    _listMedicalCentresCell = new List<SearchMedicalCentreView>();

                    for (int i = 0; i < listMedicalCentresData.Count; i++)
                    {
                        ActivePlaces medicalCentre = listMedicalCentresData[i];
                        // Only IDs of 1 or above get a cell, so a name-search result with an ID of
                        // 0 or below finds no cell and is never shown as a clinic.
                        if (medicalCentre != null && medicalCentre.locationID >= 1)
                        {
                            SearchMedicalCentreView cellView = new SearchMedicalCentreView(medicalCentre);
                            cellView.LocationID = medicalCentre.locationID;
                            cellView.searchResultSelectedCommand += SearchMedical_searchResultSelectedCommand;
                            _listMedicalCentresCell.Add(cellView);
                        }
                    }
                }
                // Runs on every read, after the cache check, and stores a new list each time.
                _listMedicalCentresCell = _listMedicalCentresCell.Distinct().ToList();
                return _listMedicalCentresCell;
            }
        }
        #endregion

        #region ctor
        /// <summary>
        /// TempObj goes to the view model and is also kept as callingFrom, which decides the
        /// navigation target when a row is selected.
        /// </summary>
        public SearchingForPractice(string TempObj)
        {
            nearPlaces = new ObservableCollection<ActivePlaces>();
            defaultPracticeViewModel = new DefaultPracticeViewModel(TempObj);
            BindingContext = defaultPracticeViewModel;
            defaultPracticeViewModel.SearchBoxColor = Color.FromHex("#B2B2B2");
            callingFrom = TempObj;

            // The view model is assigned before this call so the XAML bindings see its values; the
            // status bar and the near-me list come after it because they use named XAML elements.
            InitializeComponent();
            CustomControl.StatusBar.SetStatusBarStyle(this, FentaRia.UtilityClasses.StatusBarStyle.DarkText);

            ShowLocationsNearMe();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Runs on every keystroke. Several calls can overlap, so each one checks later whether its
        /// text is still current before changing the screen.
        /// </summary>
        async void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Clearing the box returns to the nearby-centres list and hides the cancel icon.
                if (string.IsNullOrEmpty(entrySearch.Text))
                {
                    ShowLocationsNearMe();
                    defaultPracticeViewModel.IsimgCancleVisible = false;
                }
                else
                {
                        lblClinic.Text = "Clinics";
                        searchResultMedicalList.Children.Clear();
                        imagestack.IsVisible = true;
                        defaultPracticeViewModel.IsimgCancleVisible = true;
                        defaultPracticeViewModel.PlaceText = e.NewTextValue;
                        defaultPracticeViewModel.SearchBoxColor = Color.FromHex("#5705DB");


                        imgCancle.IsVisible = true;

                        

                        if (defaultPracticeViewModel.PlaceText == "")
                        {
                            lblClinic.IsVisible = false;
                            lblLocation.IsVisible = false;
                            searchResultMedicalList.Children.Clear();
                            searchResultLocationList.Children.Clear();
                            imagestack.IsVisible = true;

                        }
                        else
                        {
                            nearPlaces = new ObservableCollection<ActivePlaces>();
                            searchMedicalCentre = new ObservableCollection<ActivePlaces>();

                            imagestack.IsVisible = false;

                            var searchLatitude = UtilityClasses.Logger.DeviceLatitude;
                            var searchLongitude = UtilityClasses.Logger.DeviceLongitude;

                            // A coordinate of exactly 0 counts as unknown, and both coordinates
                            // are then replaced as a pair. For example, latitude 0 with longitude
                            // 151 searches at the default latitude and default longitude.
                            if (UtilityClasses.Logger.DeviceLatitude == 0 || UtilityClasses.Logger.DeviceLongitude == 0)
                            {
                                searchLatitude = UtilityClasses.Logger.DefaultLatitude;
                                searchLongitude = UtilityClasses.Logger.DefaultLongitude;
                            }

                            // Both lookups start before either is awaited, so they run at the same
                            // time and the wait is about as long as the slower one.
                            var nearbyPlacesTask = defaultPracticeViewModel.NearByPlaceSearch(UtilityClasses.Logger.Locationsearch,
                                UtilityClasses.Logger.Postalcodesearch, defaultPracticeViewModel.PlaceText, UtilityClasses.Logger.types,
                                searchLatitude,
                                searchLongitude, UtilityClasses.Logger.radius, UtilityClasses.Logger.PlaceAPIkey, "");

                            var locationsByNameTask = defaultPracticeViewModel.GetAllLocationFromNames(defaultPracticeViewModel.PlaceText);

                            ObservableCollection<FentaRia.ViewModels.DefaultMedicalPractice.ActivePlaces> nearByPractice = await nearbyPlacesTask;

                            ObservableCollection<FentaRia.ViewModels.DefaultMedicalPractice.ActivePlaces> allLocationSearch = await locationsByNameTask;
                            // Drops stale results: if "ab" was typed and then "abc" before the
                            // "ab" lookups finished, the "ab" call returns here and leaves the
                            // newer results in place.
                            if (entrySearch.Text != e.NewTextValue)
                                return;
                            nearPlaces = nearByPractice;
                            searchMedicalCentre = allLocationSearch;

                            searchResultMedicalList.Children.Clear();
                            searchResultLocationList.Children.Clear();
                            // With no results from either lookup, the no-results image shows; both
                            // result stacks were just cleared, so no earlier search's rows hide it.
                            if ((nearPlaces == null || nearPlaces.Count == 0)
                                && (searchMedicalCentre == null || searchMedicalCentre.Count == 0))
                            {
                                if(searchResultMedicalList.Children.Count == 0 && searchResultLocationList.Children.Count == 0)
                                {
                                    imagestack.IsVisible = true;
                                }
                                else
                                {
                                    imagestack.IsVisible = false;
                                }
                            }
                            else
                            {
                                imagestack.IsVisible = false;
                            }
                            // Clinics are added before other locations. Each add is awaited, but
                            // the rows themselves are queued onto the main thread.
                            if (searchMedicalCentre != null && searchMedicalCentre.Count > 0)
                            {
                                lblClinic.Text = "Clinics";
                                lblClinic.IsVisible = true;
                                // The box may have been cleared while the lookups ran, so the text
                                // is checked again before rows are added.
                                if (!string.IsNullOrEmpty(entrySearch.Text))
                                {
                                    await AddMedicalCentreToScreen(searchMedicalCentre);
                                }
                            }
                            else
                            {
                                lblClinic.IsVisible = false;
                            }

                            if (nearPlaces != null && nearPlaces.Count > 0)
                            {
                                lblLocation.IsVisible = true;
                                if (!string.IsNullOrEmpty(entrySearch.Text))
                                {
                                    await AddLocationToScreen(nearPlaces);
                                }
                            }
                            else
                            {
                                lblLocation.IsVisible = false;
                            }


                        }
                        
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. The exception is swallowed so it does not escape
                // this async void handler.
                UtilityClasses.Logger.TraceLog("Error SearchingForPractice-SearchBar_TextChanged " + ex.Message.ToString());
            }

        }

        /// <summary>
        /// Returns -1 when the box is empty, after restoring the near-me list. Otherwise it returns
        /// Count minus one whatever the number of rows added; for example, three results give 2.
        /// </summary>
        async Task<int> AddMedicalCentreToScreen(ObservableCollection<ActivePlaces> searchMedicalCentre)
        {
            if (string.IsNullOrEmpty(entrySearch.Text))
            {
                ShowLocationsNearMe();
                defaultPracticeViewModel.IsimgCancleVisible = false;
                return -1;
            }
            for (int j = 0; j < searchMedicalCentre.Count(); j++)
            {
                ActivePlaces medicalCentre = searchMedicalCentre[j];
                if (medicalCentre != null)
                {
                    // Clinic rows are reused from the cache by ID, and Find takes the first cell
                    // with that ID.
                    SearchMedicalCentreView searchMedical = listMedicalCentresCell.Find(x => x.LocationID == medicalCentre.locationID);
                    if (searchMedical != null)
                    {
                        // The add is queued to the main thread. The text is checked again when it
                        // runs, so a box cleared in the meantime shows the near-me list instead of
                        // a stale row.
                        Device.BeginInvokeOnMainThread(() =>
                        {

                            if (!string.IsNullOrEmpty(entrySearch.Text))
                            {
                                searchResultMedicalList.Children.Add(searchMedical);
                                imagestack.IsVisible = false;
                            }
                            else
                            {
                                ShowLocationsNearMe();
                            }

                        });
                    }
                    
                }
            }
            return (searchMedicalCentre.Count() - 1);

        }

        /// <summary>
        /// Same contract and return values as AddMedicalCentreToScreen, but a fresh cell is built
        /// for every place with no ID filter. Places with an ID of 0 or below therefore appear here
        /// and go to CallPlacesId when selected.
        /// </summary>
        async Task<int> AddLocationToScreen(ObservableCollection<ActivePlaces> searchMedicalCentre)
        {
            if (string.IsNullOrEmpty(entrySearch.Text))
            {
                ShowLocationsNearMe();
                defaultPracticeViewModel.IsimgCancleVisible = false;
                return -1;
            }
            for (int j = 0; j < searchMedicalCentre.Count(); j++)
            {
                ActivePlaces medicalCentre = searchMedicalCentre[j];
                if (medicalCentre != null)
                {
                    SearchMedicalCentreView searchMedical = new SearchMedicalCentreView(medicalCentre);
                    searchMedical.searchResultSelectedCommand += SearchMedical_searchResultSelectedCommand;
                    Device.BeginInvokeOnMainThread(() =>
                    {

                        if (!string.IsNullOrEmpty(entrySearch.Text))
                        {
                            searchResultLocationList.Children.Add(searchMedical);
                            imagestack.IsVisible = false;
                        }
                        else
                        {
                            ShowLocationsNearMe();
                        }
                    });
                }
            }
            return (searchMedicalCentre.Count() - 1);

        }

        /// <summary>
        /// Resets both stacks before filling the clinic stack with stored nearby centres. When none
        /// are stored, the no-results image shows and the label goes back to "Clinics".
        /// </summary>
        void ShowLocationsNearMe()
        {
            lblLocation.IsVisible = false;
            searchResultMedicalList.Children.Clear();
            searchResultLocationList.Children.Clear();

            var m = GetLocationsNearMe();
            if(m == null)
            {
                lblClinic.Text = "Clinics";
                lblClinic.IsVisible = false;
                imagestack.IsVisible = true;

                return;
            }
            lblClinic.IsVisible = true;
            lblClinic.Text = "Clinics near me";
            imagestack.IsVisible = false;

            for (int j = 0; j < m.Count(); j++)
            {
                ActivePlaces medicalCentre = m[j];
                if (medicalCentre != null)
                {
                    var searchMedical = new SearchMedicalCentreView(medicalCentre);
                    searchMedical.searchResultSelectedCommand += SearchMedical_searchResultSelectedCommand;
                    searchResultMedicalList.Children.Add(searchMedical);
                }
            }

        }

        /// <summary>
        /// Returns null, not an empty list, when nothing is stored; ShowLocationsNearMe relies on
        /// that null to show the no-results image.
        /// </summary>
        List<ActivePlaces> GetLocationsNearMe()
        {
            List<ActivePlaces> locations = new List<ActivePlaces>();
            SearchLocationDataNearMe searchLocationDataNearMe = new SearchLocationDataNearMe();
            List<SearchLocationDataNearMe> nearMelocations = searchLocationDataNearMe.GetAllLocations();
            if(nearMelocations == null || nearMelocations.Count == 0)
            {
                return null;
            }
            // Sorted by ascending distance, so the closest centre is listed first.
            nearMelocations = nearMelocations.OrderBy(x => x.distance).ToList();

            for (int i = 0; i < nearMelocations.Count; i++)
            {
                SearchLocationDataNearMe item = nearMelocations[i];
                if (item != null)
                {
                    // The description is the distance formatted to two decimals with "km"
                    // appended, for example 2.5 becomes "2.50km". A distance of 0 leaves it blank.
                    // The N2 format follows the current culture's separators.
                    var newItem = new ActivePlaces()
                    {
                        locationID = item.locationID,
                        SubArea = item.name,
                        Description = item.distance == 0 ? "" : item.distance.ToString("N2") + "km",
                        name = item.name,
                        photoName = "",
                        medicalCentreImage = GetImageSourceFromData(item.photoData)
                    };
                    locations.Add(newItem);
                }
            }
            return locations;
        }

        /// <summary>
        /// Falls back to the bundled default image when no photo data is given. Otherwise the
        /// base64 text is decoded inside the stream factory, so it is decoded each time the image
        /// requests a stream, not here.
        /// </summary>
        ImageSource GetImageSourceFromData(string photoData)
        {
            ImageSource result = "DefaultMedicalCentre.png";
            if (!string.IsNullOrEmpty(photoData))
            {
                result = ImageSource.FromStream(() =>
                {
                    return new System.IO.MemoryStream(Convert.FromBase64String(photoData));
                });
            }
            return result;
        }

        /// <summary>
        /// Ignores any parameter that is not an ActivePlaces. A positive locationID opens a modal
        /// page: MedicalCenterDetails when the page was opened from "Home", otherwise
        /// SelectionOfDefaultPractice in "Default" mode. IDs of 0 or below are passed to the view
        /// model's CallPlacesId.
        /// </summary>
        async void SearchMedical_searchResultSelectedCommand(object objCommandParameter)
        {
            try
            {
                ActivePlaces actObj = objCommandParameter as ActivePlaces;
                if (actObj is null)
                {
                    return;
                }

                if (actObj.locationID > 0)
                {
                    if (callingFrom.Equals("Home"))
                    {
                        await Application.Current.MainPage.Navigation.PushModalAsync(new Home.MedicalCenterDetails(actObj.locationID, false));
                    }
                    else
                    {
                        await Application.Current.MainPage.Navigation.PushModalAsync(new SelectionOfDefaultPractice(actObj.locationID, "Default"));
                    }

                }
                else
                {
                    await defaultPracticeViewModel.CallPlacesId(actObj);
                }

            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error SearchingForPractice - SearchMedical_searchResultSelectedCommand " + ex.Message.ToString());
            }

        }

        /// <summary>
        /// Tapping the box frame gives it the active colour, shows the cancel icon and moves the
        /// keyboard focus into the entry.
        /// </summary>
        void SearchBox_Tapped(object sender, EventArgs e)
        {
            defaultPracticeViewModel.SearchBoxColor = Color.FromHex("#5705DB");
            imgCancle.IsVisible = true;
            entrySearch.Focus();


        }

        /// <summary>
        /// Gives the box the same active look when the entry gains focus directly.
        /// </summary>
        void entrySearch_Focused(object sender, FocusEventArgs e)
        {
            defaultPracticeViewModel.SearchBoxColor = Color.FromHex("#5705DB");
            imgCancle.IsVisible = true;
            entrySearch.Focus();

        }

        /// <summary>
        /// Puts the focus in the search entry each time the page appears, so the user can type at
        /// once.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            entrySearch.Focus();
        }
        #endregion

    }
}
