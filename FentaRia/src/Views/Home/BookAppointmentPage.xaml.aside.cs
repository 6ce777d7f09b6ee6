// BookAppointmentPage.xaml.cs's older copies of members that BookAppointmentPage.TimeSlots.xaml.cs
// holds in the form the view model and the rest of the page use; kept here, out of the build.
namespace FentaRia.Views.Home
{
    public partial class BookAppointmentPage
    {
        /// <summary>
        /// Read once when the page object is constructed, so it keeps that moment rather than the
        /// current time.
        /// </summary>
        readonly DateTime dateTime = DateTime.Now;
        public async void GetTimeSlotList()
        {
        }
        /// <summary>
        /// Handles a tap in the month list. It moves the highlight from the old month to the new
        /// one and points SelectedDate at the chosen month. It then reloads that month's slots and
        /// days, except on the first selection.
        /// </summary>
        async void ListViewAppointmentType1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {

                var previousSelection = e.PreviousSelection.FirstOrDefault() as TimeSlotModel;
                if (previousSelection != null)
                {
                    previousSelection.IsHeighlighted = false;
                }
                else if (e.PreviousSelection != null && e.PreviousSelection.Count == 0 && bookAppointmentViewModel.TimeSlotsMonth != null)
                {

                    // With no previous selection, the highlighted month is taken to be the one
                    // matching SelectedDate. If no item matches, every item is un-highlighted
                    // instead.
                    var type = bookAppointmentViewModel.TimeSlotsMonth.Where(s => s.Month ==
                    bookAppointmentViewModel.SelectedDate.Month).FirstOrDefault();

                    if (type != null)
                    {
                        type.IsHeighlighted = false;
                    }
                    else
                    {
                        // Select clears the flag on each item in place, and the result is wrapped
                        // in a new collection that replaces TimeSlotsMonth.
                        bookAppointmentViewModel.TimeSlotsMonth = new ObservableCollection<TimeSlotModel>(
                       bookAppointmentViewModel.TimeSlotsMonth.Select(c => { c.IsHeighlighted = false; return c; }).ToList());
                    }
                }

                var currentSelection = e.CurrentSelection.FirstOrDefault() as TimeSlotModel;

                if (currentSelection != null)
                {
                    currentSelection.IsHeighlighted = true;
                    // The day is kept only when the month stays the same. With SelectedDate on 15
                    // March, tapping April gives 1 April and tapping March gives 15 March.
                    int day = 0;
                    if (currentSelection.Month != bookAppointmentViewModel.SelectedDate.Month)
                    {
                        day = 1;
                    }
                    else
                    {
                        day = bookAppointmentViewModel.SelectedDate.Day;
                    }
                    bookAppointmentViewModel.SelectedDate = new DateTime(currentSelection.Year, currentSelection.Month, day);
                    System.Diagnostics.Debug.WriteLine("========  month changed " + currentSelection.Month + ":day " + day + ":Year " + currentSelection.Year);
                    IsMonthOrDayChanged = true;

                    // IsFirstMonthSelected skips the loading for the first selection only; it is
                    // cleared right after, so every later tap reloads.
                    if (!IsFirstMonthSelected)
                    {
                        bookAppointmentViewModel.SlotsShimmerListVisible = true;
                        DateTime dt = new DateTime(currentSelection.Year, currentSelection.Month, day);
                        // The month's slots are awaited before the day list. The shimmer stays
                        // visible across both calls and is hidden after the second one.
                        await bookAppointmentViewModel.GetTimeSlotsForSelectedMonth(dt);
                        IsMonthOrDayChanged = false;
                        await bookAppointmentViewModel.GetDates(currentSelection.Year, currentSelection.Month, day);
                        bookAppointmentViewModel.SlotsShimmerListVisible = false;
                    }
                    IsFirstMonthSelected = false;
                    // After loading, SelectedDate is moved to the first of the chosen month,
                    // keeping the year from the date set above. For example, 15 March becomes 1
                    // March.
                    bookAppointmentViewModel.SelectedDate = new DateTime(bookAppointmentViewModel.SelectedDate.Year, currentSelection.Month, 1);
                }

            }
            catch (Exception ex)
            {
                // As an async void handler, nothing awaits it, so exceptions from the loads end
                // here and are only logged.
                Logger.TraceLog("Error BookAppointmentPage-ListViewAppointmentType_SelectionChange" + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Handles a tap in the day list. The highlight bookkeeping is the same as for months, but
        /// items are matched by Day. SelectedDate is then taken whole from the tapped item.
        /// </summary>
        async void ListViewAppointmentType2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var previousSelection = e.PreviousSelection.FirstOrDefault() as TimeSlotModel;
                if (previousSelection != null)
                {
                    previousSelection.IsHeighlighted = false;
                }
                else if (e.PreviousSelection != null && e.PreviousSelection.Count == 0 && bookAppointmentViewModel.TimeSlotsMonth != null)
                {

                    var type = bookAppointmentViewModel.TimeSlotsMonth.Where(s => s.Day ==
                    bookAppointmentViewModel.SelectedDate.Day).FirstOrDefault();

                    if (type != null)
                    {
                        type.IsHeighlighted = false;
                    }
                    else
                    {
                        bookAppointmentViewModel.TimeSlotsMonth = new ObservableCollection<TimeSlotModel>(
                       bookAppointmentViewModel.TimeSlotsMonth.Select(c => { c.IsHeighlighted = false; return c; }).ToList());
                    }
                }

                var currentSelection = e.CurrentSelection.FirstOrDefault() as TimeSlotModel;

                if (currentSelection != null)
                {
                    currentSelection.IsHeighlighted = true;
                    bookAppointmentViewModel.SelectedDate = new DateTime(currentSelection.Year, currentSelection.Month, currentSelection.Day);
                    // IsFirstDaySelected skips the reload for the first selection only and is
                    // cleared afterwards.
                    if (!IsFirstDaySelected)
                    {
                        await Task.Delay(100);
                        bookAppointmentViewModel.SlotsShimmerListVisible = true;
                        // The doctor rows built for the previous day are removed before that day's
                        // slots are fetched.
                        lstDoctorDetails.Children.Clear();
                        await bookAppointmentViewModel.GetTimeSlotsForSelectedMonth(bookAppointmentViewModel.SelectedDate);
                        bookAppointmentViewModel.SlotsShimmerListVisible = false;
                    }
                    IsFirstDaySelected = false;
                }

            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error BookAppointmentPage-ListViewAppointmentType_SelectionChange" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// The token check runs each time the page appears. The page stops if the token has expired
        /// and opens the login page modally when no access token is stored. Otherwise it shows or
        /// hides the no-slots label.
        /// </summary>
        async protected override void OnAppearing()
        {
            try
            {
                bool isTokenExpired = await RefreshTokenApi.RefreshToken();
                if (isTokenExpired)
                {
                    return;
                }
                else if (Application.Current.Properties["AccessToken"] == null)
                {
                    await Navigation.PushModalAsync(new LoginLandingPage());
                    return;
                }
                // A ResultCount of 0 shows the no-slots label; any other count hides it.
                if (bookAppointmentViewModel.ResultCount == 0)
                {
                    lblNoSlotsAvailable.IsVisible = true;
                }
                else
                {
                    lblNoSlotsAvailable.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error BookAppointmentPage-OnAppearing:" + ex.Message.ToString());
            }
        }
    }
}
