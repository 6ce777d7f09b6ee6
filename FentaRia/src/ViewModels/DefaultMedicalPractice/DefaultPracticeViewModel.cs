/*
 * Backs the screens for finding, viewing and setting a default medical centre, and is built in
 * different ways for each screen. A location search turns typed text into suggestions: four-digit
 * postcodes go to a postcode service, other text goes to a place-autocomplete query, and centre
 * names are matched against a locally cached list. Choosing a place resolves its coordinates, and
 * GetSuggestions then loads nearby centres into ListOfLocations1 and the paged ListOfLocations.
 * Detail screens hold one centre in SelectedItem, which the commands use for favouriting, calling,
 * sharing, opening the map and setting the user's default centre. _CallFrom, set by each
 * constructor, decides labels and which page a selection opens next.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using FentaRia.APIServices;
using FentaRia.Helpers;
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.Persistence;
using FentaRia.Services;
using FentaRia.SQLiteDB;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.DoctorDetails;
using FentaRia.ViewModels.Home;
using FentaRia.Views.DefaultMedicalPractice;
using FentaRia.Views.Default_Medical_Practice;
using FentaRia.Views.Home;
using FentaRia.Views.Login;
using FentaRia.Views.PopupPages;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Extended;
using Xamarin.Forms.Xaml;

namespace FentaRia.ViewModels.DefaultMedicalPractice
{
    /// <summary>
    /// View model whose state depends on the constructor used. Detail screens read SelectedItem.
    /// List screens read ListOfLocations or ListOfLocations1. Search screens read LstNearPlaces and
    /// LstMedicalCentres. Each bound property raises a change notification, either through
    /// SetProperty or through OnPropertyChanged with its own name.
    /// </summary>
    public class DefaultPracticeViewModel : BaseViewModel
    {
        #region Private Properties
        /// <summary>
        /// Starts as true, so a screen reports "no data" until a load has found at least one
        /// location.
        /// </summary>
        private bool _LocationDataNotFound { get; set; } = true;
        /// <summary>
        /// Starts from the shared ShimmerDataList, so placeholder rows have content to show while
        /// LocationShimmerListVisible is true.
        /// </summary>
        private ObservableCollection<ShimmerModel> _LocationShimmerDataList { get; set; } =
            ShimmerDataList;
        #endregion

        #region Public Properties

        
        public string AreamName;
        public string SubArea;
        public string SubArea1;
        /// <summary>
        /// Caller tag compared against literal strings: "Menu", "Home", "Change Default Centre" and
        /// "Chnage". It chooses the button label in the detail constructors and the next page in
        /// GetLatLongSearchDefaultPractice and lstMedicalCenter_ItemSelected.
        /// </summary>
        private string _CallFrom;
        /// <summary>
        /// When false, GetSuggestions sets every loaded distance to 0 after filtering. The
        /// constructors also fall back to the default coordinates instead of the ones passed in.
        /// </summary>
        private bool showDistance;
        /// <summary>
        /// SubArea of the place last passed to CallPlacesId. It is handed on as the place text of
        /// the MedicalCenterSearch page that opens next.
        /// </summary>
        private string subAreaName;
        private LocationData _SelectedItem;
        /// <summary>
        /// Set only by the (int, string) constructor. BindData reads it later to fetch the centre.
        /// </summary>
        private int locationID;
        /// <summary>
        /// Re-entry guard for Search_Tapped. It stays true while the search page is being pushed,
        /// so a second tap in that window does nothing.
        /// </summary>
        private bool isSearchScreenOpened;
        public LocationData SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                SetProperty(ref _SelectedItem, value);
            }
        }

        public bool LocationDataNotFound
        {
            get
            {
                return _LocationDataNotFound;
            }
            set
            {
                _LocationDataNotFound = value;
                OnPropertyChanged("LocationDataNotFound");
            }
        }

        public string Latitude;
        public string Longitude;
        public string radius;
        public string types;
        public string fields;

        private List<SearchAllLocation> _listAllLocations;
        public List<SearchAllLocation> listAllLocations
        {
            get
            {
                // The list is loaded lazily from the local SearchAllLocations store. An empty
                // result is not kept as a cache, so each get repeats the lookup until something is
                // stored; GetAllLocationFromNames relies on this.
                if (_listAllLocations == null || _listAllLocations.Count == 0)
                {
                    SearchAllLocations result = new SearchAllLocations();
                    _listAllLocations = result.GetAllLocations();
                }

                return _listAllLocations;
            }
            set { _listAllLocations = value; }
        }

        public ObservableCollection<ShimmerModel> LocationShimmerDataList
        {
            get
            {
                return _LocationShimmerDataList;
            }
            set
            {
                _LocationShimmerDataList = value;
                OnPropertyChanged("LocationShimmerDataList");
            }
        }

        public bool LocationShimmerListVisible
        {
            get
            {
                return _LocationShimmerListVisible;
            }
            set
            {
                _LocationShimmerListVisible = value;
                OnPropertyChanged("LocationShimmerListVisible");
            }
        }


        /// <summary>
        /// Holds "&amp;pagetoken=&lt;token&gt;" when a next-page token is given and null otherwise.
        /// MedicalCenterSearch appends it to the query; concatenating null adds nothing.
        /// </summary>
        public string pagetoken = ""; //nextPageTokens here

        /// <summary>
        /// One-based page index sent to LocationService.GetLocations. OnLoadMore recomputes it from
        /// the number of items already loaded.
        /// </summary>
        public int PageNumber = 1;
        public int PageSize = 10;

        /// <summary>
        /// Kept as fields, not created per call, so that NearByPlaceSearch can cancel any request
        /// still pending from the previous keyword before it sends a new one.
        /// </summary>
        RestClient<List<PostalCodeSearchModel>> postCodeRestClient = new RestClient<List<PostalCodeSearchModel>>();
        /// <summary>
        /// Client for the place-autocomplete query in NearByPlaceSearch. It is cancelled together
        /// with postCodeRestClient at the start of each search.
        /// </summary>
        RestClient<RootObject> addressRestClient = new RestClient<RootObject>();

        /// <summary>
        /// Set only by the constructor that also takes PlaceText; it stays null for every other
        /// constructor.
        /// </summary>
        IFirebaseAnalytics eventTracker;
        #endregion

        #region Private Member  
        private bool _LocationShimmerListVisible { get; set; }
        private bool _isBusy { get; set; }
        #endregion

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        private bool _IsFocused;
        public bool IsFocused
        {
            get { return _IsFocused; }
            set
            {
                SetProperty(ref _IsFocused, value);
            }
        }

        private string _ImageSource;
        public string ImageSource
        {
            get { return _ImageSource; }
            set
            {
                SetProperty(ref _ImageSource, value);
            }
        }
        private double _clatitude;
        public double clatitude
        {
            get { return _clatitude; }
            set { SetProperty(ref _clatitude, value); }
        }

        private double _clongitude;
        public double clongitude
        {
            get { return _clongitude; }
            set { SetProperty(ref _clongitude, value); }
        }

        private string _placeText;
        public string PlaceText
        {
            get { return _placeText; }
            set
            {
                SetProperty(ref _placeText, value);
            }
        }

        private Color _SearchBoxColor;
        public Color SearchBoxColor
        {
            get { return _SearchBoxColor; }
            set { SetProperty(ref _SearchBoxColor, value); }
        }

        private bool _IsUserLocation;
        public bool IsUserLocation
        {
            get { return _IsUserLocation; }
            set { SetProperty(ref _IsUserLocation, value); }
        }

        private bool _IsLableVisible;
        public bool IsLableVisible
        {
            get { return _IsLableVisible; }
            set { SetProperty(ref _IsLableVisible, value); }
        }

        private string _DefaultPacticeLabel;
        public string DefaultPacticeLabel
        {
            get
            {
                return _DefaultPacticeLabel;
            }
            set
            {
                SetProperty(ref _DefaultPacticeLabel, value);
            }
        }

        private string _DefaultPacticeName;
        public string DefaultPacticeName
        {
            get
            {
                return _DefaultPacticeName;
            }
            set
            {
                SetProperty(ref _DefaultPacticeName, value);
            }
        }

        private string _DefaultPacticeAddress;
        public string DefaultPacticeAddress
        {
            get
            {
                return _DefaultPacticeAddress;
            }
            set
            {
                SetProperty(ref _DefaultPacticeAddress, value);
            }
        }

        private string _DefaultPacticePhone;
        public string DefaultPacticePhone
        {
            get
            {
                return _DefaultPacticePhone;
            }
            set
            {
                SetProperty(ref _DefaultPacticePhone, value);
            }
        }

        private string _DefaultPacticeOpenDay;
        public string DefaultPacticeOpenDay
        {
            get
            {
                return _DefaultPacticeOpenDay;
            }
            set
            {
                SetProperty(ref _DefaultPacticeOpenDay, value);
            }
        }

        private string _DefaultPacticeWeekndTime;
        public string DefaultPacticeWeekndTime
        {
            get
            {
                return _DefaultPacticeWeekndTime;
            }
            set
            {
                SetProperty(ref _DefaultPacticeWeekndTime, value);
            }
        }

        private string _DefaultPacticeSunday;
        public string DefaultPacticeSunday
        {
            get
            {
                return _DefaultPacticeSunday;
            }
            set
            {
                SetProperty(ref _DefaultPacticeSunday, value);
            }
        }

        private string _MondayTiming;
        public string MondayTiming
        {
            get { return _MondayTiming; }
            set
            {
                SetProperty(ref _MondayTiming, value);
            }
        }

        private string _TuesdayTiming;
        public string TuesdayTiming
        {
            get { return _TuesdayTiming; }
            set
            {
                SetProperty(ref _TuesdayTiming, value);
            }
        }

        private string _WednesdayTimimg;
        public string WednesdayTimimg
        {
            get { return _WednesdayTimimg; }
            set
            {
                SetProperty(ref _WednesdayTimimg, value);
            }
        }

        private string _ThursdayTiming;
        public string ThursdayTiming
        {
            get { return _ThursdayTiming; }
            set
            {
                SetProperty(ref _ThursdayTiming, value);
            }
        }

        private string _FridayTiming;
        public string FridayTiming
        {
            get { return _FridayTiming; }
            set
            {
                SetProperty(ref _FridayTiming, value);
            }
        }

        private string _SaturdayTiming;
        public string SaturdayTiming
        {
            get
            {
                return _SaturdayTiming;
            }
            set
            {
                SetProperty(ref _SaturdayTiming, value);
            }
        }

        private string _SundayTiming;
        public string SundayTiming
        {
            get
            {
                return _SundayTiming;
            }
            set
            {
                SetProperty(ref _SundayTiming, value);
            }
        }

        private InfiniteScrollCollection<LocationData> listOfLocations;
        private List<MedicalCenterDetil> _allDataList = new List<MedicalCenterDetil>();
        public List<MedicalCenterDetil> allDataList
        {
            get
            {
                return _allDataList;
            }
            set
            {
                _allDataList = value;

                OnPropertyChanged("allDataList");
            }
        }

        public InfiniteScrollCollection<LocationData> ListOfLocations
        {
            get
            {
                return listOfLocations;
            }
        }

        private List<OpeningHour> _OpeningHours;
        public List<OpeningHour> OpeningHours
        {
            get
            {
                return _OpeningHours;
            }
            set
            {
                _OpeningHours = value;
                OnPropertyChanged("OpeningHours");
            }
        }

        private List<LocationData> listOfLocations1;
        public List<LocationData> ListOfLocations1
        {
            get
            { return listOfLocations1; }
            set
            {
                listOfLocations1 = value;
                OnPropertyChanged("ListOfLocations1");
            }
        }

        public ObservableCollection<MedicalCenterDetil> _lstDefaultPractice;
        public ObservableCollection<MedicalCenterDetil> LstDefaultPractice
        {
            get { return _lstDefaultPractice; }
            set
            {
                _lstDefaultPractice = value;
                OnPropertyChanged("LstDefaultPractice");
            }
        }

        private bool _IsImageStackVisible;
        public bool IsImageStackVisible
        {
            get { return _IsImageStackVisible; }
            set
            {
                _IsImageStackVisible = value;
                OnPropertyChanged("IsImageStackVisible");
            }
        }

        public ObservableCollection<ActivePlaces> _NearbyPlaces { get; set; }
        private bool _isimgCancleVisible = true;
        public ObservableCollection<ActivePlaces> _lstNearPlaces;
        private bool _isimagestackVisible;
        public ObservableCollection<ActivePlaces> _lstMedicalCentres;
        private bool _isImgCancleVisible;
        private bool _isbtnSkipVisible = true;
        private bool _isbtnSkipVisible1;
        private bool _isimgBackVisible;
        private bool _isSignInViewVisible = true;
        private int _gridSearchPracticeRowSpan;
        private string _photoData;

        public bool IsimgCancleVisible
        {
            get { return _isimgCancleVisible; }
            set
            {
                _isimgCancleVisible = value;
                OnPropertyChanged("IsimgCancleVisible");
            }
        }

        public bool IsimagestackVisible
        {
            get { return _isimagestackVisible; }
            set
            {
                _isimagestackVisible = value;
                OnPropertyChanged("IsimagestackVisible");
            }
        }

        public ObservableCollection<ActivePlaces> LstNearPlaces
        {
            get { return _lstNearPlaces; }
            set
            {
                _lstNearPlaces = value;
                OnPropertyChanged("LstNearPlaces");
            }
        }

        public ObservableCollection<ActivePlaces> LstMedicalCentres
        {
            get { return _lstMedicalCentres; }
            set
            {
                _lstMedicalCentres = value;
                OnPropertyChanged("LstMedicalCentres");
            }
        }

        public bool IsImgCancleVisible
        {
            get { return _isImgCancleVisible; }
            set
            {
                _isImgCancleVisible = value;
                OnPropertyChanged("IsImgCancleVisible");
            }
        }

        public bool IsbtnSkipVisible
        {
            get { return _isbtnSkipVisible; }
            set
            {
                _isbtnSkipVisible = value;
                OnPropertyChanged("IsbtnSkipVisible");
            }
        }


        public bool IsbtnSkipVisible1
        {
            get { return _isbtnSkipVisible1; }
            set
            {
                _isbtnSkipVisible1 = value;
                OnPropertyChanged("IsbtnSkipVisible1");
            }
        }

        

        public bool IsimgBackVisible
        {
            get { return _isimgBackVisible; }
            set
            {
                _isimgBackVisible = value;
                OnPropertyChanged("IsimgBackVisible");
            }
        }

        public bool IsSignInViewVisible
        {
            get { return _isSignInViewVisible; }
            set
            {
                _isSignInViewVisible = value;
                OnPropertyChanged("IsSignInViewVisible");
            }
        }

        public int GridSearchPracticeRowSpan
        {
            get { return _gridSearchPracticeRowSpan; }
            set
            {
                _gridSearchPracticeRowSpan = value;
                OnPropertyChanged("GridSearchPracticeRowSpan");
            }
        }

        /// <summary>
        /// The setter also raises "Image", so anything bound to that name re-reads after the base64
        /// photo changes.
        /// </summary>
        public string photoData
        {
            get { return _photoData; }
            set
            {
                _photoData = value;
                OnPropertyChanged("photoData");
                OnPropertyChanged("Image");
            }
        }

        /// <summary>
        /// photo data is stored in API Response as string
        /// Its converted to byte and displayed as ImageSource
        /// </summary>
        Xamarin.Forms.ImageSource image = (Xamarin.Forms.ImageSource)"DefaultMedicalCentre.png";
        /// <summary>
        /// Decodes photoData from base64 into a fresh stream on every get. When photoData is null
        /// or empty, the last image is returned, which starts as the bundled
        /// DefaultMedicalCentre.png. Text that is not valid base64 makes Convert.FromBase64String
        /// throw from inside this getter.
        /// </summary>
        public Xamarin.Forms.ImageSource MedicalCenterImageSource
        {
            get
            {
                if (!string.IsNullOrEmpty(photoData))
                {
                    image = Xamarin.Forms.ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(photoData)));
                }
                return image;
            }
        }

        #region Constructor  
        /// <summary>
        /// Parameterless form. It creates no ListOfLocations collection and starts no loading.
        /// </summary>
        public DefaultPracticeViewModel()
        {
            clatitude = Logger.DefaultLatitude;
            clatitude = Logger.DefaultLongitude;
        }

        /// <summary>
        /// Creates an empty infinite-scroll collection but gives it no load callbacks, so nothing
        /// loads until a caller fills it.
        /// </summary>
        public DefaultPracticeViewModel(string CallFrom)
        {
            clatitude = Logger.DefaultLatitude;
            clatitude = Logger.DefaultLongitude;
            _CallFrom = CallFrom;
            listOfLocations = new InfiniteScrollCollection<LocationData>();
        }

        /// <summary>
        /// List constructor with paging. The coordinates are lat/lng when _showDistance is true and
        /// the default coordinates otherwise. GetSuggestionsAsync is started without being awaited,
        /// so the first page arrives after the constructor has returned.
        /// </summary>
        public DefaultPracticeViewModel(bool _showDistance, double lat, double lng, string CallFrom)
        {
            try
            {
                clatitude = Logger.DefaultLatitude;
                clatitude = Logger.DefaultLongitude;
                _CallFrom = CallFrom;
                this.showDistance = _showDistance;

                clatitude = showDistance ? lat : Logger.DefaultLatitude;
                clongitude = showDistance ? lng : Logger.DefaultLongitude;

                listOfLocations = new InfiniteScrollCollection<LocationData>
                {
                    OnLoadMore = async () =>
                    {
                        try
                        {
                            IsBusy = true;

                            // Works out the next page from the count already shown. For example,
                            // 20 items at PageSize 10 gives 20 / 10 = 2, then 3, so page 3 is
                            // requested. With 25 items, integer division also gives 2 and then 3,
                            // and items that are already present are removed below.
                            PageNumber = ListOfLocations.Count / PageSize;
                            PageNumber++;

                            var result = await LocationService.Instance.GetLocations(clatitude, clongitude, PageNumber, PageSize);

                            if (result != null && result.Count > 0)
                            {
                                // Keeps only results that are not already in the list, using
                                // LocationData's equality. If all of them are present, null is
                                // returned, which ends this load without adding rows.
                                List<LocationData> newLocations = result.Except(ListOfLocations).ToList();
                                if (newLocations != null && newLocations.Count > 0)
                                {
                                    result.Clear();
                                    result.AddRange(newLocations);
                                }
                                else
                                {
                                    IsBusy = false;
                                    return null;
                                }

                            }

                            IsBusy = false;

                            return result;
                        }
                        catch (Exception es)
                        {
                            IsBusy = false;
                            Logger.TraceLog(es.Message);
                            return null;
                        }

                    },
                    OnCanLoadMore = () =>
                    {
                        // Infinite scrolling stops asking for more once 100 locations are loaded,
                        // whatever the server still has.
                        return ListOfLocations.Count < 100;
                    }
                };

                // The collection was only just created here, so this branch sets
                // LocationDataNotFound to true. GetSuggestions updates it once data arrives.
                if (ListOfLocations.Count > 0)
                {
                    LocationDataNotFound = false;
                }
                else
                {
                    LocationDataNotFound = true;
                }

                GetSuggestionsAsync();
            }
            catch (Exception ex)
            {
                Logger.TraceLog(ex.Message);
            }

        }

        /// <summary>
        /// Stores only the ID and the button label. No data is loaded here, so a caller must await
        /// BindData afterwards to fill SelectedItem and the display fields.
        /// </summary>
        public DefaultPracticeViewModel(int locationID, string _callFrom)
        {

            this.locationID = locationID;
            _CallFrom = _callFrom;
            if (_CallFrom == "Menu")
            {
                DefaultPacticeLabel = "Change Default Centre";
            }
            else
            {
                DefaultPacticeLabel = "Set as Default Centre";
            }
           
        }

        /// <summary>
        /// Fetches the centre by locationID, then copies its opening hours, name, phone, photo and
        /// formatted address into the bound properties. If the fetch leaves SelectedItem null (no
        /// internet, a missing centre or an error), nothing else is set.
        /// </summary>
        public async Task BindData()
        { 
            await GetLocationData(locationID);

            if (SelectedItem == null)
            {
                return;
            }

            if (SelectedItem.openingHours != null)
            {
                LoadOpeningHoursData();
            }
            if (_CallFrom == "Menu")
            {
                DefaultPacticeLabel = "Change Default Centre";
            }
            else
            {
                DefaultPacticeLabel = "Set as Default Centre";
            }

            // Joins the address parts with fixed separators. For example, "1 Main St", "Bondi",
            // "NSW" and "2026" become "1 Main St Bondi, NSW 2026".
            DefaultPacticeAddress = SelectedItem.address + " " + SelectedItem.suburb + ", " + SelectedItem.state + " " + SelectedItem.postcode;
            DefaultPacticeName = SelectedItem.name;
            DefaultPacticePhone = SelectedItem.phone;
            photoData = SelectedItem.photoData;
        }

        /// <summary>
        /// Shows a loading popup around the lookup and removes it on both the found and the
        /// not-found branch. Without internet it only shows the no-connection popup and leaves
        /// SelectedItem unchanged. On an exception it pops the top popup if one is open.
        /// </summary>
        public async Task GetLocationData(int locationID)
        {
            try
            {
                if (Settings.Instance.IsInternetAvailable())
                {
                    // Pushing the popup is the first step, so each outcome below must pop it
                    // before showing another popup or returning.
                    await PopupNavigation.Instance.PushAsync(new LoadingPopup(), true);

                    var result = await LocationService.Instance.GetLocationById(locationID);

                    if (result != null)
                    {
                        await PopupNavigation.Instance.PopAsync(true);

                        SelectedItem = result;
                    }
                    else
                    {
                        await PopupNavigation.Instance.PopAsync(true);
                        await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup("Medical Centre no longer exists", "OK"));
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                }
            }
            catch (Exception ex)
            {
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await PopupNavigation.Instance.PopAsync(true);
                }
                Logger.TraceLog("AppointmentViewModel GetLocationData" + ex.Message);
            }
        }

        /// <summary>
        /// Detail constructor for a centre already in hand. locationData is dereferenced straight
        /// away, so it must not be null. The fields are filled the same way BindData fills them.
        /// </summary>
        public DefaultPracticeViewModel(LocationData locationData, string _callFrom)
        {
            clatitude = Logger.DefaultLatitude;
            clatitude = Logger.DefaultLongitude;
            _CallFrom = _callFrom;

            SelectedItem = locationData;

            if (SelectedItem.openingHours != null)
            {
                LoadOpeningHoursData();
            }

            if(_CallFrom== "Menu")
            {
                DefaultPacticeLabel = "Change Default Centre";
            }
            else
            {
                DefaultPacticeLabel = "Set as Default Centre";
            }

            DefaultPacticeAddress = locationData.address + " " + locationData.suburb + ", " + locationData.state + " " + locationData.postcode;
            DefaultPacticeName = locationData.name;
            DefaultPacticePhone = locationData.phone;
            photoData = locationData.photoData;
        }

        /// <summary>
        /// Copies the selected centre's opening-hours list into OpeningHours. Callers only use this
        /// after checking that SelectedItem.openingHours is not null.
        /// </summary>
        private void LoadOpeningHoursData()
        {
            try
            {
                OpeningHours = SelectedItem.openingHours;
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Search-screen constructor. It sets the tracker, keeps the typed place text and the
        /// highlighted search-box colour, and picks coordinates the same way as the paging
        /// constructor. Suggestions then load in the background without being awaited.
        /// </summary>
        public DefaultPracticeViewModel(bool showDistance, double lat, double lng, string PlaceText, string CallFrom)
        {
            eventTracker = DependencyService.Get<IFirebaseAnalytics>();
            clatitude = Logger.DefaultLatitude;
            clatitude = Logger.DefaultLongitude;
            _CallFrom = CallFrom;
            this.showDistance = showDistance;
            listOfLocations = new InfiniteScrollCollection<LocationData>();
            this.PlaceText = PlaceText;
            SearchBoxColor = Color.FromHex("#5705DB");

            clatitude = showDistance ? lat : Logger.DefaultLatitude;
            clongitude = showDistance ? lng : Logger.DefaultLongitude;

            GetSuggestionsAsyncMedicalCenterSearch();

        }

        #endregion  

        #region Commands  
        /// <summary>
        /// Toggles the favourite state of SelectedItem. The command parameter is used only to
        /// update its bookmark icon. The current state comes from
        /// RegularPracticesCarouselViewModel.IsInRegularList. Guests are sent to GuestUserPopup
        /// instead, and nothing happens beyond the no-connection popup when offline.
        /// </summary>
        public ICommand imgMedicalCentreFav_Tapped
        {
            get
            {
                return new Command(async (object medicalCenter) => {
                    try
                    {
                        var medicalCenterData = medicalCenter as MedicalCenterDetil;

                        if (!Settings.Instance.IsInternetAvailable())
                        {
                            await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                        }

                        else if (!UserService.Instance.IsUserLoggedIn())
                        {
                            await Application.Current.MainPage.Navigation.PushAsync(new GuestUserPopup(SelectedItem.name, 0, 0));
                        }
                        else
                        {
                            if (!RegularPracticesCarouselViewModel.IsInRegularList(SelectedItem.locationID))
                            {
                                await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());

                                bool isUpdated = await LocationService.Instance.MarkLocationAsFavourite(SelectedItem.locationID);
                                // When a call fails because the API token was rejected, the user
                                // is re-validated once. If that fails, the command returns through
                                // ValidateUser without removing the loading popup. Otherwise the
                                // same request is sent one more time.
                                if (!isUpdated && Settings.isAPITokenUnAuthorised)
                                {
                                    bool isAuthorisedUser = await Settings.Instance.ValidateUserWhenUnAuthorised();
                                    if (!isAuthorisedUser)
                                    {
                                        await Settings.Instance.ValidateUser();
                                        return;
                                    }
                                    isUpdated = await LocationService.Instance.MarkLocationAsFavourite(SelectedItem.locationID);
                                }

                                if (isUpdated)
                                {
                                    // After a successful mark, the icon changes and the centre is
                                    // saved to the local LocationData table, so local favourite
                                    // lookups match the server.
                                    medicalCenterData.imgMedicalCentreBookmarkImageSource = "bookmark_orange.png";

                                    LocalDBManager<LocationData>.Instance.SaveData(SelectedItem);

                                    await Application.Current.MainPage.Navigation.PopPopupAsync();
                                }
                                else
                                {
                                    await Application.Current.MainPage.Navigation.PopPopupAsync();
                                    // Any failure after the retry replaces the loading popup with
                                    // a generic error popup and returns before the refresh
                                    // notification.
                                    await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));
                                    return;
                                }

                            }
                            else
                            {
                                await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());
                                bool isUpdated = await LocationService.Instance.MarkLocationAsUnFavourite(SelectedItem.locationID);

                                if (!isUpdated && Settings.isAPITokenUnAuthorised)
                                {
                                    bool isAuthorisedUser = await Settings.Instance.ValidateUserWhenUnAuthorised();
                                    if (!isAuthorisedUser)
                                    {
                                        await Settings.Instance.ValidateUser();
                                        return;
                                    }
                                    isUpdated = await LocationService.Instance.MarkLocationAsUnFavourite(SelectedItem.locationID);
                                }


                                if (isUpdated)
                                {
                                    // Removing the favourite mirrors the add path. The icon
                                    // reverts and the local row with this locationID is deleted.
                                    medicalCenterData.imgMedicalCentreBookmarkImageSource = "BookmarkUnselectedOrange.png";

                                    LocalDBManager<LocationData>.Instance.DeleteData(SelectedItem.locationID);

                                    await Application.Current.MainPage.Navigation.PopPopupAsync();
                                }
                                else
                                {
                                    await Application.Current.MainPage.Navigation.PopPopupAsync();
                                    await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(string.Empty));
                                    return;
                                }

                            }
                            // Sent only after either branch succeeds, so regular-practice lists
                            // reload with the new favourite state.
                            Utilities.Notify(EventType.RefreshRegularPractices);
                        }

                    }
                    catch (Exception ex)
                    {
                            Logger.TraceLog("Error MedicalCenterDetails - BtnMedicalCentreBookmark_Clicked " + ex.Message.ToString());
                    }

                });
            }
        }

        /// <summary>
        /// Marks the session as skipped by storing "Skip" in place of a mobile number, which is the
        /// value HideSignInView checks, then goes to the home page.
        /// </summary>
        public ICommand SkipButton_Clicked
        {
            get
            {
                return new Command(async s =>
                {
                   

                    try
                    {
                        SettingsImplementation.LoggedInUserMobileNumber = "Skip";
                        App.NavigateToHomePage();
                    }
                    catch
                    (Exception ex)
                    {
                        Logger.TraceLog(ex.Message);
                    }


                });
            }
        }

        public ICommand BackButton_Clicked
        {
            get
            {
                return new Command(async s =>
                {
                    await Application.Current.MainPage.Navigation.PopModalAsync();

                });
            }
        }

        /// <summary>
        /// Same as BackButton_Clicked, except that errors from popping the modal, such as an empty
        /// modal stack, are swallowed.
        /// </summary>
        public ICommand Back_Tapped
        {
            get
            {
                return new Command(async s =>
                {
                    try
                    {
                        await Application.Current.MainPage.Navigation.PopModalAsync();

                    }
                    catch
                    (Exception ex)
                    {
                    }

                });
            }
        }

        /// <summary>
        /// Opens the default-centre selection page for a tapped LocationData. The local
        /// SelectedItem shadows the property, so the view model's own selection is not changed. The
        /// page is not pushed if it is already on top of the modal stack.
        /// </summary>
        public ICommand LstDefaultPractice_ItemTapped
        {
            get
            {
                return new Command(async (obj) => {
                    try
                    {
                        if (!(obj is LocationData SelectedItem)) return;


                        if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(SelectionOfDefaultPractice))
                        {
                            SelectionOfDefaultPractice selectionDefaultPractice = new SelectionOfDefaultPractice(SelectedItem, "Default");
                            await Application.Current.MainPage.Navigation.PushModalAsync(selectionDefaultPractice);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Error Medical-LstDefaultPractice_ItemTapped " + ex.Message.ToString());
                    }
                });
            }
        }

        /// <summary>
        /// Starts login only when no modal page is open. If UserLogin reports the flow was
        /// interrupted, the account-status page is pushed on the main thread.
        /// </summary>
        public ICommand SignIn_Tapped
        {
            get
            {
                return new Command(async (obj) => {

                    if (Application.Current.MainPage.Navigation.ModalStack.Count == 0)
                    {
                        try
                        {
                            bool IfUserIntrrupted = await Settings.Instance.UserLogin();
                            if (IfUserIntrrupted)
                            {
                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    await Application.Current.MainPage.Navigation.PushModalAsync(new AccountStatusPage(true, "", 0, 0));
                                });
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.TraceLog("SignIn Click " + ex.Message);
                        }

                    }

                });

            }
        }

        /// <summary>
        /// The flag is set before the await and cleared after it, so taps arriving while the push
        /// is in progress return at once. The type check also stops a second SearchingForPractice
        /// page from stacking on an open one.
        /// </summary>
        public ICommand Search_Tapped
        {
            get
            {
                return new Command(async (obj) =>
                {
                    if(isSearchScreenOpened)
                        return; 
                    isSearchScreenOpened = true;
                    if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(SearchingForPractice))
                    {
                        SearchingForPractice searchingForPractice = new SearchingForPractice("Default");
                        await Application.Current.MainPage.Navigation.PushModalAsync(searchingForPractice);
                    }
                    isSearchScreenOpened = false;
                });

            }
        }

        /// <summary>
        /// Clears the search only when there is text. It resets the colour and cancel icon, shows
        /// the image stack and replaces both result lists with empty ones.
        /// </summary>
        public ICommand ImgCancle_Tapped
        {
            get
            {
                return new Command(async (obj) => {
                    if (!string.IsNullOrEmpty(PlaceText))
                    {
                        SearchBoxColor = Color.FromHex("#B2B2B2");
                        IsimgCancleVisible = false;
                        PlaceText = "";
                        IsimagestackVisible = true;
                        LstNearPlaces = new ObservableCollection<ActivePlaces>();
                        LstMedicalCentres = new ObservableCollection<ActivePlaces>();
                    }
                });
            }
        }

        //FOR MEDICAL CENTER PLACE SEARCH TAP AND F MY 2ND SCREEN SEARCH OPTION
        public ICommand LstSearchplaces_ItemTappedAsync
        {
            get
            {
                // A suggestion with a positive locationID came from GetAllLocationFromNames and
                // opens that centre's details directly. Place and postcode suggestions carry no
                // ID, so CallPlacesId resolves their coordinates first.
                return new Command(async (obj) => {
                    try
                    {
                        var list = obj as ActivePlaces;
                        if (list == null)
                            return;
                        if (list.locationID > 0)
                        {
                            await Application.Current.MainPage.Navigation.PushModalAsync(new MedicalCenterDetails(list.locationID, false));
                        }
                        else
                        {
                            await CallPlacesId(list);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Error TourneyLobby-list_ItemTappedAsync " + ex.Message.ToString());
                    }
                });
            }
        }

        public ICommand BackButtonCommand
        {
            get
            {
                return new Command(async (obj) => {
                    await Application.Current.MainPage.Navigation.PopModalAsync();
                });
            }
        }

        public ICommand Phone_Tapped
        {
            get
            {
                return new Command(async (obj) => {
                    try
                    {
                        // Shows the centre's name and phone in an action sheet and passes the
                        // whole centre along. SelectedItem must be set or the call throws inside
                        // this try block.
                        await PopupNavigation.Instance.PushAsync(new CustomDisplayActionSheetPopup(SelectedItem.name, string.Empty, SelectedItem.phone, SelectedItem));
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("DefaultPractice-Phone_Tapped_1" + ex.Message);
                    }
                });
            }

        }
        public ICommand Share_Tapped
        {
            get
            {
                return new Command(async (obj) => {
                    try
                    {
                        // Builds the share text from the centre name and the app link, then
                        // appends "?<locationID>/1". For example, locationID 42 gives
                        // "...<link>?42/1".
                        string sharingMessage = string.Format("See your GP, easily! Download and book your appointment at {0} with the FentaRia App.\n{1}", SelectedItem.name, SettingsImplementation.AppDynamicLink);

                        ShareTextRequest message = new ShareTextRequest();
                        message.Title = "Medical Centre Details";
                        message.Text = sharingMessage + "?" + SelectedItem.locationID.ToString() + "/1";

                        await Share.RequestAsync(message);
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Share_Tapped_1" + ex.Message);
                    }
                });
            }
        }

        public ICommand Map_Tapped
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        {
                            // Forces the latitude to be negative before opening the map: 33.87
                            // becomes -33.87, and -33.87 stays as it is. The longitude is passed
                            // unchanged.
                            var latitude = SelectedItem.latitude < 0 ? SelectedItem.latitude : -1 * SelectedItem.latitude;
                            var location = new Xamarin.Essentials.Location(latitude, SelectedItem.longitude);
                            var options = new MapLaunchOptions { Name = SelectedItem.name };

                            await Xamarin.Essentials.Map.OpenAsync(location, options);
                        }

                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("DefaultPractice-Phone_Tapped_1" + ex.Message);
                    }
                });
            }

        }
        /// <summary>
        /// Behaviour depends on the button label chosen at construction. "Change Default Centre"
        /// opens the practice search with that same text as its caller tag. Any other label makes
        /// SelectedItem the user's default centre.
        /// </summary>
        public ICommand SetDefault_Clicked
        {
            get
            {
                return new Command(async (obj) =>
                {

                    try
                    {
                        if ((DefaultPacticeLabel) == "Change Default Centre")
                        {

                            if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(SearchingForPractice))
                            {
                                SearchingForPractice searchingForPractice = new SearchingForPractice("Change Default Centre");
                                await Application.Current.MainPage.Navigation.PushModalAsync(searchingForPractice);
                            }



                        }
                        else
                        {
                            if (SelectedItem == null)
                            {
                                return;
                            }

                            // With no stored user, the new-or-existing-user popup takes over and
                            // no update request is sent.
                            if (UserService.Instance.GetUser() == null)
                            {
                                await PopupNavigation.Instance.PushAsync(new NewExistingUserPopUp(SelectedItem,0));
                                return;
                            }

                            await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());

                            UpdateDefaultPracticeRequestModel updateDefaultPractice =
                                new UpdateDefaultPracticeRequestModel();

                            updateDefaultPractice.LocationID = SelectedItem.locationID;

                            bool result = await UserService.Instance.UpdateUserDefaultPractice(updateDefaultPractice);

                            // On a rejected token, the user is re-validated once and the update is
                            // sent one more time. The result of that second attempt is not
                            // checked, and the flow continues to the refresh and home navigation.
                            if (!result && Settings.isAPITokenUnAuthorised)
                            {
                                bool isAuthorisedUser =
                                    await Settings.Instance.ValidateUserWhenUnAuthorised();
                                if (!isAuthorisedUser)
                                {
                                    await Settings.Instance.ValidateUser();
                                    return;
                                }

                                await UserService.Instance.UpdateUserDefaultPractice(updateDefaultPractice);
                            }

                            Utilities.Notify(EventType.RefreshRegularPractices);

                            // Home navigation happens before the loading popup is popped. The
                            // popup is removed through MainPage's navigation after MainPage has
                            // been replaced.
                            App.NavigateToHomePage();

                            await Application.Current.MainPage.Navigation.PopPopupAsync();
                        }

                    }
                    catch (Exception ex)
                    {
                        // Pops a popup only if one is open, so a failure before or after the
                        // loading popup does not pop an empty stack. It then shows a generic
                        // error.
                        if (PopupNavigation.Instance.PopupStack.Count > 0)
                        {
                            await Application.Current.MainPage.Navigation.PopPopupAsync();
                        }

                        await Application.Current.MainPage.Navigation.PushPopupAsync(new ErrorAlertPopup(""));

                        Logger.TraceLog("Error SetDefault_Clicked" + ex.Message.ToString());
                    }

                });
            }
        }

        /// <summary>
        /// Restores the highlighted search-box colour and shows the cancel icon before closing the
        /// current modal page.
        /// </summary>
        public ICommand SearchBox_Tapped
        {
            get
            {
                return new Command(async (obj) =>
                {

                    SearchBoxColor = Color.FromHex("#5705DB");
                    IsImgCancleVisible = true;

                    await Application.Current.MainPage.Navigation.PopModalAsync();
                });
            }
        }

        /// <summary>
        /// Resets the search box to an empty, highlighted state, shows the image stack and hides
        /// the result label, then closes the modal page.
        /// </summary>
        public ICommand MedicalPracticeMedicalPracticeSearch
        {
            get
            {
                return new Command(async (obj) => {
                    SearchBoxColor = Color.FromHex("#5705DB");
                    IsImgCancleVisible = false;
                    PlaceText = "";
                    IsImageStackVisible = true;
                    IsLableVisible = false;
                    await Application.Current.MainPage.Navigation.PopModalAsync();
                });
            }
        }

        public ICommand lstMedicalCenter_ItemSelected
        {
            get
            {
                return new Command(async (obj) => {
                    try
                    {


                        if (!(obj is LocationData SelectedItem)) return;
                        // "Chnage" is the tag that GetLatLongSearchDefaultPractice passes to
                        // MedicalCenterSearch on the change-default path. In that flow, picking a
                        // centre opens the default-centre selection page. Every other caller opens
                        // the centre's details.
                        if (_CallFrom == "Chnage")
                        {
                            if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(SelectionOfDefaultPractice))
                            {
                                SelectionOfDefaultPractice selectionDefaultPractice = new SelectionOfDefaultPractice(SelectedItem, "Default");
                                await Application.Current.MainPage.Navigation.PushModalAsync(selectionDefaultPractice);
                            }
                        }
                        else
                        {

                            if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(MedicalCenterDetails))
                            {
                                MedicalCenterDetails medicalCenterDetails = new MedicalCenterDetails(SelectedItem, false, null);
                                await Application.Current.MainPage.Navigation.PushModalAsync(medicalCenterDetails);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Error SearchingForPractice-lstMedicalCenter_ItemSelected " + ex.Message.ToString());
                    }

                });
            }
        }

        /// <summary>
        /// Reads SubArea and Place_id through dynamic, so any object with those members works,
        /// while the next step casts it to ActivePlaces. The place ID is trimmed before the
        /// coordinate lookup.
        /// </summary>
        public async Task CallPlacesId(Object ObjItem)
        {
           

            subAreaName = ((dynamic)ObjItem).SubArea;
            await GetLatLongSearchDefaultPractice(Logger.PlacesQuery, ((dynamic)ObjItem).Place_id.Trim(), Logger.fields, Logger.PlaceAPIkey, ObjItem);
        }

        //GET LAT LONG OF PARTICULAR PALCE ID FOR DEFAULT MEDICAL CENTER PRACTICE
        async Task GetLatLongSearchDefaultPractice(string PlacesQuery, string id, string fields, string placeAPIKey, Object ObjItem)
        {
            try
            {
                var selectedItem = ObjItem as ActivePlaces;
                // Postcode suggestions already carry lat/lng strings and skip the place-details
                // request. Place suggestions have empty lat/lng and are resolved with the places
                // query, which is formatted with the ID, fields and key in that order.
                if (string.IsNullOrEmpty(selectedItem.lat) || string.IsNullOrEmpty(selectedItem.lng))
                {
                    string queryString = string.Format(PlacesQuery, id, fields, placeAPIKey);

                    RestClient<Models.LatLongModel.RootObject> esLatLng = new RestClient<Models.LatLongModel.RootObject>();
                    var latLngresult = await esLatLng.GetAsync(queryString, null);

                    Models.LatLongModel.Location value = latLngresult.result.geometry.location;

                    clatitude = value.lat;
                    clongitude = value.lng;
                }
                else
                {
                    // These strings were written with double.ToString in NearByPlaceSearch, and
                    // both conversions use the current culture, so they read back as the same
                    // numbers.
                    clatitude = Convert.ToDouble(selectedItem.lat);
                    clongitude = Convert.ToDouble(selectedItem.lng);
                }

                // Each branch opens the next page with the resolved coordinates. It is skipped
                // when that page type is already on top of the modal stack, so repeated taps do
                // not stack duplicates.
                if (_CallFrom == "Home")
                {
                    if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(MedicalCenterSearch))
                    {
                        MedicalCenterSearch medicalCenterSearch = new MedicalCenterSearch(true, clatitude, clongitude, subAreaName, "Home");
                        await Application.Current.MainPage.Navigation.PushModalAsync(medicalCenterSearch);
                        return;
                    }
                }
                else if (_CallFrom == "Change Default Centre")
                {
                    if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(MedicalCenterSearch))
                    {

                        // The tag passed on is "Chnage", not "Change Default Centre", because
                        // lstMedicalCenter_ItemSelected compares against "Chnage".
                        MedicalCenterSearch medicalCenterSearch = new MedicalCenterSearch(true, clatitude, clongitude, subAreaName, "Chnage");
                        await Application.Current.MainPage.Navigation.PushModalAsync(medicalCenterSearch);
                        return;
                    }
                }
                else
                {
                    if (Application.Current.MainPage.Navigation.ModalStack.Count == 0 || Application.Current.MainPage.Navigation.ModalStack.Last().GetType() != typeof(DefaultPracticePage))
                    {
                        DefaultPracticePage defaultPracticePage = new DefaultPracticePage(true, clatitude, clongitude, "AppIntro", selectedItem.SubArea);
                        await Application.Current.MainPage.Navigation.PushModalAsync(defaultPracticePage);
                    }
                }


            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error SearchingForPractice-GetLatLong " + ex.Message.ToString());
            }
        }

        #endregion

        #region Inherited Methods  
        /// <summary>
        /// Loads one page of nearby centres for the current coordinates into ListOfLocations1 and
        /// merges them into ListOfLocations. It toggles the shimmer placeholders and the
        /// empty-state image. On an exception it hides the shimmer and pops the top popup.
        /// </summary>
        public async Task GetSuggestions(bool showDistance)
        {
            try
            {
                // A zero in either coordinate is treated as unset. The device location is
                // refreshed through Logger and the defaults are then used.
                if (clatitude == 0 || clongitude == 0)
                {
                    await Logger.GetLatLog();
                    clatitude = Logger.DefaultLatitude;
                    clongitude = Logger.DefaultLongitude;
                }
                LocationShimmerListVisible = true;
                ListOfLocations1 = await LocationService.Instance.GetLocations(clatitude, clongitude, PageNumber, PageSize);
                LocationShimmerListVisible = false;
                // An empty or null result leaves an empty list and shows the image stack instead
                // of the results label.
                if (ListOfLocations1 == null || ListOfLocations1.Count == 0)
                {
                    ListOfLocations1 = new List<LocationData>();
                    IsLableVisible = false;
                    IsImageStackVisible = true;
                    return;
                }

                // Keeps only centres closer than Constants.LocationDistance. The filter runs
                // before distances may be zeroed, so it always uses the real distance.
                ListOfLocations1 = new List<LocationData>(ListOfLocations1.Where(s => s.distance < Constants.LocationDistance).ToList());
                if (showDistance == false)
                {
                    foreach (var x in ListOfLocations1)
                    {
                        x.distance = 0;

                    }
                }


                // Sorts by distance. When showDistance is false every distance is 0, and because
                // OrderBy is stable the server's order is kept.
                ListOfLocations1 = new List<LocationData>(ListOfLocations1.OrderBy(x => x.distance).ToList());

                for (int i = 0; i < ListOfLocations1.Count; i++)
                {
                    LocationData isPresent = ListOfLocations.ToList().Find(x => x.locationID == ListOfLocations1[i].locationID);
                    if (isPresent == null)
                        ListOfLocations.AddRange(ListOfLocations1);
                }
                // The flag follows the merged ListOfLocations, not the page just fetched.
                if (ListOfLocations != null && ListOfLocations.Count > 0)
                {
                    LocationDataNotFound = false;
                }
                else
                {
                    LocationDataNotFound = true;
                }
                IsLableVisible = true;
                IsImageStackVisible = false;

            }
            catch (Exception ex)
            {
                LocationShimmerListVisible = false;
                Logger.TraceLog("Error DPVM-GetSuggestions " + ex.Message.ToString());
                await Application.Current.MainPage.Navigation.PopPopupAsync();


            }
        }

        /// <summary>
        /// True only for a non-empty string made entirely of digit characters. For example, "2000"
        /// gives true, while "20a0" and "" give false. Char.IsDigit also accepts non-ASCII Unicode
        /// digits.
        /// </summary>
        public static bool IsDigit(String c)
        {
            return !String.IsNullOrEmpty(c) && c.All(Char.IsDigit);
        }

        /// <summary>
        /// Turns a keyword into place suggestions. First it cancels any request still pending on
        /// either client. Keywords shorter than 3 characters return null, and so do all-digit
        /// keywords that are not exactly 4 long. For example, "200" and "20000" return null, "2000"
        /// goes to the postcode search and "Bon" goes to the autocomplete query.
        /// </summary>
        public async Task<ObservableCollection<ActivePlaces>> NearByPlaceSearch(string googleQuery, string postalcodesearch, string keyword, string type, double lat, double lng, string radius, string placeAPIKey, string nextPageToken)
        {
            if (postCodeRestClient != null)
            {
                postCodeRestClient.cancelHttpPendingRequest();
            }

            if(addressRestClient != null)
            {
                addressRestClient.cancelHttpPendingRequest();
            }
            
            if (string.IsNullOrEmpty(keyword) || keyword.Length < 3)
            {
                return null;
            }
            else if (IsDigit(keyword) && keyword.Length != 4)
                return null;

            pagetoken = nextPageToken != null ? "&pagetoken=" + nextPageToken : null;

            if (IsDigit(keyword))
            {
                string queryString = string.Format(postalcodesearch, keyword);

                try
                {
                    // Each postcode row becomes a suggestion with its state, locality and
                    // coordinates. Place_id stays empty, so GetLatLongSearchDefaultPractice uses
                    // the stored lat/lng and makes no further request.
                    var result = await postCodeRestClient.GetAsync(queryString, Logger.Postalcodesearchtoken);
                    _NearbyPlaces = new ObservableCollection<ActivePlaces>();
                    if (result != null && result.Count > 0)
                    {


                        for (int i = 0; i < result.Count; i++)
                        {

                            ActivePlaces obj = new ActivePlaces();
                            obj.Description = result[i].State;
                            obj.SubArea = result[i].Locality;
                            obj.lat = result[i].Latitude.ToString();
                            obj.lng = result[i].Longitude.ToString();

                            obj.Place_id = string.Empty;// no need to call place id
                            _NearbyPlaces.Add(obj);
                        }
                    }
                   

                    return _NearbyPlaces;
                }
                catch (Exception ex)
                {
                    Logger.TraceLog(ex.Message);

                    // On an error the method returns an empty collection and stores it as well,
                    // unlike the early returns of null.
                    return _NearbyPlaces = new ObservableCollection<ActivePlaces>();
                }
            }
            else
            {
                string queryString = string.Format(googleQuery, keyword, placeAPIKey);
                try
                {
                    var result = await addressRestClient.GetAsync(queryString,null);

                    if (result == null)
                        return null;
                    List<PredictionModel> prediction = result.AutoCompletePlaces;

                    _NearbyPlaces = new ObservableCollection<ActivePlaces>();

                    // Only predictions whose description mentions "Australia" are kept. If none
                    // remain, the method returns null.
                    prediction = prediction.FindAll(x => x.Description.Contains("Australia")).ToList();

                    if (prediction == null || prediction.Count == 0)
                        return null;

                    foreach (PredictionModel tempp in prediction)
                    {
                        // Splits the description on commas: the first part becomes SubArea and the
                        // second becomes Description. For example, "Bondi, NSW, Australia" gives
                        // "Bondi" and " NSW" with its leading space. A description with no comma
                        // makes vs[1] throw, and the catch returns an empty collection.
                        string[] vs = tempp.Description.Split(',');
                        AreamName = vs[1];
                        SubArea = vs[0];



                        ActivePlaces obj = new ActivePlaces();

                        obj.Place_id = tempp.PlaceId;
                        obj.Description = AreamName;
                        obj.SubArea = SubArea;

                        obj.photoName = "ic_location.png";


                        _NearbyPlaces.Add(obj);
                    }

                    return _NearbyPlaces;
                }
                catch (Exception ex)
                {
                    Logger.TraceLog(ex.Message);

                    return _NearbyPlaces = new ObservableCollection<ActivePlaces>();
                }
            }
        }

        /// <summary>
        /// Matches centre names against the keyword, ignoring case. The full centre list is
        /// downloaded and saved locally only when the local store is empty, with a loading popup
        /// shown during that step. Each match carries its locationID, so tapping it opens the
        /// centre's details.
        /// </summary>
        public async Task<ObservableCollection<ActivePlaces>> GetAllLocationFromNames(string keyword)
        {
            try
            {
                if (string.IsNullOrEmpty(keyword))
                    return null;
                if (listAllLocations == null || listAllLocations.Count == 0)
                {
                    await PopupNavigation.Instance.PushAsync(new LoadingPopup(), true);

                    var result = await LocationService.Instance.GetAllLocations();
                    SearchAllLocations searchAllLocationsDB = new SearchAllLocations();
                    searchAllLocationsDB.SaveAllLocations(result);

                    await PopupNavigation.Instance.PopAsync(true);
                    // Reads back from the local store rather than using the download directly, so
                    // later calls work from the same saved list.
                    listAllLocations = searchAllLocationsDB.GetAllLocations();

                    if (listAllLocations == null)
                        return null;
                }
                var nameData = listAllLocations.FindAll(x => x.name.Contains(keyword, StringComparison.CurrentCultureIgnoreCase)).ToList();
                if (nameData == null || nameData.Count == 0)
                    return null;
                var suggestions = new ObservableCollection<ActivePlaces>(nameData.Select(x => new ActivePlaces()
                {
                    locationID = x.locationID,
                    SubArea = x.name,
                    name = x.name,
                    photoName = "icon_MedicalCentre.png"
                }).ToList());

                return suggestions;
            }


           
            catch(Exception ex)
            {
                // Pops a popup only when the top one is a LoadingPopup, so a failure outside the
                // download step leaves other popups alone.
                if (PopupNavigation.Instance.PopupStack.Count > 0 && PopupNavigation.Instance.PopupStack.Last() is LoadingPopup)
                {
                    await PopupNavigation.Instance.PopAsync(true);
                }
                Logger.TraceLog("DefaultPractiveViewModel : GetAllLocationFromNames" + ex.Message);
                return null;
            }
        }

        //FOR MEDICAL CENTER PLACE SEARCH
        public async Task MedicalCenterSearch(string googleQuery, string keyword, string type, double lat, double lng, string radius, string placeAPIKey, string nextPageToken)
        {
            if (string.IsNullOrEmpty(keyword) || keyword.Length < 3)
                return;
            pagetoken = nextPageToken != null ? "&pagetoken=" + nextPageToken : null;

            string queryString = string.Format(googleQuery, keyword, lat, lng, radius, placeAPIKey) + pagetoken;
            try
            {
                RestClient<RootObject> restClient = new RestClient<RootObject>();
                var result = await restClient.GetAsync(queryString,null);
              
                List<PredictionModel> prediction = result.AutoCompletePlaces;

                if (prediction != null)
                {
                    _NearbyPlaces = new ObservableCollection<ActivePlaces>();
                    foreach (PredictionModel tempp in prediction)
                    {
                        if (tempp.Description.Contains("Australia"))
                        {
                            await GetLatLong(Logger.PlacesQuery, tempp.PlaceId, Logger.fields, Logger.PlaceAPIkey);
                        }
                    }

                    return;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog(ex.Message);
            }
        }


        /// <summary>
        /// Looks up one place ID's coordinates, stores them in clatitude/clongitude, and reloads
        /// suggestions with distances shown. Any failure, including a missing result or geometry,
        /// is only logged.
        /// </summary>
        public async Task GetLatLong(string PlacesQuery, string id, string fields, string placeAPIKey)
        {

            string queryString = string.Format(PlacesQuery, id, fields, placeAPIKey);
            try
            {
                RestClient<Models.LatLongModel.RootObject> esLatLng = new RestClient<Models.LatLongModel.RootObject>();
                var latLngresult = await esLatLng.GetAsync(queryString, null);
               
                Models.LatLongModel.Location value = latLngresult.result.geometry.location;

                clatitude = value.lat;
                clongitude = value.lng;

                await GetSuggestions(true);
            }
            catch (Exception ex)
            {
                Logger.TraceLog(ex.Message);
            }
        }

        /// <summary>
        /// Returns the distance in kilometres rounded to one decimal place. The second latitude is
        /// negated first, so a positive stored latitude is treated as southern.
        /// </summary>
        private double getDistance(double clatitude, double clongitude, double nlatitude, double nlongitude)
        {
            Xamarin.Essentials.Location c = new Xamarin.Essentials.Location(clatitude, clongitude);
            Xamarin.Essentials.Location n = new Xamarin.Essentials.Location(-nlatitude, nlongitude);

            return Math.Round(c.CalculateDistance(n, DistanceUnits.Kilometers), 1);
        }

        /// <summary>
        /// Opens the help-request popup when online and the no-connection popup otherwise.
        /// </summary>
        public ICommand RequestHelp_TappedCommand
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        if (Settings.Instance.IsInternetAvailable())
                        {
                            await Application.Current.MainPage.Navigation.PushPopupAsync(new RequestHelpPopup());
                            return;
                        }

                        else
                        {
                            await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog(ex.Message);

                    }
                });
            }
        }

        /// <summary>
        /// Swaps the skip button for the back icon.
        /// </summary>
        private void HideBtnSkip()
        {
            IsbtnSkipVisible = false;
            IsimgBackVisible = true;
        }

        /// <summary>
        /// A skipped session ("Skip", as stored by SkipButton_Clicked) keeps the sign-in view with
        /// a search-grid row span of 0. A signed-in session hides the sign-in view and sets the
        /// span to 3. Both cases show the back icon instead of the skip button.
        /// </summary>
        private void HideSignInView()
        {
            if (SettingsImplementation.LoggedInUserMobileNumber == "Skip")
            {
                HideBtnSkip();
                IsSignInViewVisible = true;
                GridSearchPracticeRowSpan = 0;
            }
            else
            {
                HideBtnSkip();
                GridSearchPracticeRowSpan = 3;
                IsbtnSkipVisible = false;
                IsSignInViewVisible = false;
                IsimgBackVisible = true;
            }
        }

        /// <summary>
        /// Runs after the paging constructor and then copies allDataList, which starts as an empty
        /// list, into LstDefaultPractice.
        /// </summary>
        private async Task GetSuggestionsAsync()
        {

            await GetSuggestions(showDistance);
            LstDefaultPractice = new ObservableCollection<MedicalCenterDetil>(allDataList);

        }

        /// <summary>
        /// Search-screen variant that loads suggestions only and leaves LstDefaultPractice
        /// untouched.
        /// </summary>
        private async Task GetSuggestionsAsyncMedicalCenterSearch()
        {

            await GetSuggestions(showDistance);
        }

        #endregion  
    }
}
