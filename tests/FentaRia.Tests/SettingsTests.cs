// Settings: the email and push switches kept on the server, and each practice's consent reached
// through the page's searchable list of practices.
using System;
using System.Linq;
using Acr.UserDialogs;
using FentaRia.AndroidHost;
using FentaRia.ContentViews;
using FentaRia.CustomControl;
using FentaRia.Models;
using FentaRia.Server;
using FentaRia.ViewModels;
using FentaRia.Views.Home;
using FentaRia.Views.PopupPages;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace FentaRia.Tests
{
    public class SettingsTests : AppTest
    {
        User SignedIn()
        {
            var user = Store.FindUserByEmail("jane.citizen@example.com");
            user.RegularLocations.AddRange(new[] { 102, 103 });
            Preferences.Set("Token", "Bearer " + Store.IssueAccessToken(user.Id));
            Preferences.Set("expiryDateTime", Store.AccessTokenSeconds.ToString());
            Preferences.Set("LoginTime", DateTime.Now.ToString());
            return user;
        }

        /// <summary>From the home page: the menu, then the drawer's Settings; waits for both loads.</summary>
        SettingsViewModel OpenSettings()
        {
            WaitFor(() => Xamarin.Forms.Application.Current.MainPage as HomePage);
            ((IButtonController)WaitFor(() => FindAll<ImageButton>().FirstOrDefault())).SendClicked();
            WaitForPage<DrawerPage>();
            var settings = (View)FindAll<Label>().Single(l => l.Text == "Settings").Parent;
            ((TapGestureRecognizer)settings.GestureRecognizers[0]).SendTapped(settings);
            var vm = (SettingsViewModel)WaitForPage<SettingsPage>().BindingContext;
            return WaitFor(() => vm.IsEmailFirstCall > 0 && vm.ListOfLocations != null && AppHost.CurrentPage is SettingsPage ? vm : null);
        }

        static ListView Practices => Find<ListView>("lstDefaultPractice");

        static string[] Shown => Practices.ItemsSource.Cast<SettingLocations>().Select(l => l.name).ToArray();

        static MedicalCentreSettingsViewModel OpenConsent(string name)
        {
            var cells = ((ITemplatedItemsView<Cell>)Practices).TemplatedItems;
            var row = ((ViewCell)cells.Single(c => ((SettingLocations)c.BindingContext).name == name)).View;
            ((TapGestureRecognizer)row.GestureRecognizers[0]).SendTapped(row);
            var vm = (MedicalCentreSettingsViewModel)WaitForPage<MedicalCentreSettingsView>().BindingContext;
            return WaitFor(() => vm.IsButtonEnable && AppHost.CurrentPage is MedicalCentreSettingsView ? vm : null);
        }

        static void Tick(string image) =>
            ((TapGestureRecognizer)Find<Image>(image).GestureRecognizers[0]).SendTapped(Find<Image>(image));

        [Fact]
        public void Settings_EmailsOffKeptAcrossRestart_ConsentChangesKept()
        {
            var user = SignedIn();
            StartApp();
            var vm = OpenSettings();
            Assert.True(Find<Switch>("switchEmail").IsToggled);

            // Emails off: sent after the view model's delay, and still off after a restart.
            Find<Switch>("switchEmail").IsToggled = false;
            WaitFor(() => user.SendEmails ? null : user, 15);
            Assert.True(user.SendNotifications);
            StartApp();
            OpenSettings();
            Assert.False(Find<Switch>("switchEmail").IsToggled);
            Assert.True(Find<Switch>("switchNotification").IsToggled);

            // A practice's consent: two choices turned off, updated, and found so when reopened.
            Assert.Equal(new[] { "Harbour City Medical Centre", "Newtown Family Practice", "Parramatta Medical Group" }, Shown);
            var consent = OpenConsent("Newtown Family Practice");
            Assert.True(consent.IsAppointmentReminder && consent.IsHealthAwareness && !consent.IsDontwant);
            Tick("checkAppointmentReminder");
            Tick("checkHealthAwareness");
            ((IButtonController)Find<Button>("btnUpdate")).SendClicked();
            WaitForPage<SettingsPage>();
            Assert.Contains(UserDialogs.Instance.Toasts, t => t.Message == "Consent updated successfully.");
            var kept = user.Consents[102];
            Assert.False(kept.AppointmentReminders || kept.HealthAwareness);
            Assert.True(kept.ClinicalCommunication && kept.ClinicalReminders);

            consent = OpenConsent("Newtown Family Practice");
            Assert.False(consent.IsAppointmentReminder || consent.IsHealthAwareness || consent.IsDontwant);
            Assert.True(consent.IsClinicCommunication && consent.IsClinicReminder);
        }

        [Fact]
        public void Settings_SearchPractices_NoMatchShowsEmptyList()
        {
            SignedIn();
            StartApp();
            OpenSettings();
            var search = Find<CustomeSearchContentView>("searchClinic").FindByName<NativeEntry>("nativeentry");

            search.Text = "NEWTOWN";
            Assert.Equal(new[] { "Newtown Family Practice" }, Shown);
            search.Text = "Dentist";
            Assert.Empty(Shown);
            search.Text = "";
            Assert.Equal(3, Shown.Length);
        }
    }
}
