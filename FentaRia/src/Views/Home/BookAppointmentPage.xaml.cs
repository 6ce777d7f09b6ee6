/*
 * Drives a booking screen where the user picks an appointment type, a month, a day and a time
 * slot, with the slot cells built in code into lstDoctorDetails. Each of the three constructors
 * builds a BookAppointmentViewModel in its own way: from a location, doctor and type; from
 * location and resource IDs; or from an existing appointment. Each binds it and subscribes to the
 * view model's "RefreshTimeSlots" message. That message runs TimeSlotRefresh and scrolls the
 * highlighted month and day into view. TimeSlotRefresh fetches slots and dates again only while
 * IsMonthOrDayChanged is set, and then calls RefreshTimeSlotList. Tapping a slot stores its text
 * as SelectedTime and rebuilds every cell with the tapped one bordered. Scrolling swaps two header
 * stacks and the navigation bar text colour.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using FentaRia.CustomControl;
using FentaRia.Models;
using FentaRia.ViewModels.BookingAppointment;
using FentaRia.ViewModels.DoctorDetails;
using FentaRia.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookAppointmentPage : ContentPage
    {
        /// <summary>
        /// The app's main page cast to NavigationPage; it is null when the main page is some other
        /// type, so Handle_Scrolled checks it before recolouring the bar text.
        /// </summary>
        private readonly NavigationPage navigation;
        private readonly LocationData locationData;
        /// <summary>
        /// Holds the last ScrollY seen, so Handle_Scrolled can tell a downward scroll (the new
        /// value is larger) from an upward one.
        /// </summary>
        private double previousScrollPosition;
        readonly BookAppointmentViewModel bookAppointmentViewModel;
        /// <summary>
        /// While true, TimeSlotRefresh asks the view model for slots and dates again. It is reset
        /// to false after the slot fetch completes.
        /// </summary>
        public bool IsMonthOrDayChanged;
        bool IsFirstMonthSelected = true;
        bool IsFirstDaySelected = true;
        /// <summary>
        /// Keeps -1 unless the page is built through the location/resource ID constructor.
        /// </summary>
        readonly int locationID = -1;
        /// <summary>
        /// The back handlers push MedicalCenterDetails only when this is non-empty. With the empty
        /// initial value, they pop the modal instead.
        /// </summary>
        readonly string Reshedule = "";
        /// <summary>
        /// Uses the location passed in directly, while the other two constructors read locationData
        /// back from the view model after building it.
        /// </summary>
        public BookAppointmentPage(LocationData locationData, RegularDoctorModel _SelectedDoctor, AppointmentTypeViewModel _selectedAppointmentTypeID)
        {
            try
            {
                InitializeComponent();
                // Item templates are set after InitializeComponent, because the named list
                // controls exist only once the XAML has loaded.
                listViewDay.ItemTemplate = CreateDaySlotTemplate();
                lstSlotsShimmer.ItemTemplate = CreateLoadingTemplate();
                NavigationPage.SetHasNavigationBar(this, false);
                navigation = Application.Current.MainPage as NavigationPage;

                bookAppointmentViewModel = new BookAppointmentViewModel(locationData, _SelectedDoctor, _selectedAppointmentTypeID);
                BindingContext = bookAppointmentViewModel;

                this.locationData = locationData;

                lstDoctorDetails.Children.Clear();
                StatusBar.SetStatusBarStyle(this, UtilityClasses.StatusBarStyle.WhiteText);

                // Only this constructor's handler also resizes timeslotGridRow after refreshing.
                // For example, 12 slots give a fixed 365-unit row and 20 slots give an Auto row.
                MessagingCenter.Subscribe<BookAppointmentViewModel>(this, "RefreshTimeSlots", (obj) =>
                 {
                     try
                     {
                         RefreshMonthDayAndSlots();
                         // to refresh timeslotGridRow height
                         if (bookAppointmentViewModel.TimeSlotList != null)
                         {
                             if (bookAppointmentViewModel.TimeSlotList.Count <=15)
                             {
                                 timeslotGridRow.Height = new GridLength(365);
                             }
                             else
                             {
                                 timeslotGridRow.Height = GridLength.Auto;
                             }
                         }

                     }
                     catch (Exception ex)
                     {
                         Console.WriteLine("======== Month changes :failed "+ex.Message);
                     }
                 });
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error BookAppointmentPage() " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// TimeSlotRefresh is async void and returns at its first await, so the scrolling below can
        /// run before new slots arrive. Both casts expect ObservableCollection&lt;TimeSlotModel&gt;
        /// items sources. A null source makes Where throw, and the subscriber's catch absorbs that.
        /// </summary>
        void RefreshMonthDayAndSlots()
        {
            TimeSlotRefresh();
            // Takes the first highlighted day. If no day is highlighted, FirstOrDefault gives null
            // and no scroll happens.
            TimeSlotModel day = ((ObservableCollection<TimeSlotModel>)listViewDay.ItemsSource).Where(s => s.IsHeighlighted).FirstOrDefault();
            if (day != null)
            {
                listViewDay.ScrollTo(day, null, ScrollToPosition.Center, true);
            }
            TimeSlotModel month = ((ObservableCollection<TimeSlotModel>)listViewMonth.ItemsSource).Where(s => s.IsHeighlighted).FirstOrDefault();
            if (month != null)
            {
                listViewMonth.ScrollTo(month, null, ScrollToPosition.Center, true);
            }
        }
        /// <summary>
        /// The view model resolves the location from the IDs. Unlike the first constructor, the
        /// message handler here leaves the slot row height alone.
        /// </summary>
        public BookAppointmentPage(int locationID, int resourceID)
        {
            try
            {
                InitializeComponent();
                listViewDay.ItemTemplate = CreateDaySlotTemplate();
                lstSlotsShimmer.ItemTemplate = CreateLoadingTemplate();
                NavigationPage.SetHasNavigationBar(this, false);
                navigation = Application.Current.MainPage as NavigationPage;
                this.locationID = locationID;
                bookAppointmentViewModel = new BookAppointmentViewModel(locationID, resourceID);
                BindingContext = bookAppointmentViewModel;
                locationData = bookAppointmentViewModel.locationData;

                lstDoctorDetails.Children.Clear();
                StatusBar.SetStatusBarStyle(this, UtilityClasses.StatusBarStyle.WhiteText);

                MessagingCenter.Subscribe<BookAppointmentViewModel>(this, "RefreshTimeSlots", (obj) =>
                {
                    try
                    {
                        RefreshMonthDayAndSlots();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("======== Month changes :failed " + ex.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error BookAppointmentPage() " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Used to rebook an existing appointment. The view model derives the location, which is
        /// then copied into locationData for the back navigation.
        /// </summary>
        public BookAppointmentPage(AppointmentModel upcomingAppointmentsModel)
        {
            try
            {
                InitializeComponent();
                listViewDay.ItemTemplate = CreateDaySlotTemplate();
                lstSlotsShimmer.ItemTemplate = CreateLoadingTemplate();
                NavigationPage.SetHasNavigationBar(this, false);
                navigation = Application.Current.MainPage as NavigationPage;

                bookAppointmentViewModel = new BookAppointmentViewModel(upcomingAppointmentsModel);
                BindingContext = bookAppointmentViewModel;
                locationData = bookAppointmentViewModel.locationData;

                lstDoctorDetails.Children.Clear();
                StatusBar.SetStatusBarStyle(this, UtilityClasses.StatusBarStyle.WhiteText);

                MessagingCenter.Subscribe<BookAppointmentViewModel>(this, "RefreshTimeSlots", (obj) =>
                 {
                     try
                     {
                         RefreshMonthDayAndSlots();
                     }
                     catch (Exception ex)
                     {
                         Console.WriteLine("======== Month changes :failed " + ex.Message);
                     }
                 });
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error BookAppointmentPage() " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// The navigation tasks are not awaited, so the try only covers starting the navigation,
        /// not failures inside it.
        /// </summary>
        private void ImgBtnBack_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (Reshedule != "")
                {
                    Navigation.PushModalAsync(new MedicalCenterDetails(locationData, "Reshedule"));
                }
                else
                {
                    Navigation.PopModalAsync();
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error BookAppointmentPage-imgBtnBack_Clicked " + ex.Message);
            }
        }
        /// <summary>
        /// A new Command is created on every read of the property. Here the navigation is awaited,
        /// so the catch also covers exceptions thrown while navigating.
        /// </summary>
        public ICommand BackButtonCommand => new Command(async (obj) =>
        {
            try
            {
                if (Reshedule != "")
                {
                    await Navigation.PushModalAsync(new MedicalCenterDetails(locationData, "Reshedule"));
                }
                else
                {
                    await Navigation.PopModalAsync();
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error BookAppointmentPage-imgBtnBack_Clicked " + ex.Message);
            }
        }); 

        /// <summary>
        /// Moves the highlight from the old appointment type to the new one, then reloads slots and
        /// dates for the selected month starting from a computed day.
        /// </summary>
        async private void ListViewAppointmentType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {

                var previousSelection = e.PreviousSelection.FirstOrDefault() as AppointmentTypeViewModel;

                // A non-null previous selection is simply unhighlighted.
                if (previousSelection != null)
                {
                    previousSelection.IsHeighlighted = false;
                }
                else if (e.PreviousSelection != null && e.PreviousSelection.Count == 0 && bookAppointmentViewModel.AppointmentTypeList != null)
                {

                    // A null selectedAppointmentType throws here, and the outer catch logs it.
                    var type = bookAppointmentViewModel.AppointmentTypeList.Where(s => s.AppointmentTypeId ==
                    bookAppointmentViewModel.selectedAppointmentType.AppointmentTypeId).FirstOrDefault();

                    if (type != null)
                    {
                        type.IsHeighlighted = false;
                    }
                    else
                    {
                        // When no type matches, the highlight is cleared on every item, and the
                        // collection is replaced with a new one holding the same objects.
                        bookAppointmentViewModel.AppointmentTypeList = new ObservableCollection<AppointmentTypeViewModel>(
                       bookAppointmentViewModel.AppointmentTypeList.Select(c => { c.IsHeighlighted = false; return c; }).ToList());
                    }
                }

                var currentSelection = e.CurrentSelection.FirstOrDefault() as AppointmentTypeViewModel;

                if (currentSelection != null)
                {
                    currentSelection.IsHeighlighted = true;
                    // Both view-model properties end up referencing the same instance.
                    bookAppointmentViewModel.selectedAppointmentType = bookAppointmentViewModel.SelectedType = currentSelection;
                }
                // The shimmer list stays up while both awaits run. If either throws, the catch
                // skips the hide below and the shimmer remains visible.
                bookAppointmentViewModel.SlotsShimmerListVisible = true;

                // The fetch starts at today for the current month and at the 1st for any other
                // month. For example, if today is the 18th of the selected month, day is 18; if a
                // later month is selected, day is 1.
                int day = 0;
                if (bookAppointmentViewModel.SelectedDate.Year != DateTime.Now.Year || bookAppointmentViewModel.SelectedDate.Month != DateTime.Now.Month)
                {
                    day = 1;
                }
                else
                {
                    day = DateTime.Now.Day;
                }

                DateTime dt = new DateTime(bookAppointmentViewModel.SelectedDate.Year, bookAppointmentViewModel.SelectedDate.Month, day);
                // Slots for the month are requested before the dates, and both use the same year
                // and month.
                await bookAppointmentViewModel.GetTimeSlotsForSelectedMonth(dt, true);
                await bookAppointmentViewModel.GetDates(bookAppointmentViewModel.SelectedDate.Year, bookAppointmentViewModel.SelectedDate.Month, day);

                bookAppointmentViewModel.SlotsShimmerListVisible = false;

            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error BookAppointmentPage-ListViewAppointmentType_SelectionChange" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Declared async void, so callers such as RefreshMonthDayAndSlots do not wait for it, and
        /// its exceptions are not seen by their try blocks.
        /// </summary>
        async void TimeSlotRefresh()
        {
            System.Diagnostics.Debug.WriteLine("========TimeSlotRefresh()============IsMonthOrDayChanged " + IsMonthOrDayChanged);
            bookAppointmentViewModel.SlotsShimmerListVisible = true;
            // Clears the existing slot cells before any fetch, so stale slots are not shown during
            // loading.
            lstDoctorDetails.Children.Clear();
            // Slots and dates are fetched again only after a month or day change that has not
            // already been loaded; the grid is then rebuilt from the view model's time slots.
            if (IsMonthOrDayChanged)
            {
                // Unlike the type-change path, this uses the full SelectedDate, including its day,
                // rather than the 1st or today.
                DateTime dt = new DateTime(bookAppointmentViewModel.SelectedDate.Year, bookAppointmentViewModel.SelectedDate.Month, bookAppointmentViewModel.SelectedDate.Day);
                await bookAppointmentViewModel.GetTimeSlotsForSelectedMonth(dt, true);
                IsMonthOrDayChanged = false;
                await bookAppointmentViewModel.GetDates(dt.Year, dt.Month, dt.Day);
            }
            // The shimmer is hidden before the list is rebuilt. When no change is flagged, the
            // rebuild uses the view model's current slots.
            bookAppointmentViewModel.SlotsShimmerListVisible = false;
            RefreshTimeSlotList();
        }

        /// <summary>
        /// The compact header (stackTop1) with black bar text appears only on a downward scroll
        /// once the parallax bar is at least 0.8 opaque. Above 150 on an upward scroll nothing
        /// changes.
        /// </summary>
        private void Handle_Scrolled(object sender, ScrolledEventArgs e)
        {
            if ((e.ScrollY > 0) && (previousScrollPosition < e.ScrollY))
            {
                if (parallaxNavigationBar.Opacity >= 0.8)
                {
                    stackTop.IsVisible = false;
                    stackTop1.IsVisible = true;
                    if (navigation != null)
                    {
                        navigation.BarTextColor = Color.Black;
                    }
                }
            }
            else if (e.ScrollY < 150)
            {
                stackTop1.IsVisible = false;
                stackTop.IsVisible = true;
                if (navigation != null)
                {
                    navigation.BarTextColor = Color.White;
                }
            }

            // Convert.ToInt16 rounds to the nearest integer with ties to even, so a ScrollY of 0.5
            // or less counts as the top and resets the header.
            if (Convert.ToInt16(e.ScrollY) == 0)
            {
                stackTop1.IsVisible = false;
                stackTop.IsVisible = true;
                if (navigation != null)
                {
                    navigation.BarTextColor = Color.White;
                }
            }
            previousScrollPosition = e.ScrollY;
        }
        /// <summary>
        /// On iOS each cell is a CustomButton raising Clicked. On other platforms it is a Label
        /// with a tap recognizer, whose sender is that Label. Either way, the tapped text becomes
        /// SelectedTime.
        /// </summary>
        private void LstDoctorDetails_Clicked(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                bookAppointmentViewModel.SelectedTime = (sender as Button)?.Text ?? string.Empty;
            }
            else
            {
                bookAppointmentViewModel.SelectedTime = (sender as Label)?.Text ?? string.Empty;
            }
            lstDoctorDetails.Children.Clear();
            // All cells are rebuilt from TimeSlotList rather than changing only the tapped one.
            // Each cell keeps the model's own border unless its text equals the tapped text.
            foreach (var _doctorTimeListModel in bookAppointmentViewModel.TimeSlotList)
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    var BtnDoctorTimeList = new CustomButton()
                    {
                        Text = _doctorTimeListModel.TimeSlot1,
                        CornerRadius = 5,
                        HeightRequest = 53,
                        WidthRequest = 96,
                        Elevation = 7,
                        FontSize = 18,
                        TextColor = Color.FromHex("#030D4F"),
                        BorderWidth = _doctorTimeListModel.BorderWidth,
                        BorderColor = _doctorTimeListModel.BorderColor,
                        Margin = new Thickness(1, 6, 1, 6)
                    };
                    if ((sender as Button).Text == _doctorTimeListModel.TimeSlot1)
                    {
                        BtnDoctorTimeList.BorderWidth = 2;
                        BtnDoctorTimeList.BorderColor = Color.FromHex("#5705DB");
                    }
                    BtnDoctorTimeList.BackgroundColor = Color.White;
                    BtnDoctorTimeList.FontFamily = "Poppins-Medium";
                    // The rebuilt buttons are wired back to this handler, so every later tap
                    // repeats the same rebuild.
                    BtnDoctorTimeList.Clicked += LstDoctorDetails_Clicked;
                    lstDoctorDetails.Children.Add(BtnDoctorTimeList);
                }
                else
                {
                    var lblDoctorTime = new Label
                    {
                        Text = _doctorTimeListModel.TimeSlot1,
                        Margin = new Thickness(-5),
                        Padding = new Thickness(10),
                        FontSize = 18,
                        TextColor = Color.FromHex("#030D4F"),
                        HorizontalOptions=LayoutOptions.CenterAndExpand,
                        VerticalOptions=LayoutOptions.CenterAndExpand,
                    };
                    lblDoctorTime.BackgroundColor = Color.White;
                    lblDoctorTime.FontFamily = "Poppins-Medium.ttf#Poppins Medium";
                    var tapGestureRecognizer = new TapGestureRecognizer();
                    tapGestureRecognizer.Tapped += LstDoctorDetails_Clicked;
                    lblDoctorTime.GestureRecognizers.Add(tapGestureRecognizer);
                    // The Label is wrapped in a CustomFrame to give it a shadow and rounded
                    // border. On selection the frame's border colour changes, not the label's.
                    var frame = new CustomFrame { HasShadow = true, CornerRadius=5, HeightRequest = 53, WidthRequest = 96, Padding = new Thickness(0), Margin = new Thickness(2,7,2,7), BorderColor = _doctorTimeListModel.BorderColor };
                    if (sender as Label != null && (sender as Label).Text == _doctorTimeListModel.TimeSlot1)
                    {
                        frame.BorderColor = Color.FromHex("#5705DB");
                    }
                    frame.Content = lblDoctorTime;
                    lstDoctorDetails.Children.Add(frame);
                }
            }

            // Pads the cells up to a multiple of three with blank, disabled, transparent cells.
            // For example, 7 slots give x = 1, so 2 fillers are added for 9 cells in total, and 9
            // slots add none.
            int x = bookAppointmentViewModel.TimeSlotList.Count % 3;
            if (x > 0)
            {
                for (int i = 0; i < (3 - x); ++i)
                {
                    // Fillers are chosen by an Android check, while the slot cells above use an
                    // iOS check. Any other platform gets Label slot cells with button fillers.
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        var lblDoctorTime = new Label
                        {
                            Text = "",
                            Margin= new Thickness(1,6),
                            Padding = new Thickness(5),
                            HeightRequest=53,
                            WidthRequest=96,
                            FontSize = 18,
                            TextColor = Color.FromHex("#030D4F"),
                            IsVisible = true,
                            BackgroundColor = Color.Transparent,
                        };
                        lblDoctorTime.FontFamily = "Poppins-Medium.ttf#Poppins Medium";
                        lblDoctorTime.IsEnabled = false;
                        lstDoctorDetails.Children.Add(lblDoctorTime);
                    }
                    else
                    {
                        var BtnDoctorTimeList = new CustomButton()
                        {
                            Text = "",
                            Margin = new Thickness(1,6),
                            CornerRadius = 5,
                            HeightRequest = 53,
                            WidthRequest = 96,
                            Elevation = 7,
                            FontSize = 18,
                            TextColor = Color.FromHex("#030D4F"),
                            IsVisible = true,
                            BackgroundColor = Color.Transparent,
                        };
                        BtnDoctorTimeList.FontFamily = "Poppins-Medium";
                        BtnDoctorTimeList.IsEnabled = false;
                        lstDoctorDetails.Children.Add(BtnDoctorTimeList);
                    }
                }
            }
            // After a rebuild the row sizes to its content, replacing the fixed 365 height that
            // the refresh handler may have set.
            timeslotGridRow.Height = GridLength.Auto;
            // The scroll is queued on the main thread so it runs after the new children are added,
            // centring the slot frame in the page scroll view.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await scrollview.ScrollToAsync(timeSlotFram, ScrollToPosition.Center, true);
            });
            // The booking button is shown only once a slot has been tapped.
            BookAppointmentClick.IsVisible = true;

        }

    }
}
