/*
 * Supplies upcoming or past appointments, as PastAppointments selects, to a carousel or, with
 * ForListView set, to a list. LoadData fetches the first page once per HasDataLoaded cycle and
 * rebuilds Items on the main thread. LoadMore appends further pages when the last item comes into
 * view, with PageNumber and ShouldLoadMore carrying paging state between calls.
 * GetAppointmentModel maps each fetched appointment to an AppointmentModel, and the view-all
 * command opens the upcoming and past appointments page modally.
 */
using FentaRia.DataTemplateSelectors;
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.Views.Home;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using FentaRia.ViewModels.Common;
using FentaRia.APIServices;

namespace FentaRia.ViewModels.Home
{
    public class AppointmentCarouselViewModel : BaseCarouselViewModel, ICarouselViewModel, IDisposable, IListViewModel
    {
        public string Title => "Upcoming Appointments";

        public ICommand ViewAllLinkTapped { get; set; }
        public AppointmentCarouselViewModel()
        {
            ViewAllLinkTapped = new AsyncCommand(() => ExecuteViewAll());
        }

        public override int CarouselViewHeightRequest => 255;

        public override Task LoadData() => ExecuteIfNotBusy(() => ExecuteLoadData());

        public bool ForListView { get; set; }

        public bool PastAppointments { get; set; }

        public override EventType RefreshEventType => EventType.RefreshAppointments;

        public TemplateType TemplateType { get; set; } = TemplateType.UpcomingAppoitment;

        /// <summary>
        /// The new keyword hides the base property with a settable one, so a page can set its own
        /// text; code that reads EmptyDataMessage through a BaseCarouselViewModel reference gets
        /// the base value instead.
        /// </summary>
        public new string EmptyDataMessage { get; set; } = "You have no upcoming appointments";

        #region Methods

        public async Task ExecuteLoadData()
        {
            if (HasDataLoaded)
                return;

            // The flag is set before the await, so a second call made while the request is in
            // flight returns at once.
            HasDataLoaded = true;

            PageNumber = 1;
            // Asks for one item more than is shown. With MaxItemsNumber 6 it requests 7; if 7
            // arrive, 6 become items and the seventh only signals that a See More entry is needed.
            // Past appointments are requested in descending order.
            var appointments = await BookingService.Instance.GetAppointment(PastAppointments, PastAppointments == false, PageNumber, MaxItemsNumber + 1, isRefreshRequired: true, orderDesc: PastAppointments);

            PageNumber++;

            // Items is bound to the view, so it is cleared and refilled on the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                Clear();

                if (appointments is object)
                {
                    foreach (var apt in appointments.Take(MaxItemsNumber))
                    {
                        Items.Add(GetAppointmentModel(apt));
                    }

                    //Set SeeMore Button for CarouselView
                    //In ListView we will use FooterView as SeeMore Button
                    if (ForListView == false && appointments.Count > MaxItemsNumber)
                    {
                        Items.Add(new AppointmentModel
                        {
                            IsSeeMore = true,
                            SeeMoreLinkTapped = ViewAllLinkTapped
                        });
                    }
                }

                UpdateVisualProperties();

                OnDataLoaded();
            });
        }

        public static AppointmentModel GetAppointmentModel(AppointmentDetails apt)
        {
            var date = apt.dateTime;

            // Day is the DayOfWeek enum name, so it stays in English whatever the culture. Time
            // turns 9:05 PM into "9.05pm" where the culture's AM/PM designator is PM.
            var model = new AppointmentModel
            {
                AppointmentID = apt.appointmentId,
                MedicalCentreName = apt.locationName,

                Date = date.Date.Day.ToString(),
                Month = CommonServices.GetMonthShortName(date.ToString("MMMM")),
                Year = date.Year.ToString(),
                Day = date.DayOfWeek.ToString(),

                DateTime = date,
                Time = date.ToString("h.mmtt").ToLower(),

                DoctorName = apt.resourceName,
                DoctorId = apt.resourceId,

                Latitude = apt.latitude,
                Longitude = apt.longitude,

                LocationPhoto = apt.locationPhotoData,
                MedicalCentreId = apt.locationId,

                PatientName = apt.patientName,

                AppointmentType = apt.appointmentTypeName,
                AppointmentTypeId = apt.appointmentTypeId,
                AppointmentDuration = apt.duration,
                CancellationMinimumNotice = apt.cancellationMinimumNotice,
                CancellationFee = apt.cancellationFee,

                PhoneNumber = apt.phone,
                duration = apt.duration,

                suburb = apt.suburb,
                postCode = apt.postCode,
                state = apt.state,
                MedicalCentreAddress = apt.address
            };

            return model;
        }

        public Task LoadMore(ItemVisibilityEventArgs e) 
            => ExecuteIfNotBusy(() => ExecuteLoadMore(e));

        public async Task ExecuteLoadMore(ItemVisibilityEventArgs e)
        {
            if (!ShouldLoadMore)
                return;

            // Only a visibility event for the last item in Items starts a fetch; earlier items
            // coming into view do nothing.
            if (Items != null && e.Item == Items.LastOrDefault())
            {
                // ConfigureAwait(false) lets the code after the await run off the UI thread, which
                // is why the additions below go back through BeginInvokeOnMainThread.
                var appointments = await BookingService.Instance.GetAppointment(PastAppointments, PastAppointments == false, PageNumber, MaxItemsNumber, isRefreshRequired: true, orderDesc: PastAppointments).ConfigureAwait(false);

                PageNumber++;

                // A short page, or a null result whose lifted comparison is false, stops paging
                // until UpdateVisualProperties sets the flag again.
                ShouldLoadMore = (appointments?.Count >= MaxItemsNumber);

                if (appointments is object)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        foreach (var apt in appointments.Take(MaxItemsNumber))
                        {
                            Items.Add(GetAppointmentModel(apt));
                        }
                    });
                }
            }
        }

        private Task ExecuteViewAll()
            => Application.Current.MainPage.Navigation.PushModalAsync(new UpcomingAndPastAppointmentsTabbedPage());

        #endregion
    }
}
