// The remaining jobs of the screens: request help, share, app links, call backs (a centre's and
// customer service's), specialist referrals with the PDF download, and the hidden environment switch.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FentaRia.AndroidHost;
using FentaRia.Helpers;
using FentaRia.Interfaces;
using FentaRia.ViewModels.BookingAppointment;
using FentaRia.ViewModels.DoctorDetails;
using FentaRia.Views.DoctorDetails;
using FentaRia.Views.Home;
using FentaRia.Views.Login;
using FentaRia.Views.PopupPages;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace FentaRia.Tests
{
    /// <summary>
    /// Covers the remaining flows: help contacts, sharing, incoming app links, call-back requests,
    /// specialist referrals and the environment switch. Each test starts the app over the seeded
    /// Store and acts on live views. Device effects are read from StandInDevice.Requests as (Kind,
    /// Detail) pairs. Waits use WaitFor / WaitForPage and Settled, which runs the main loop for 300
    /// ms before reading the current page. Request is shared by both call-back tests: it fills the
    /// name and mobile through focus changes, scrolls to tomorrow's slots and submits. The local
    /// Tap also accepts a Span.
    /// </summary>
    public class OtherJobsTests : AppTest
    {
        /// <summary>
        /// The base app link: tests add a suffix such as ?202/4, and shared texts must end with the
        /// link.
        /// </summary>
        const string Link = "https://link.appointments.example/AzTxCooSVGc2Sr439";

        [Fact]
        public void RequestHelp_FromLoginPage_MailsAndDials()
        {
            // Nothing is signed in here, so the login page is the first page shown.
            StandInDevice.Requests.Clear();
            StartApp();
            Tap(WaitForPage<LoginRegistrationPage>().FindByName<Image>("imgNeedHelp1"));
            var help = WaitForPage<RequestHelpPopup>();
            // The address is a span inside a formatted label, so the label is found by its spans;
            // the tap goes to the label's own recognizer and must produce a mailto: launch.
            Tap(FindAll<Label>().Single(l => l.FormattedText?.Spans.Any(s => s.Text == "support@helpdesk.example") == true));
            WaitFor(() => StandInDevice.Requests.Contains(("Launcher", "mailto:support@helpdesk.example")) ? "" : null);
            // Here the recognizer sits on a Span named HelpMobileNumber_Tapped, which is why Tap
            // takes any Element and not just a View.
            Tap(help.FindByName<Span>("HelpMobileNumber_Tapped"));
            WaitFor(() => StandInDevice.Requests.Contains(("PhoneDialer", "tel:1800 000 000")) ? "" : null);
            // Neither contact action navigates away: the login page is still current.
            Assert.IsType<LoginRegistrationPage>(AppHost.CurrentPage);
        }

        [Fact]
        public void Share_AppFromDrawer_AndDoctor_CarryTheLink()
        {
            StandInDevice.Requests.Clear();
            StoreSignIn();
            StartApp();
            OpenDrawerItem("Share app");
            // Until a Share request exists, FirstOrDefault gives a default tuple whose Detail is
            // null, so WaitFor keeps polling.
            WaitFor(() => StandInDevice.Requests.FirstOrDefault(r => r.Kind == "Share").Detail);
            // EndsWith checks only the closing words, a newline and the link.
            Assert.EndsWith("with the FentaRia App.\n" + Link, StandInDevice.Requests.Single(r => r.Kind == "Share").Detail);

            // Restarting with a suffix opens a doctor's page directly, and the doctor's share text
            // carries the same suffix.
            StartApp(link: Link + "?202/4");
            var doctor = (DoctorDetailsViewModel)WaitForPage<DoctorDetailsPage>(20).BindingContext;
            // The doctor's name loads after the page appears, so the share runs only once
            // DoctorFullName is set.
            WaitFor(() => doctor.DoctorFullName);
            doctor.Share_Tapped.Execute(null);
            Assert.Contains(("Share", $"Doctor Details: See your GP, easily! Download and book your appointment with Dr Ben Okafor using the FentaRia App.\n{Link}?202/4"), StandInDevice.Requests);
        }

        [Fact]
        public void AppLink_OpensPracticeOrDoctorOverHome()
        {
            StoreSignIn();
            // The ?101/1 suffix opens location 101's page as the top modal over home; its name is
            // checked once the view model has loaded it.
            StartApp(link: Link + "?101/1");
            var practice = WaitFor(() => TopModal() as MedicalCenterDetails, 20);
            Assert.Equal("Harbour City Medical Centre", WaitFor(() => ((DoctorDetailsViewModel)practice.BindingContext).lblMedicalPracticeNameText));

            StartApp(link: Link + "?203/4");
            var doctor = WaitFor(() => TopModal() as DoctorDetailsPage, 20);
            Assert.Equal("Dr Priya Raman", WaitFor(() => ((DoctorDetailsViewModel)doctor.BindingContext).DoctorFullName));

            // A booking link: the practice's booking page with that doctor's free times.
            Store.Clock = () => DateTime.Today.AddDays(1);
            // With Store.Clock one day ahead, a three-part suffix opens the booking page, and its
            // last part matches the selected doctor's ID, 201.
            StartApp(link: Link + "?101/3/201");
            var booking = (BookAppointmentViewModel)WaitFor(() => TopModal() as BookAppointmentPage, 20).BindingContext;
            // Free times arrive after the page, so the test waits for a first slot before checking
            // the doctor.
            WaitFor(() => booking.TimeSlotList?.FirstOrDefault(), 20);
            Assert.Equal(201, booking.SelectedDoctor.DoctorID);
        }

        [Fact]
        public void RequestCallBack_FromCentrePhoneSheet_ShowsSuccess()
        {
            StoreSignIn();
            StartApp();
            WaitForPage<MainPage>(20);
            Tap(FindAll<Label>().First(l => l.Text == "Book"));
            ((IButtonController)WaitForPage<CovidSymtomsPopup>().FindByName<Button>("btnBookAppointment")).SendClicked();
            ((DoctorDetailsViewModel)WaitForPage<MedicalCenterDetails>().BindingContext).BtnPhoneClickedCommand.Execute(null);
            // The phone command on the centre's view model opens the action sheet with its
            // call-back option.
            WaitForPage<CustomDisplayActionSheetPopup>();
            // After Request Callback the centre's flow asks the symptoms question again before the
            // call-back page opens.
            Tap(FindAll<Label>().Single(l => l.Text == "Request Callback"));
            // The centre's page model asks the same symptoms question here.
            ((IButtonController)WaitForPage<CovidSymtomsPopup>().FindByName<Button>("btnBookAppointment")).SendClicked();
            var page = WaitForPage<RequestCallBackPage>();
            // An already spaced number is accepted, so the field shows its tick.
            Assert.True(MobileAccepted(page, "0412 345 678"));
            // Request scrolls to slot index 1, which the success popup reports as Tomorrow from
            // 9am to 11am, with the trailing space kept.
            var success = Request(page, "Jane Citizen");
            Assert.Equal("You will receive a call back from Harbour City Medical Centre", success.FindByName<Span>("txtMessage").Text);
            Assert.Equal("Tomorrow", success.FindByName<Label>("txtDay").Text);
            Assert.Equal("9am - 11am ", success.FindByName<Label>("txtTime").Text);
        }

        [Fact]
        public void RequestCallBack_CustomerService_EmptyNameStoppedThenSent()
        {
            StoreSignIn();
            StartApp();
            var main = WaitForPage<MainPage>(20);
            // Customer service's Call option sits in the main page's floating menu named
            // MenuOption, not in the drawer.
            var call = Descendants(main.FindByName<FloatingActionPage>("MenuOption")).OfType<Label>().Single(l => l.Text == "Call");
            Tap(call);
            WaitForPage<CallIpnPopup>();
            Tap(FindAll<Label>().Single(l => l.Text == "Request Callback"));
            var page = WaitForPage<RequestCallBackIPNPage>();
            // A local mobile, spaced by the field as it is typed: "0412 345 678".
            Assert.True(MobileAccepted(page, "0412345678"));

            // An empty name opens no success popup, so Request returns null after its two-second
            // wait.
            Assert.Null(Request(page, ""));
            // The predicate form of Assert.Single requires exactly one label with this message
            // among all views.
            Assert.Single(FindAll<Label>(), l => l.Text == "Please enter the full name ");

            var success = Request(page, "Jane Citizen");
            Assert.Equal("You will receive a call back from FentaRia Customer Service", success.FindByName<Span>("txtMessage").Text);
            ((IButtonController)FindAll<Button>().Single(b => b.Text == "OK")).SendClicked();
            // After OK the popup closes, and once the loop settles the main page is current again.
            WaitFor(() => Settled() as MainPage);
        }

        [Fact]
        public void SpecialistReferrals_FromDrawer_DownloadsThePdf()
        {
            StoreSignIn();
            StartApp();
            OpenDrawerItem("Specialist referrals");
            var list = WaitForPage<SpecialistReferralsList>();
            // The list is read from the view model's SpecialityRefferelaList; the seed holds four
            // referrals.
            var referrals = ((DoctorDetailsViewModel)list.BindingContext).SpecialityRefferelaList;
            Assert.Equal(4, referrals.Count);
            // A ListView's cells are reached through TemplatedItems; index 1 is the second
            // referral, whose profession is checked on the details page.
            var cell = ((ViewCell)((ITemplatedItemsView<Cell>)list.FindByName<ListView>("lstReffrerals")).TemplatedItems[1]).View;
            Tap(cell);
            var details = WaitForPage<ReferalsDetailsPage>();
            Assert.Equal("Radiologist", ((DoctorMedicalDetails)details.BindingContext).Profession);

            ((IButtonController)FindAll<Button>().Single(b => b.Text == "Download")).SendClicked();
            // Download returns to the list page once the file is written.
            WaitForPage<SpecialistReferralsList>();
            // The file is written under DataFolder/sdcard/FentaRiaDocs; Single() requires exactly
            // one PDF there, and its bytes must equal the test's Assets/sample.pdf.
            var saved = Directory.GetFiles(Path.Combine(DataFolder, "sdcard", "FentaRiaDocs"), "*.pdf").Single();
            Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Assets", "sample.pdf")), File.ReadAllBytes(saved));
            // The success toast is read from Acr.UserDialogs' shared instance.
            Assert.Contains(Acr.UserDialogs.UserDialogs.Instance.Toasts, t => t.Message == "pdf file downloaded successfully.");
        }

        [Fact]
        public void EnvironmentSwitch_ThreeTapsOnVersion_UatWithTestClinics_SignsOut()
        {
            StoreSignIn();
            StartApp();
            // With null, only the drawer opens, so its version button can be reached.
            OpenDrawerItem(null);
            // The version is the only LongPressButton; three clicks in a row open the environment
            // popup.
            var version = FindAll<LongPressButton>().Single();
            for (int i = 0; i < 3; i++)
                ((IButtonController)version).SendClicked();
            var popup = WaitForPage<AppEnvironmentChangePopup>();
            // Tapping UATRadioImg and then TestClinicCheck chooses UAT with test clinics before
            // Submit.
            Tap(popup.FindByName<Image>("UATRadioImg"));
            Tap(popup.FindByName<Image>("TestClinicCheck"));
            ((IButtonController)FindAll<Button>().Single(b => b.Text == "Submit")).SendClicked();

            // Submitting signs the user out: the login page becomes current, ProdEnabled is false,
            // IsTestClinicEnabled is stored as "true" and Token is emptied.
            WaitFor(() => Settled() as LoginRegistrationPage, 20);
            Assert.False(Settings.ProdEnabled);
            Assert.Equal("true", Preferences.Get("IsTestClinicEnabled", ""));
            Assert.Equal("", Preferences.Get("Token", ""));
        }

        /// <summary>The home page's menu, then the drawer's row with this text (none: the drawer alone).</summary>
        static void OpenDrawerItem(string text)
        {
            // The menu is the first ImageButton once HomePage is the main page.
            WaitFor(() => Application.Current.MainPage as HomePage, 20);
            ((IButtonController)WaitFor(() => FindAll<ImageButton>().FirstOrDefault())).SendClicked();
            WaitForPage<DrawerPage>();
            // The recognizer sits on the row, the label's parent, so the parent is tapped.
            if (text != null)
                Tap((View)FindAll<Label>().Single(l => l.Text == text).Parent);
        }

        /// <summary>
        /// A call-back page: the name and mobile typed (each field focused and left), tomorrow's
        /// slots scrolled to, then [Request Callback]; the success popup, or null if none opens.
        /// </summary>
        static CallBackSucessPopup Request(Page page, string name)
        {
            // Both fields are found by their placeholders.
            var fullName = Descendants(page).OfType<Entry>().Single(e => e.Placeholder == "Full Name");
            var mobile = Descendants(page).OfType<Entry>().Single(e => e.Placeholder == "Mobile Number");
            // Each field is focused before its text is set and unfocused after, raising Focused
            // and Unfocused as typing on a device would, so handlers tied to entering and leaving
            // a field run.
            Focus(fullName, true);
            fullName.Text = name;
            Focus(fullName, false);
            Focus(mobile, true);
            // The mobile sent is always this international form, whatever MobileAccepted typed
            // earlier.
            mobile.Text = "+61 412 345 678";
            Focus(mobile, false);
            // WaitFor returns once the carousel has an ItemsSource, so this only waits for the
            // slots to load.
            WaitFor(() => Descendants(page).OfType<CarouselView>().Single().ItemsSource).GetEnumerator();
            // The scroll event centred on index 1 chooses the second day, shown as Tomorrow on
            // success.
            Descendants(page).OfType<CarouselView>().Single().SendScrolled(new ItemsViewScrolledEventArgs { CenterItemIndex = 1 });
            var button = Descendants(page).OfType<Button>().Single(b => b.Text == "Request Callback");
            ((IButtonController)button).SendClicked();
            // The loop runs for at most two seconds; if no success popup is current by then, the
            // as cast gives null.
            AppHost.RunUntil(() => AppHost.CurrentPage is CallBackSucessPopup, TimeSpan.FromSeconds(2));
            return AppHost.CurrentPage as CallBackSucessPopup;
        }

        /// <summary>A mobile typed key by key into the page's field; whether the field's tick then shows.</summary>
        static bool MobileAccepted(Page page, string keys)
        {
            // The field is emptied first, then each key is appended so every text change sees one
            // more character, as when a user types.
            var mobile = Descendants(page).OfType<Entry>().Single(e => e.Placeholder == "Mobile Number");
            mobile.Text = "";
            foreach (var key in keys)
                mobile.Text += key;
            // The tick is the single Image in the field's parent Grid.
            return ((Grid)mobile.Parent).Children.OfType<Image>().Single().IsVisible;
        }

        /// <summary>What the platform does when the user moves into or out of a field.</summary>
        static void Focus(VisualElement element, bool focused) =>
            ((IVisualElementController)element).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, focused);

        /// <summary>The page shown once the main loop has run its pending work.</summary>
        static Page Settled()
        {
            // The condition is never true, so the loop always runs the full 300 ms before the page
            // is read.
            AppHost.RunUntil(() => false, TimeSpan.FromMilliseconds(300));
            return AppHost.CurrentPage;
        }

        /// <summary>Once the main loop has settled: the top modal page over the home page.</summary>
        static Page TopModal() =>
            Settled() != null && Application.Current.MainPage is HomePage home ? home.Navigation.ModalStack.LastOrDefault() : null;

        static void Tap(Element element)
        {
            // A View uses its own recognizers and anything else is cast to Span; for a Span with
            // no Command, SendTapped gets null as its view.
            var tap = (element is View v ? v.GestureRecognizers : ((Span)element).GestureRecognizers).OfType<TapGestureRecognizer>().First();
            if (tap.Command != null)
                tap.Command.Execute(tap.CommandParameter);
            else
                tap.SendTapped(element as View);
        }

        /// <summary>
        /// Same depth-first logical walk as the other test classes: each child comes before its own
        /// descendants.
        /// </summary>
        static IEnumerable<Element> Descendants(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(c => Descendants(c).Prepend(c));
    }
}
