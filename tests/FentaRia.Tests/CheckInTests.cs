// Notifications and check-in: arrival at the practice (its beacon heard) raises the local
// notification, stored in the notification list; the notification's tap, the list and a check-in
// push open check-in, naming its time, doctor and practice, which the server marks; the list
// deletes a notification; another beacon, or an appointment on another day, gives no check-in.
using System;
using System.Linq;
using Android.Bluetooth;
using FentaRia.AndroidHost;
using FentaRia.APIServices;
using FentaRia.Models;
using FentaRia.Persistence;
using FentaRia.Server;
using FentaRia.SQLiteDB;
using FentaRia.ViewModels.Notification;
using FentaRia.Views.Home;
using FentaRia.Views.Notifications;
using Plugin.LocalNotification;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace FentaRia.Tests
{
    public class CheckInTests : AppTest
    {
        Appointment Book(User user, DateTime when)
        {
            var a = new Appointment { AppointmentId = Store.NextId(), UserId = user.Id, LocationId = 101, ResourceId = 201, AppointmentTypeId = 1, DateTime = when, PatientName = "Jane Citizen" };
            lock (Store.Sync)
                Store.Appointments.Add(a);
            return a;
        }

        /// <summary>Signed in, the home page has fetched the appointments and the beacon service has connected.</summary>
        void StartAtHome(Appointment a)
        {
            StartApp();
            WaitForPage<MainPage>();
            WaitFor(() => LocalDBManager<AppointmentDetails>.Instance.ReadListOfData().FirstOrDefault(x => x.appointmentId == a.AppointmentId));
            WaitFor(() => Preferences.Get("BeaconUUID", null));
            Pump();
        }

        static void Pump(double seconds = 0.5) => AppHost.RunUntil(() => false, TimeSpan.FromSeconds(seconds));

        static NotificationRequest Arrival(int shownBefore) =>
            NotificationCenter.Current.ShownRequests.Skip(shownBefore).FirstOrDefault(r => r.Title == "You have arrived. Check-in Now");

        /// <summary>The check-in page for this appointment, naming its time, doctor and practice, once the server has allowed check-in.</summary>
        void CheckInAllowed(Appointment a)
        {
            var page = WaitForPage<CheckInNotificationPage>();
            WaitFor(() => PopupNavigation.Instance.PopupStack.Count == 0 && page.viewModel.IsCheckInEnabled ? page : null);
            Assert.Equal(("Today " + a.DateTime.ToString("h.mm tt") + " ", Store.FindResource(a.ResourceId).Name, Store.FindLocation(a.LocationId).Name),
                (page.FindByName<Label>("timing").Text, page.FindByName<Label>("doctorname").Text, page.FindByName<Label>("lblMedicalPracticeName").Text));
        }

        [Fact]
        public void CheckIn_OnArrival_FromNotificationTapListAndPush()
        {
            var user = StoreSignIn();
            var a = Book(user, DateTime.Today.AddHours(23).AddMinutes(59));
            var tomorrow = Book(user, DateTime.Today.AddDays(1).AddHours(9));
            StartAtHome(a);

            // Another beacon is not the practice's: nothing happens.
            var shown = NotificationCenter.Current.ShownRequests.Count;
            BluetoothLeDevice.ReportBeacon(Guid.NewGuid().ToString(), 1, 1);
            Pump();
            Assert.Null(Arrival(shown));
            Assert.Empty(LocalDBManager<UserNotification>.Instance.ReadListOfData());

            // The practice's beacon: the arrival notification, shown once and stored.
            BluetoothLeDevice.ReportBeacon(Store.Seed.BeaconUUID, 1, 2);
            WaitFor(() => Arrival(shown));
            // Only today's appointment is notified.
            var stored = Assert.Single(LocalDBManager<UserNotification>.Instance.ReadListOfData());
            Assert.Equal((6, a.AppointmentId, "false"), (stored.NotificationType, stored.AppointmentId, stored.ReadUnreadStatus));

            // The arrival notification tapped: check-in, and the notification is read.
            NotificationCenter.Current.Tap(Arrival(shown).NotificationId);
            CheckInAllowed(a);
            Assert.Equal("true", LocalDBManager<UserNotification>.Instance.ReadListOfData().Single().ReadUnreadStatus);

            // A check-in push tapped: the app opens on check-in for that appointment.
            StartApp(a.AppointmentId.ToString(), ((int)NotificationType.CheckInAvailable).ToString());
            CheckInAllowed(a);

            // A check-in push for an appointment on another day: the page offers no check-in.
            StartApp(tomorrow.AppointmentId.ToString(), ((int)NotificationType.CheckInAvailable).ToString());
            var other = WaitForPage<CheckInNotificationPage>();
            WaitFor(() => PopupNavigation.Instance.PopupStack.Count == 0 && !other.viewModel.IsCheckInEnabled ? other : null);
            Assert.False(other.FindByName<Button>("mtBtnBookAppointment").IsVisible);
            Assert.Equal("Your appointment date time is passed.", other.FindByName<Label>("txtcheck").Text);

            // A reminder push of another kind tapped: the app opens on the home page.
            StartApp(a.AppointmentId.ToString(), ((int)NotificationType.AppointmentReminder).ToString());
            WaitFor(() => Application.Current.MainPage as HomePage);

            // The bell's list holds it back until its time, then lists it; opening it checks in.
            App.NavigateToHomePage();
            WaitFor(() => Application.Current.MainPage as HomePage);
            TapBell();
            Assert.Empty(WaitForPage<NotificationPage>().FindByName<CollectionView>("notificationList").ItemsSource.Cast<object>());
            WaitFor(() => DateTime.Parse(stored.DateTime) <= DateTime.Now ? stored : null, 15);
            Application.Current.MainPage.Navigation.PopModalAsync();
            TapBell();
            var list = WaitForPage<NotificationPage>().FindByName<CollectionView>("notificationList");
            list.SelectedItem = Assert.Single(list.ItemsSource.Cast<UserNotification>());
            CheckInAllowed(a);
            ((IButtonController)Find<Button>("mtBtnBookAppointment")).SendClicked();
            var dialog = WaitFor(() => Dialogs.Open.FirstOrDefault(d => d.Title.StartsWith("You are checked in")));
            dialog.Answer("OK");
            Assert.True(a.CheckedIn);
            Assert.False(tomorrow.CheckedIn);

            // Back on the list, the notification swiped away is deleted.
            Application.Current.MainPage.Navigation.PopModalAsync();
            var listVm = (NotificationViewModel)WaitForPage<NotificationPage>().BindingContext;
            listVm.NotificationDeleteCommand.Execute(Assert.Single(listVm.UserNotification));
            Assert.True(listVm.IsNoNotificationList);
            Assert.Empty(LocalDBManager<UserNotification>.Instance.ReadListOfData());
        }

        /// <summary>The home header's bell (App's NavigationBarTemplate on the home tab).</summary>
        static void TapBell() =>
            ((IButtonController)WaitFor(() => FindAll<ImageButton>().FirstOrDefault(b => (b.Source as FileImageSource)?.File == "icon_bell"))).SendClicked();
    }
}
