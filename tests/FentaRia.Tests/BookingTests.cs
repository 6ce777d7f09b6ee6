// Booking and rescheduling an appointment: from a centre's details (the floating Book button's
// default practice), a type, a doctor, a time, who it is for, the disclaimer, then success.
using System;
using System.Collections.Generic;
using System.Linq;
using FentaRia.ContentViews;
using FentaRia.Server;
using FentaRia.ViewModels.BookingAppointment;
using FentaRia.ViewModels.Home;
using FentaRia.Views.BookAppointment;
using FentaRia.Views.Home;
using FentaRia.Views.PopupPages;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace FentaRia.Tests
{
    /// <summary>
    /// Each test builds on AppTest's fresh server, data folder and app start; the tests drive view
    /// models and gesture handlers directly rather than rendering taps.
    /// </summary>
    public class BookingTests : AppTest
    {
        /// <summary>
        /// The server's own record of the signed-in user; tests change its Family and read its
        /// RegularLocations and RegularResources straight from the store.
        /// </summary>
        User user;

        // Signed in as the seed's user, with the server's clock at tomorrow's start so that whole
        // working days are free.
        void StartSignedIn()
        {
            Store.Clock = () => DateTime.Today.AddDays(1);
            // A slot lock held by an earlier test's app (static) means nothing to this server.
            BookAppointmentViewModel.lockedTimeSlotRequestDetails = null;
            // Stores a server-issued token before StartApp, so the app opens past the sign-in
            // screen.
            user = StoreSignIn();
            StartApp();
            // Checks the application's root page rather than the page shown on top.
            WaitFor(() => Xamarin.Forms.Application.Current.MainPage as HomePage);
        }

        /// <summary>
        /// Fires the view's first TapGestureRecognizer as a user tap would; throws when the view
        /// has none.
        /// </summary>
        static void Tap(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(view);

        /// <summary>
        /// Looks the button up by its x:Name on that page and raises Clicked through
        /// IButtonController, as a tap on it would.
        /// </summary>
        static void Click(Page page, string name) => ((IButtonController)page.FindByName<Button>(name)).SendClicked();

        // Book → the default practice's details → the first type → Dr Amelia Hart → Continue.
        static BookAppointmentViewModel OpenBookingPage()
        {
            // A new FloatingActionViewModel is enough to run the floating Book command; no
            // FloatingActionPage has to be found.
            new FloatingActionViewModel().LblbookTappedCommand.Execute(null);
            Click(WaitForPage<CovidSymtomsPopup>(), "btnBookAppointment");
            Tap(((ContentView)WaitFor(() => FindAll<AppointmentTypeView>().FirstOrDefault())).Content);
            // Waits until doctor 201's row is built, then calls its selection handler directly.
            WaitFor(() => FindAll<MedicalCenterDoctorListItemView>().FirstOrDefault(d => d.regularDoctorsModel.DoctorID == 201))
                .DoctorSelectionCommand(null, EventArgs.Empty);
            // Single fails the test if there is no Continue button or there are several.
            FindAll<Button>().Single(b => b.Text == "Continue").Command.Execute(null);
            Click(WaitForPage<DoctorAcceptanceCriteria>(), "btnBookAppointment");
            return ShownSlots();
        }

        /// <summary>
        /// Returns the booking page's view model once at least one time tile is shown; the view
        /// model itself goes back through WaitFor, whose result must be a non-null class.
        /// </summary>
        static BookAppointmentViewModel ShownSlots()
        {
            var vm = (BookAppointmentViewModel)WaitForPage<BookAppointmentPage>().BindingContext;
            WaitFor(() => TimeTiles().Any() ? vm : null);
            return vm;
        }

        /// <summary>
        /// Time tiles are recognised by shape: a tappable Label whose parent is a Frame.
        /// </summary>
        static IEnumerable<Label> TimeTiles() => FindAll<Label>().Where(l => l.GestureRecognizers.Count > 0 && l.Parent is Frame);

        /// <summary>
        /// Fails unless exactly one tile carries this text and the Book button is visible once it
        /// is tapped.
        /// </summary>
        static void BookTime(string time)
        {
            Tap(TimeTiles().Single(l => l.Text == time));
            var book = Find<Button>("BookAppointmentClick");
            Assert.True(book.IsVisible);
            book.Command.Execute(null);
        }

        /// <summary>
        /// The relation list fills after the page appears, so the row is waited for by name before
        /// its command runs.
        /// </summary>
        static SelectAppointmentViewModel Choose(string who)
        {
            var relation = (SelectAppointmentViewModel)WaitForPage<SelectAppointmentRelation>().BindingContext;
            var row = WaitFor(() => relation.RelativeModelList.FirstOrDefault(r => r.RelativeName == who));
            relation.BookerRelationCommand.Execute(row);
            return relation;
        }

        /// <summary>
        /// The disclaimer's description arrives after the popup opens; the command is run only once
        /// lblDescription has text.
        /// </summary>
        static void ConfirmFor(string who)
        {
            var relation = Choose(who);
            var disclaimer = WaitForPage<BookingDisclaimerPopup>();
            WaitFor(() => string.IsNullOrEmpty(disclaimer.FindByName<Label>("lblDescription").Text) ? null : disclaimer);
            relation.DisclaimerCommand.Execute(relation);
        }

        static void Done() => ((BookingSuccessViewModel)WaitForPage<BookingSuccessPage>().BindingContext).BookingSucessCommand.Execute(null);

        /// <summary>
        /// Joins the selected day with a tile's text in the h:mmtt form, so a tile reading 9:30AM
        /// gives that day at 09:30, matching what the server stores.
        /// </summary>
        static DateTime At(BookAppointmentViewModel vm, string time) =>
            DateTime.ParseExact($"{vm.SelectedDate:yyyy-M-d} {time}", "yyyy-M-d h:mmtt", System.Globalization.CultureInfo.InvariantCulture);

        [Fact]
        public void BookAndReschedule()
        {
            StartSignedIn();
            // Tom is added on the server side only; the app learns of him when the relation page
            // loads.
            user.Family.Add(new FamilyMemberRecord { FamilyMemberId = Store.NextId(), Relationship = 3, FirstName = "Tom", LastName = "Citizen", DateOfBirth = new DateTime(2015, 5, 1), Gender = 2 });

            var vm = OpenBookingPage();
            // Both times are read before booking, since the first one disappears once it is taken.
            string first = vm.TimeSlotList[0].TimeSlot1, second = vm.TimeSlotList[1].TimeSlot1;
            BookTime(first);
            // Tom chosen and his disclaimer dismissed, then Myself: the booking is the user's own.
            Choose("Tom");
            WaitForPage<BookingDisclaimerPopup>();
            Android.App.ActivityThread.BackPressed(Android.App.ActivityThread.Activities.Last());
            WaitForPage<SelectAppointmentRelation>();
            ConfirmFor("Myself");
            Assert.NotEqual("Tom", ((BookingSuccessViewModel)WaitForPage<BookingSuccessPage>().BindingContext).PatientName);
            Done();

            vm = OpenBookingPage();
            // The booked time is no longer offered on a second visit.
            Assert.DoesNotContain(first, TimeTiles().Select(l => l.Text));
            BookTime(second);
            ConfirmFor("Tom");
            Done();

            // Exactly one appointment per person is expected; a null FamilyMemberId marks the
            // user's own booking.
            var mine = Store.Appointments.Single(a => a.FamilyMemberId == null);
            var toms = Store.Appointments.Single(a => a.FamilyMemberId != null);
            // The booking carries doctor 201, appointment type 1 and the user's own name.
            Assert.Equal((At(vm, first), 201, 1, "Jane Citizen"), (mine.DateTime, mine.ResourceId, mine.AppointmentTypeId, mine.PatientName));
            Assert.Equal((At(vm, second), "Tom Citizen"), (toms.DateTime, toms.PatientName));
            // Booking records the practice and the doctor among the user's regulars.
            Assert.Contains(101, user.RegularLocations);
            Assert.Contains(201, user.RegularResources);

            // Reschedule: the upcoming appointment's details → Reschedule → another time.
            var upcoming = new AppointmentCarouselViewModel();
            // LoadData fetches from the server, so the appointment is waited for before its tap
            // command runs.
            upcoming.LoadData();
            WaitFor(() => upcoming.Items.OfType<FentaRia.Models.AppointmentModel>().FirstOrDefault(a => a.AppointmentID == mine.AppointmentId))
                .AppointmentTappedCommand.Execute(null);
            // On the appointment's details page, the one visible button with a command is
            // Reschedule.
            FindAll<Button>().Single(b => b.IsVisible && b.Command != null).Command.Execute(null);
            vm = ShownSlots();
            Assert.DoesNotContain(second, TimeTiles().Select(l => l.Text));
            // The last tile offered is taken as the new time.
            var later = TimeTiles().Last().Text;
            BookTime(later);
            // Its success page maps the practice where it is.
            ((BookingSuccessViewModel)WaitForPage<BookingSuccessPage>().BindingContext).MapCommand.Execute(null);
            Assert.StartsWith("geo:-33.8651,151.207", WaitFor(() => StandInDevice.Requests.LastOrDefault(r => r.Kind == "Map").Detail));
            Assert.Equal(At(vm, later), mine.DateTime);
            // Rescheduling moves the existing appointment instead of adding a third one.
            Assert.Equal(2, Store.Appointments.Count);
        }

        [Fact]
        public void BookFromIdsAlone_TakesTheFirstTypeAndTheNextDoctor()
        {
            // As a booking link opens it: a centre's id and no doctor.
            StartSignedIn();
            // The push is not awaited; WaitForPage pumps the main loop until the page is shown.
            Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(new BookAppointmentPage(101, 0));
            Click(WaitForPage<DoctorAcceptanceCriteria>(), "btnBookAppointment");
            var vm = ShownSlots();
            BookTime(vm.TimeSlotList[0].TimeSlot1);
            ConfirmFor("Myself");
            WaitForPage<BookingSuccessPage>();
            var booked = Store.Appointments.Single();
            // The first appointment type is used, and whichever doctor the page picked on its own
            // receives the booking.
            Assert.Equal((1, vm.SelectedDoctor.DoctorID, At(vm, vm.TimeSlotList[0].TimeSlot1)), (booked.AppointmentTypeId, booked.ResourceId, booked.DateTime));
        }

        [Fact]
        public void GuestContinuingToBook_IsAskedToSignInFirst()
        {
            // No token is stored first, so the app starts as a guest on the login page.
            StartApp();
            WaitForPage<FentaRia.Views.Login.LoginRegistrationPage>();
            Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(new MedicalCenterDetails(101));
            Click(WaitForPage<CovidSymtomsPopup>(), "btnBookAppointment");
            Tap(((ContentView)WaitFor(() => FindAll<AppointmentTypeView>().FirstOrDefault())).Content);
            WaitFor(() => FindAll<MedicalCenterDoctorListItemView>().FirstOrDefault()).DoctorSelectionCommand(null, EventArgs.Empty);
            FindAll<Button>().Single(b => b.Text == "Continue").Command.Execute(null);
            WaitForPage<GuestUserPopup>();
            // The guest is stopped before the booking page is pushed at all.
            Assert.DoesNotContain(Xamarin.Forms.Application.Current.MainPage.Navigation.ModalStack, p => p is BookAppointmentPage);
        }

        [Fact]
        public void BookATimeTakenMeanwhile_IsRefused()
        {
            StartSignedIn();
            var vm = OpenBookingPage();
            var time = vm.TimeSlotList[0].TimeSlot1;
            // The server locks the slot before the app books it; the assertion checks that the
            // lock was actually taken.
            Assert.NotNull(Store.Lock(101, 201, At(vm, time)));
            BookTime(time);
            WaitFor(() => Xamarin.Forms.Platform.Android.Dialogs.Open.FirstOrDefault(d => d.Message.StartsWith("Time slot already booked")));
            // The refusal leaves the user on the booking page, and the store stays empty.
            Assert.IsType<BookAppointmentPage>(FentaRia.AndroidHost.AppHost.CurrentPage);
            Assert.Empty(Store.Appointments);
        }
    }
}
