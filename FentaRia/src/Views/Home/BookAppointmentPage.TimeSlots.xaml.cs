/*
 * Builds the grid of bookable time-slot tiles for the appointment page and handles the month and
 * day pickers that drive it. When the page appears, it logs a screen view, reloads the view
 * model's data when a location is set, and sets navigation bar text colour from the scroll
 * position. It then builds one tile per entry in the view model's TimeSlotList, plus blank tiles,
 * and selects the first appointment type, month and day. On iOS each tile is a CustomButton;
 * elsewhere it is a tappable Label inside a CustomFrame, and both kinds report to
 * LstDoctorDetails_Clicked. Month and day selection handlers update highlight flags and the view
 * model's SelectedMonth and SelectedDay, which the slot list depends on.
 */
using FentaRia.CustomControl;
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels;
using FentaRia.ViewModels.BookingAppointment;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    public partial class BookAppointmentPage : ContentPage
    {
        /// <summary>
        /// Date text parsed in GetTimeSlotList with en-US rules to produce the display form of the
        /// selected day.
        /// </summary>
        string dateTime = "";
        /// <summary>
        /// Rebuilds the tiles from the view model's current list, then resets the selection to the
        /// first entry of each picker list. Any exception, including one from indexing an empty
        /// picker list, is only logged, so steps after the failing line are skipped.
        /// </summary>
        private async void GetTimeSlotList()
        {
            try
            {
                // A null or empty list shows the "no slots" label and hides both the slot frame
                // and its shadow, then leaves without touching the selection state.
                if (bookAppointmentViewModel.TimeSlotList == null || bookAppointmentViewModel.TimeSlotList.Count == 0)
                {
                    lblNoSlotsAvailable.IsVisible = true;
                    timeSlotFram.IsVisible = timeSlotFrameShadow.IsVisible = false;
                    return;
                }

                lblNoSlotsAvailable.IsVisible = false;
                timeSlotFrameShadow.IsVisible = true;
                timeSlotFram.IsVisible = true;
                // A refresh may have built the tiles already; they are replaced, not added to.
                lstDoctorDetails.Children.Clear();
                foreach (var item in bookAppointmentViewModel.TimeSlotList)
                {
                    // iOS uses a button with its own border, while other platforms put a label
                    // inside a bordered frame. In both cases the slot's BorderWidth or BorderColor
                    // carries its visual state onto the tile.
                    if (Device.RuntimePlatform == "iOS")
                    {
                        CustomControl.CustomButton time = new CustomControl.CustomButton
                        {
                            Text = item.TimeSlot1, CornerRadius = 5,
                            Margin = new Thickness(1, 6)
                        };
                        time.HeightRequest = 53;
                        time.WidthRequest = 96;
                        time.Elevation = 7f;
                        time.FontSize = 18;
                        time.TextColor = Color.FromHex("#030D4F");
                        time.BorderWidth = item.BorderWidth;
                        time.BorderColor = item.BorderColor;
                        time.BackgroundColor = Color.White;
                        time.FontFamily = "Poppins-Medium";
                        // Every real tile is wired to the same handler, so the handler has to work
                        // out from the sender which slot was chosen.
                        time.Clicked += LstDoctorDetails_Clicked;
                        lstDoctorDetails.Children.Add(time);
                    }
                    else
                    {
                        // The negative margin and CenterAndExpand options stretch the label across
                        // the frame, so a tap anywhere on the tile lands on the label's
                        // recognizer.
                        Label timeLabel = new Label { Text = item.TimeSlot1, Margin = new Thickness(-5) };

                        timeLabel.Padding = new Thickness(10);
                        timeLabel.FontSize = 18;
                        timeLabel.TextColor = Color.FromHex("#030D4F");
                        timeLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
                        timeLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
                        timeLabel.BackgroundColor = Color.White;
                        timeLabel.FontFamily = "Poppins-Medium.ttf#Poppins Medium";
                        var labelTap = new TapGestureRecognizer();
                        labelTap.Tapped += LstDoctorDetails_Clicked;
                        timeLabel.GestureRecognizers.Add(labelTap);

                        // The frame gets the same 53 x 96 size as the iOS button, which keeps
                        // tiles the same size on both platforms.
                        CustomControl.CustomFrame frame = new CustomControl.CustomFrame
                        {
                            HasShadow = true,
                            CornerRadius = 5,
                            Padding = new Thickness(0),
                            HeightRequest = 53,
                            WidthRequest = 96,
                            BorderColor = item.BorderColor,
                            Margin = new Thickness(2, 7, 2, 7),
                            Content = timeLabel,
                        };

                        lstDoctorDetails.Children.Add(frame);
                    }
                }

                //****For A Empty Block******//
                var totalSlot = bookAppointmentViewModel.TimeSlotList.Count;
                // Pads the tile count up to a multiple of three. For example, 7 slots leave a
                // remainder of 1, so the loop adds 2 blanks and the grid ends with 9 tiles, while
                // 6 slots add none.
                var remainderSlots = totalSlot % 3;
                if (remainderSlots > 0)
                {
                    for (int i = 0; i < (3 - remainderSlots); i++)
                    {
                        // This checks for Android rather than iOS, so on any platform other than
                        // Android the blanks are buttons, even though the real tiles on those
                        // platforms are framed labels.
                        if (Device.RuntimePlatform == "Android")
                        {
                            Label produTimeLabel = new Label { Text = "", Margin = new Thickness(1, 6) };
                            produTimeLabel.Padding = new Thickness(5);
                            produTimeLabel.HeightRequest = 53;
                            produTimeLabel.WidthRequest = 96;
                            produTimeLabel.FontSize = 18;
                            produTimeLabel.TextColor = Color.FromHex("#030D4F");
                            produTimeLabel.IsVisible = true;
                            produTimeLabel.BackgroundColor = Color.Transparent;
                            produTimeLabel.FontFamily = "Poppins-Medium.ttf#Poppins Medium";
                            // Blanks are transparent, empty and disabled, so they fill space but
                            // cannot be tapped or chosen.
                            produTimeLabel.IsEnabled = false;
                            lstDoctorDetails.Children.Add(produTimeLabel);
                            continue;
                        }
                        else
                        {
                            CustomControl.CustomButton timeLabel = new CustomControl.CustomButton { Text = "", CornerRadius = 5, Margin = new Thickness(1, 6) };
                            timeLabel.HeightRequest = 53;
                            timeLabel.WidthRequest = 96;
                            timeLabel.Elevation = 7f;
                            timeLabel.FontSize = 18;
                            timeLabel.TextColor = Color.FromHex("#030D4F");
                            timeLabel.IsVisible = true;
                            timeLabel.BackgroundColor = Color.Transparent;
                            timeLabel.FontFamily = "Poppins-Medium";
                            timeLabel.IsEnabled = false;
                            lstDoctorDetails.Children.Add(timeLabel);
                            continue;
                        }
                    }
                }
                // Only iOS resizes the slot row here. RefreshTimeSlotList sets the same Auto
                // height on every platform.
                if(Device.RuntimePlatform == "iOS")
                {
                    timeslotGridRow.Height =  GridLength.Auto;
                }
                // Highlights and selects the first appointment type, month and day. The month and
                // day selection handlers later clear these first-entry highlights once, using
                // their IsFirst flags.
                bookAppointmentViewModel.AppointmentTypeList[0].IsHeighlighted = true;
                bookAppointmentViewModel.MonthList[0].IsHeighlighted = true;
                bookAppointmentViewModel.DayList[0].IsHeighlighted = true;
                bookAppointmentViewModel.selectedAppointmentType = bookAppointmentViewModel.AppointmentTypeList[0];
                bookAppointmentViewModel.SelectedMonth = bookAppointmentViewModel.MonthList[0].Month;
                // When the date parse below succeeds, this value is replaced straight away by the
                // formatted date.
                bookAppointmentViewModel.SelectedDay = bookAppointmentViewModel.DayList[0].day;
                CultureInfo us = new CultureInfo("en-US");
                // Parsing with en-US rules fixes the order of month and day whatever the device
                // culture is. The output format uses the current culture, so a Monday the 5th
                // becomes "Mon 5 " under an English culture, with a trailing space.
                var time1 = Convert.ToDateTime(dateTime, us);
                bookAppointmentViewModel.SelectedDay = time1.ToString("ddd d ");
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error BookAppointmentPage-GetTimeSlotList " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the tiles from the current list like GetTimeSlotList, but leaves the picker
        /// selection alone and hides the booking button afterwards. The children are cleared before
        /// the empty check, so an empty list also removes the tiles from any earlier build.
        /// </summary>
        private async void RefreshTimeSlotList()
        {
            lstDoctorDetails.Children.Clear();
            if (bookAppointmentViewModel.TimeSlotList == null || bookAppointmentViewModel.TimeSlotList.Count == 0)
            {
                lblNoSlotsAvailable.IsVisible = true;
                timeSlotFrameShadow.IsVisible = false;
                timeSlotFram.IsVisible = false;
                return;
            }

            lblNoSlotsAvailable.IsVisible = false;
            timeSlotFrameShadow.IsVisible = true;
            timeSlotFram.IsVisible = true;
            // Tiles are built the same way as in GetTimeSlotList, with properties set through
            // initializers instead.
            foreach (var slot in bookAppointmentViewModel.TimeSlotList)
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    var slotButton = new CustomControl.CustomButton
                    {
                        Text = slot.TimeSlot1,
                        CornerRadius = 5,
                        Margin = new Thickness(1, 6),
                        HeightRequest = 53,
                        WidthRequest = 96,
                        Elevation = 7f,
                        FontSize = 18,
                        TextColor = Color.FromHex("#030D4F"),
                        BorderWidth = slot.BorderWidth,
                        BorderColor = slot.BorderColor,
                        BackgroundColor = Color.White,
                        FontFamily = "Poppins-Medium"
                    };
                    slotButton.Clicked += LstDoctorDetails_Clicked;
                    lstDoctorDetails.Children.Add(slotButton);
                }
                else
                {
                    var slotLabel = new Label
                    {
                        Text = slot.TimeSlot1,
                        Margin = new Thickness(-5),
                        Padding = new Thickness(10),
                        FontSize = 18,
                        TextColor = Color.FromHex("#030D4F"),
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        BackgroundColor = Color.White,
                        FontFamily = "Poppins-Medium.ttf#Poppins Medium"
                    };
                    var slotTap = new TapGestureRecognizer();
                    slotTap.Tapped += LstDoctorDetails_Clicked;
                    slotLabel.GestureRecognizers.Add(slotTap);

                    var slotFrame = new CustomControl.CustomFrame
                    {
                        HasShadow = true,
                        CornerRadius = 5,
                        Margin = new Thickness(2, 7, 2, 7),
                        Padding = new Thickness(0),
                        HeightRequest = 53,
                        WidthRequest = 96,
                        BorderColor = slot.BorderColor,
                        Content = slotLabel
                    };
                    lstDoctorDetails.Children.Add(slotFrame);
                }
            }

            // Uses the same padding rule as GetTimeSlotList: count % 3 gives the remainder, and 3
            // minus that remainder blanks are added.
            var missingSlots = bookAppointmentViewModel.TimeSlotList.Count % 3;
            if (missingSlots > 0)
            {
                for (int i = 0; i < (3 - missingSlots); i++)
                {
                    if (Device.RuntimePlatform == "Android")
                    {
                        // Unlike GetTimeSlotList, this Android blank has a zero margin and no
                        // padding.
                        var emptyLabel = new Label
                        {
                            Text = "",
                            Margin = new Thickness(0),
                            HeightRequest = 53,
                            WidthRequest = 96,
                            FontSize = 18,
                            TextColor = Color.FromHex("#030D4F"),
                            IsVisible = true,
                            BackgroundColor = Color.Transparent,
                            FontFamily = "Poppins-Medium.ttf#Poppins Medium",
                            IsEnabled = false
                        };
                        lstDoctorDetails.Children.Add(emptyLabel);
                    }
                    else
                    {
                        var emptyButton = new CustomControl.CustomButton
                        {
                            Text = "",
                            CornerRadius = 5,
                            Margin = new Thickness(1, 6),
                            HeightRequest = 53,
                            WidthRequest = 96,
                            Elevation = 7f,
                            FontSize = 18,
                            TextColor = Color.FromHex("#030D4F"),
                            IsVisible = true,
                            BackgroundColor = Color.Transparent,
                            FontFamily = "Poppins-Medium",
                            IsEnabled = false
                        };
                        lstDoctorDetails.Children.Add(emptyButton);
                    }
                }
            }
            // Resizes the row on every platform so the grid height matches the rebuilt tile count.
            timeslotGridRow.Height = GridLength.Auto;
            // After a rebuild no slot is treated as chosen, so the booking action is hidden until
            // the user picks one.
            BookAppointmentClick.IsVisible = false;
        }

        /// <summary>
        /// Runs each time the page is shown. Data is reloaded first, and the tiles are built
        /// afterwards from whatever TimeSlotList then holds.
        /// </summary>
        protected override async void OnAppearing()
        {
            try
            {
                DependencyService.Get<IFirebaseAnalytics>().TrackScreenView("BookAppointmentTimeSlotSelectionScreen", "BookAppointmentTimeSlotSelection");
                // The view model is reloaded only for a positive location id; otherwise the
                // existing lists are reused.
                if (locationID > 0)
                {
                    await bookAppointmentViewModel.BindData();
                }

                // The status bar and navigation bar text colours depend on whether the page is
                // scrolled. Both branches run on the main thread because they change platform UI.
                if (this.scrollview.ScrollY > 0)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        StatusBar.SetStatusBarStyle(this, StatusBarStyle.DarkText);
                        if (navigation != null)
                        {
                            // The colour is set twice in a row; the value left in place is the
                            // second one.
                            navigation.BarTextColor = Color.White;
                            navigation.BarTextColor = Color.Black;
                        }
                    });
                }
                else
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (navigation != null)
                        {
                            navigation.BarTextColor = Color.Black;
                            navigation.BarTextColor = Color.White;
                        }
                    });
                }
                bookAppointmentViewModel.IsAvailability = true;
                // GetTimeSlotList is async void and is not awaited; its own try block handles its
                // failures.
                GetTimeSlotList();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error BookAppointmentPage()-OnAppearing" + ex.Message.ToString());
            }
        }

        //Click Event Monthhs From Cutomized View
        private async void ListViewAppointmentType1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Marks that the user changed the date, a flag other members of the class can
                // check.
                IsMonthOrDayChanged = true;
                // The first month was highlighted by GetTimeSlotList rather than by the picker, so
                // the picker's PreviousSelection does not include it. That highlight is cleared
                // here once, and the flag stops this from happening again.
                if (IsFirstMonthSelected)
                {
                    //Handle Month Selection From BackEnd
                    bookAppointmentViewModel.MonthList[0].IsHeighlighted = false;
                    IsFirstMonthSelected = false;
                }
                var selected = e.CurrentSelection.FirstOrDefault() as TimeSlotModel;
                if (selected != null)
                {
                    selected.IsHeighlighted = true;
                    bookAppointmentViewModel.SelectedMonth = selected.Month;
                }
                else
                {
                    // With nothing selected, the month falls back to the first month in the list.
                    bookAppointmentViewModel.SelectedMonth = bookAppointmentViewModel.MonthList.FirstOrDefault().Month;
                }
                var x = e.PreviousSelection.FirstOrDefault() as TimeSlotModel;
                if (x != null)
                {
                    x.IsHeighlighted = false;
                }
                // Changing the month resets the day to the first entry of DayList.
                bookAppointmentViewModel.SelectedDay = bookAppointmentViewModel.DayList[0].day;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error BookAppointmentPage-ListViewAppointmentType1_SelectionChanged" + ex.Message.ToString());
            }
        }

        //Click Event Days From Cutomized View
        private async void ListViewAppointmentType2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var selected = e.CurrentSelection.FirstOrDefault() as TimeSlotModel;
                // A disabled day is ignored before any flags or highlights change. The picker's
                // own selection still moves to it, though.
                if (selected != null && selected.isDayDisabled)
                {
                    return;
                }
                IsMonthOrDayChanged = true;
                if (IsFirstDaySelected)
                {
                    //Handle Day Selection From BackEnd
                    bookAppointmentViewModel.DayList[0].IsHeighlighted = false;
                    IsFirstDaySelected = false;
                }
                if (selected != null)
                {
                    // Clears every day's highlight before setting the new one, so exactly one day
                    // stays highlighted. ToList takes a copy so ForEach can be used on the
                    // collection.
                    this.bookAppointmentViewModel.DayList.ToList().ForEach(x =>
                    {
                        x.IsHeighlighted = false;
                    });
                    selected.IsHeighlighted = true;
                    bookAppointmentViewModel.SelectedDay = selected.day;
                } 
                else
                {
                    // With nothing selected, the day falls back to the first day in the list.
                    bookAppointmentViewModel.SelectedDay = bookAppointmentViewModel.DayList.FirstOrDefault().day;
                }
                var x = e.PreviousSelection.FirstOrDefault() as TimeSlotModel;
                if (x != null)
                {
                    x.IsHeighlighted = false;
                }
                // Treats the day list's ItemsSource as an ObservableCollection of TimeSlotModel
                // and finds the highlighted day in it. That day is then scrolled into view, with
                // the day aligned to the end edge of the list.
                var selectedItemToScroll = listViewDay.ItemsSource as ObservableCollection<TimeSlotModel>;
                var item = selectedItemToScroll.Where(s => s.IsHeighlighted).FirstOrDefault();
                if (item != null)
                {
                    listViewDay.ScrollTo(item, position: ScrollToPosition.End, animate: true);
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error BookAppointmentPage-ListViewAppointmentType2_SelectionChanged" + ex.Message.ToString());
            }
        }
    }
}
