// Upcoming and past appointments: the home carousel and its "see more" tile, the Upcoming/Past
// lists with their paging, a card's Add To Calendar and Cancel, and the empty lists.
using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using FentaRia.AndroidHost;
using FentaRia.ContentViews;
using FentaRia.Models;
using FentaRia.Server;
using FentaRia.ViewModels.Home;
using FentaRia.Views.BookAppointment;
using FentaRia.Views.Home;
using FentaRia.Views.PopupPages;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace FentaRia.Tests
{
    /// <summary>
    /// Each test signs a user into the shared Store and books appointments there directly. It then
    /// starts the app and drives its pages through gestures and commands, polling with WaitFor
    /// until the asynchronous loads settle.
    /// </summary>
    public class AppointmentsTests : AppTest
    {
        User SignedIn()
        {
            var user = StoreSignIn();
            return user;
        }

        Appointment Book(User user, DateTime when)
        {
            // Location 101 is the practice that later assertions check by name, address, map point
            // and favourite status.
            var a = new Appointment { AppointmentId = Store.NextId(), UserId = user.Id, LocationId = 101, ResourceId = 201, AppointmentTypeId = 1, DateTime = when, PatientName = "Jane Citizen" };
            // Writes to the Store are made under Store.Sync, as is every change the tests make to
            // shared booking data.
            lock (Store.Sync)
                Store.Appointments.Add(a);
            return a;
        }

        /// <summary>
        /// Card dates in display order, without the see-more tile, so they can be compared directly
        /// with the sorted booking times.
        /// </summary>
        static List<DateTime> Times(AppointmentCarouselViewModel vm) =>
            vm.Items.Cast<AppointmentModel>().Where(a => !a.IsSeeMore).Select(a => a.DateTime).ToList();

        /// <summary>
        /// The ListView sits inside the named GenericListView, so the lookup goes through it.
        /// </summary>
        static ListView List(Page page, string name) => page.FindByName<GenericListView>(name).FindByName<ListView>("ListView");

        /// <summary>The card the list's template makes for item i, as the list shows it.</summary>
        static T Card<T>(ListView list, int i) where T : View => (T)((ViewCell)((ITemplatedItemsView<Cell>)list).TemplatedItems[i]).View;

        [Fact]
        public void Appointments_ListedInOrderPaged_AddedToCalendar_Cancelled()
        {
            var user = SignedIn();
            var today = DateTime.Today;
            // Booked out of order: eight to come, two past.
            var future = Enumerable.Range(1, 8).Reverse().Select(d => Book(user, today.AddDays(d).AddHours(10)).DateTime).ToList();
            var past = new[] { -5, -2 }.Select(d => Book(user, today.AddDays(d).AddHours(9)).DateTime).ToList();
            // Sorting only after booking leaves the Store in booking order while future holds the
            // ascending order the lists must show.
            future.Sort();

            StartApp();
            var carousel = WaitForPage<MainPage>().ViewModel.UpcomingAppointmentCarousel;
            // WaitFor returns once its lambda gives non-null, so mapping false to null polls until
            // the first load arrives.
            WaitFor(() => carousel.Items.Count > 0 ? carousel : null);
            // The first six to come, then the "see more" tile, which opens the lists.
            Assert.Equal(future.Take(6), Times(carousel));
            // With eight upcoming bookings the carousel holds six cards, and the see-more tile
            // comes last.
            var seeMore = (AppointmentModel)carousel.Items.Last();
            Assert.True(seeMore.IsSeeMore);
            seeMore.SeeMoreLinkTapped.Execute(null);

            var page = WaitForPage<UpcomingAndPastAppointmentsTabbedPage>();
            var vm = (UpcomingAndPastAppointmentsPageViewModel)page.BindingContext;
            var upcoming = vm.UpcomingAppointmentCarouselViewModel;
            WaitFor(() => upcoming.Items.Count == 6 ? upcoming : null);
            // Reaching the last card loads the next page.
            var list = List(page, "UpcomingListView");
            ((IListViewController)list).SendCellAppearing(((ITemplatedItemsView<Cell>)list).TemplatedItems[5]);
            // Appearing of index 5, the sixth and last loaded card, asks for the next page, which
            // brings the remaining two bookings for a total of eight.
            WaitFor(() => upcoming.Items.Count == 8 ? upcoming : null);
            Assert.Equal(future, Times(upcoming));

            // The Past tab swaps the two lists' visibility flags rather than opening a page.
            vm.PastTabCommand.Execute(null);
            Assert.True(vm.IsPastListVisible);
            Assert.False(vm.IsUpComingListVisible);
            var pastList = WaitFor(() => vm.PastAppointmentCarouselViewModel.Items.Count == 2 ? vm.PastAppointmentCarouselViewModel : null);
            // Past bookings are listed newest first, so -2 days comes before -5.
            Assert.Equal(past.OrderByDescending(d => d), Times(pastList));
            Assert.IsType<PastAppointmentView>(Card<View>(List(page, "PastListView"), 0));
            // Switches back so the upcoming list, and the card taken from it, are the ones on
            // screen for the taps below.
            vm.UpComingTabCommand.Execute(null);

            // Add To Calendar on the first card: the device's calendar gets its time and place.
            var card = Card<UpcomingAppointmentView>(list, 0);
            card.FindByName<Label>("lblAddToCalendar").GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(card);
            var calendar = WaitFor(() => StandInDevice.Requests.LastOrDefault(r => r.Kind == "Calendar").Detail);
            Assert.Contains(future[0].ToString("yyyy-MM-dd HH:mm"), calendar);
            Assert.Contains("Harbour City Medical Centre, 120 George Street", calendar);

            // The place's pin opens the map; the card opens its details, and Back returns to the list.
            card.FindByName<Image>("btnLocation").GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(card);
            Assert.StartsWith("geo:-33.8651,151.207", WaitFor(() => StandInDevice.Requests.LastOrDefault(r => r.Kind == "Map").Detail));
            // The card's only Frame with a gesture recognizer is its tappable body.
            Descendants(card).OfType<Frame>().Single(f => f.GestureRecognizers.Count > 0).GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(card);
            var details = WaitForPage<UpcomingPastAppointmentDetails>();
            // The details page receives the list's own model object, not a copy.
            Assert.Same(upcoming.Items[0], details.Appointment);
            // Its date and time as the booking success page writes them, e.g. "Tue, 5th May 26 - 10:00AM".
            var suffix = (future[0].Day % 10, future[0].Day / 10) switch { (1, not 1) => "st", (2, not 1) => "nd", (3, not 1) => "rd", _ => "th" };
            Assert.Contains(FindAll<Label>(), l => l.Text == future[0].ToString("ddd, d") + suffix + future[0].ToString(" MMMM yy - h:mmtt"));
            // Its bookmark marks the practice a favourite on the server, a second tap unmarks it; its share hands the device the link.
            var bookmark = FindAll<Image>().Single(i => i.GestureRecognizers.Count > 0);
            bookmark.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(bookmark);
            // Waits until the user's favourites, the carousel's static list and the filled icon
            // all agree and no popup is left open.
            WaitFor(() => user.RegularLocations.Contains(101) && RegularPracticesCarouselViewModel.IsInRegularList(101) && bookmark.Source is FileImageSource { File: "bookmark_filled.png" } && PopupNavigation.Instance.PopupStack.Count == 0 ? details : null);
            bookmark.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(bookmark);
            // Count == 0 holds only because this user had no other favourites before the first
            // tap.
            WaitFor(() => user.RegularLocations.Count == 0 && bookmark.Source is FileImageSource { File: "bookmark.png" } && PopupNavigation.Instance.PopupStack.Count == 0 ? details : null);
            ((IButtonController)((StackLayout)bookmark.Parent).Children.OfType<ImageButton>().Last()).SendClicked();
            // The share button is the last ImageButton next to the bookmark; its text gives the
            // practice and date, with the link on its own line.
            var shared = WaitFor(() => StandInDevice.Requests.LastOrDefault(r => r.Kind == "Share").Detail);
            Assert.Contains("at Harbour City Medical Centre, on " + future[0].ToString("ddd, d") + suffix, shared);
            Assert.Contains("\nhttps://link.appointments.example/", shared);
            // Pressing back on the topmost activity plays the part of the hardware Back button.
            Android.App.ActivityThread.BackPressed(Android.App.ActivityThread.Activities.Last());
            WaitFor(() => AppHost.CurrentPage == page ? page : null);
            // Its own back button at the top closes it as well.
            Descendants(card).OfType<Frame>().Single(f => f.GestureRecognizers.Count > 0).GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(card);
            // Reopens the details; the first ImageButton on the page is its top back button.
            WaitForPage<UpcomingPastAppointmentDetails>();
            ((IButtonController)FindAll<ImageButton>().First()).SendClicked();
            WaitFor(() => AppHost.CurrentPage == page ? page : null);

            // Cancel the first: Yes in the popup, then it is gone from the list and the server.
            var first = ((AppointmentModel)upcoming.Items[0]).AppointmentID;
            ((IButtonController)card.FindByName<Button>("btnCancel")).SendClicked();
            // The popup's Yes button is found by its text.
            WaitForPage<CancelAppointmentPopup>();
            ((IButtonController)FindAll<Button>().Single(b => b.Text == "Yes")).SendClicked();
            // After a cancel the list reloads to six again, with the seventh booking moving up, so
            // the count alone cannot show the removal; the id check does.
            WaitFor(() => upcoming.Items.Count == 6 && upcoming.Items.Cast<AppointmentModel>().All(a => a.AppointmentID != first) ? upcoming : null);
            Assert.Equal(future.Skip(1).Take(6), Times(upcoming));
            // The Store keeps the record and marks it Cancelled instead of deleting it.
            Assert.True(Store.Appointments.Single(a => a.AppointmentId == first).Cancelled);
            Assert.Contains(UserDialogs.Instance.Toasts, t => t.Message == "Appointment has been canceled.");
            // The cancel leaves the user on the tabbed page.
            Assert.Same(page, AppHost.CurrentPage);
        }

        [Fact]
        public void Appointments_NoBookings_ShowEmptyMessages()
        {
            SignedIn();
            StartApp();
            var main = WaitForPage<MainPage>();
            var carousel = main.ViewModel.UpcomingAppointmentCarousel;
            // An empty carousel never gets items, so the test waits for the load to finish
            // instead.
            WaitFor(() => carousel.HasDataLoaded && !carousel.IsBusy ? carousel : null);
            Assert.False(carousel.IsCarouselViewVisible);

            // The floating menu's Appointments.
            var menu = main.FindByName<FloatingActionPage>("MenuOption");
            // The menu entry is found by its label text among all the floating menu's descendants.
            var appointments = Descendants(menu).OfType<Label>().Single(l => l.Text == "Appointments");
            appointments.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(appointments);
            var page = WaitForPage<UpcomingAndPastAppointmentsTabbedPage>();
            var vm = (UpcomingAndPastAppointmentsPageViewModel)page.BindingContext;
            // Each tuple gives a list's name, its view model and the message that list must show
            // when empty.
            foreach (var (name, list, message) in new[] { ("UpcomingListView", vm.UpcomingAppointmentCarouselViewModel, "You have no upcoming appointments"), ("PastListView", vm.PastAppointmentCarouselViewModel, "You have no past appointments") })
            {
                WaitFor(() => list.ShowEmptyDataMessage ? list : null);
                // Single throws unless exactly one visible label shows the message, which serves
                // as the assertion.
                Descendants(page.FindByName<GenericListView>(name)).OfType<Label>().Single(l => l.IsVisible && l.Text == message);
                Assert.False(List(page, name).IsVisible);
            }
        }

        [Fact]
        public void Appointments_CancelRefused_ShowsErrorAndRefreshes()
        {
            var booking = Book(SignedIn(), DateTime.Today.AddDays(2).AddHours(10));
            StartApp();
            var carousel = WaitForPage<MainPage>().ViewModel.UpcomingAppointmentCarousel;
            var card = (AppointmentModel)WaitFor(() => carousel.Items.FirstOrDefault());

            // The practice cancels it meanwhile, so the server refuses the user's cancel.
            lock (Store.Sync)
                booking.Cancelled = true;
            card.CancelTappedCommand.Execute(null);
            WaitForPage<CancelAppointmentPopup>();
            ((IButtonController)FindAll<Button>().Single(b => b.Text == "Yes")).SendClicked();
            // WaitFor returns the toast once it appears, so a missing error toast times out.
            WaitFor(() => UserDialogs.Instance.Toasts.FirstOrDefault(t => t.Message == "An error has occurred. The appointment has not been canceled."));
            // The refresh then finds no upcoming booking, because the only one is now cancelled.
            WaitFor(() => carousel.ShowEmptyDataMessage ? carousel : null);
            Assert.False(carousel.IsCarouselViewVisible);
        }

        /// <summary>
        /// Walks the logical tree depth-first, yielding each child before its own descendants.
        /// </summary>
        static IEnumerable<Element> Descendants(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(c => Descendants(c).Prepend(c));
    }
}
