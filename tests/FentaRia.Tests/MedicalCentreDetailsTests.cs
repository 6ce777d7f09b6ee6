// A medical centre's details (from the floating Book button's default practice): its types, its
// doctors for a chosen type, today's opening state, the doctor filter, the contact actions, and a
// doctor's details with the doctor's practices.
using System;
using System.Collections.Generic;
using System.Linq;
using FentaRia.AndroidHost;
using FentaRia.ContentViews;
using FentaRia.ViewModels.DoctorDetails;
using FentaRia.ViewModels.Home;
using FentaRia.Views.DoctorDetails;
using FentaRia.Views.Home;
using FentaRia.Views.PopupPages;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace FentaRia.Tests
{
    /// <summary>
    /// Drives the medical-centre page end to end through its live views and view models. Each test
    /// changes the shared Store, then OpenDefaultPractice signs in, starts the app, taps the home
    /// screen's Book label and passes the symptoms popup. Controls are then found by name and
    /// checked. Taps and clicks are fed straight into gesture recognizers and button controllers,
    /// and WaitFor / WaitForPage poll until the page's asynchronous loading has produced the
    /// expected view. Store edits must come before OpenDefaultPractice, because the page reads
    /// opening hours and appointment types as it loads. Device actions are read afterwards from
    /// StandInDevice.Requests, which OpenDefaultPractice clears first.
    /// </summary>
    public class MedicalCentreDetailsTests : AppTest
    {
        [Fact]
        public void MedicalCentreAndDoctorDetails()
        {
            // Open all day today, so the state shown does not depend on when the test runs.
            Store.FindLocation(101).OpeningHours[DateTime.Now.DayOfWeek.ToString()] = "00:00-23:59";
            // The second value is the page's BindingContext, so its label texts can be asserted
            // without reading the labels.
            var (page, vm) = OpenDefaultPractice();
            Assert.Equal("Harbour City Medical Centre", vm.lblMedicalPracticeNameText);
            // "Open " keeps the trailing space the view model gives it; with hours of 00:00-23:59
            // the next status is the closing time, 23:59 written in 12-hour form as 11:59pm.
            Assert.Equal("Open ", vm.lblCurrentStatusText);
            Assert.Equal("Closes 11:59pm", vm.lblNextStatusText);
            // Before a type is chosen, lstDoctors holds one AppointmentTypeView per appointment
            // type, in the order asserted; choosing one replaces them with doctor rows in this
            // same layout, so this reference is reused throughout.
            var doctors = page.FindByName<StackLayout>("lstDoctors");
            Assert.Equal(new[] { "Standard consultation", "Long consultation", "Vaccination" },
                doctors.Children.OfType<AppointmentTypeView>().Select(v => v.AppointmentType.name));

            // ChooseType returns only once the type cards are gone, so the doctor rows read next
            // are complete.
            ChooseType(doctors, "Standard consultation");
            Assert.Equal(new[] { "Dr Amelia Hart", "Dr Ben Okafor" }, DoctorNames(doctors));

            // The filter page, opened for the first time, hands back the gender chosen.
            ((IButtonController)FindAll<ImageButton>().First(b => b.Command == null && b.Source.ToString().Contains("filter"))).SendClicked();
            // WaitForPage returns once the filter page is current; tapping FrameMale and applying
            // leaves one of the two doctors.
            var filters = WaitForPage<SelectFiltersPage>();
            Tap(filters.FindByName<View>("FrameMale"));
            ((IButtonController)filters.FindByName<Button>("btnApplyFilters")).SendClicked();
            // Waiting for the centre page to be current again makes sure the filter result has
            // reached the lstDoctors layout captured earlier.
            WaitForPage<MedicalCenterDetails>();
            Assert.Equal(new[] { "Dr Ben Okafor" }, DoctorNames(doctors));

            // Reopened after a gender alone, it offers the interests trimmed: one not first among
            // them finds the doctor whose own list begins with it.
            ((IButtonController)FindAll<ImageButton>().First(b => b.Command == null && b.Source.ToString().Contains("filter"))).SendClicked();
            filters = WaitForPage<SelectFiltersPage>();
            // The filter page's view model holds the interest list; the order is asserted because
            // the next steps choose an interest by index.
            var interests = (SelectFiltersViewModel)filters.BindingContext;
            Assert.Equal(new[] { "Women's health", "Child health", "Sports medicine" }, interests.Filters.Select(f => f.FilterName));
            // FrameAll clears the gender choice, so the only filter left is the interest at index
            // 2, the third in the list, passed to FilterSelectCommand as a tap on its row would
            // pass it.
            Tap(filters.FindByName<View>("FrameAll"));
            interests.FilterSelectCommand.Execute(interests.Filters[2]);
            ((IButtonController)filters.FindByName<Button>("btnApplyFilters")).SendClicked();
            WaitForPage<MedicalCenterDetails>();
            // The same single doctor remains, so the interest filter matched on an interest that
            // is not first in the list offered.
            Assert.Equal(new[] { "Dr Ben Okafor" }, DoctorNames(doctors));

            // Single() also asserts that exactly one doctor row is left after both filters.
            var row = doctors.Children.OfType<MedicalCenterDoctorListItemView>().Single();
            ((IButtonController)Descendants(row).OfType<Button>().Single(b => b.Text == "View Profile")).SendClicked();
            // Descendants walks the row's logical tree to reach its View Profile button; the
            // doctor page that opens has its own DoctorDetailsViewModel.
            var doctorPage = WaitForPage<DoctorDetailsPage>();
            var doctor = (DoctorDetailsViewModel)doctorPage.BindingContext;
            Assert.Equal("Dr Ben Okafor", doctor.DoctorFullName);
            // The bio is only checked to contain the interest in lower case, while the interests
            // label must match exactly.
            Assert.Contains("sports medicine", doctorPage.FindByName<Label>("lblBio").Text);
            Assert.Equal("Sports medicine", doctorPage.FindByName<Label>("lblSpecialInterests").Text);
            var practices = doctorPage.FindByName<StackLayout>("lstMedicalCenter");
            // The practices list fills after the page is shown, so the test polls until it has at
            // least one child before reading the names.
            WaitFor(() => practices.Children.Count > 0 ? practices : null);
            Assert.Equal(new[] { "Harbour City Medical Centre", "Newtown Family Practice" },
                practices.Children.Select(v => ((DoctorMedicalDetails)v.BindingContext).MedicalName));
        }

        /// <summary>
        /// Removes appointment type 2 from every practice record at location 101, across all seeded
        /// resources, so that no doctor there offers it; the test relies on the Long consultation
        /// card being that type.
        /// </summary>
        [Fact]
        public void MedicalCentre_TypeWithNoDoctors_ShowsNoDoctorsText()
        {
            foreach (var practice in Store.Seed.Resources.SelectMany(r => r.Practices).Where(p => p.LocationID == 101))
                practice.AppointmentTypes.Remove(2);
            var (page, _) = OpenDefaultPractice();
            var doctors = page.FindByName<StackLayout>("lstDoctors");
            ChooseType(doctors, "Long consultation");
            // The label exists before it is shown, so the wait is on IsVisible and not just on
            // finding it.
            var none = WaitFor(() => page.FindByName<Label>("NoDoctorslbl") is Label l && l.IsVisible ? l : null);
            Assert.Equal("No Doctors Available", none.Text);
            // The empty case leaves lstDoctors with no children; ChooseType's wait ended here
            // because ResourceShimmerListVisible became false.
            Assert.Empty(doctors.Children);
        }

        /// <summary>
        /// Checks that the phone, map, share and more-info actions reach the device, and that the
        /// next-open text skips closed days.
        /// </summary>
        [Fact]
        public void MedicalCentre_PhoneMapShareAndMoreInfo_ReachTheDevice()
        {
            // Closed today and tomorrow: the next open day is the day after. The website is stored without a scheme.
            var location = Store.FindLocation(101);
            // Days are keyed by DayOfWeek names; the chained assignment sets both today and
            // tomorrow to Closed.
            location.OpeningHours[DateTime.Now.DayOfWeek.ToString()] = location.OpeningHours[DateTime.Now.AddDays(1).DayOfWeek.ToString()] = "Closed";
            location.OpeningHours[DateTime.Now.AddDays(2).DayOfWeek.ToString()] = "09:00-17:00";
            location.Website = "harbourcity.clinic.example";
            var (_, vm) = OpenDefaultPractice();
            // The next open day is named by its first three letters: a run on a Thursday expects
            // "Opens Sat".
            Assert.Equal("Opens " + DateTime.Now.AddDays(2).DayOfWeek.ToString().Substring(0, 3), vm.lblNextStatusText);
            vm.BtnPhoneClickedCommand.Execute(null);
            // The phone command opens a custom action sheet, and the option is chosen by tapping
            // the BoxView in grid row 2 that has a gesture recognizer; the PhoneDialer request
            // asserted below comes from this tap.
            var sheet = WaitForPage<CustomDisplayActionSheetPopup>();
            Tap(Descendants(sheet).OfType<BoxView>().First(b => Grid.GetRow(b) == 2 && b.GestureRecognizers.Count > 0));
            // The map, share and more-info commands are run directly on the view model, with no
            // taps.
            vm.ImgMapTappedCommand.Execute(null);
            vm.BtnShareClickedCommand.Execute(null);
            vm.ImgBtnMoreInfoCommand.Execute(null);
            var more = WaitForPage<MedicalCenterMoreInfoPage>();
            Tap(more.FindByName<View>("lblWebURL"));
            // The browser request comes some time after the tap, so the test waits for it before
            // checking all four requests.
            WaitFor(() => StandInDevice.Requests.Any(r => r.Kind == "Browser") ? "" : null);
            // Requests holds (Kind, Detail) pairs; the number is dialled as a tel: URI with its
            // spacing kept.
            Assert.Contains(("PhoneDialer", "tel:(02) 5550 0101"), StandInDevice.Requests);
            // Only the coordinates inside the map request's detail are checked.
            Assert.Contains(StandInDevice.Requests, r => r.Kind == "Map" && r.Detail.Contains("-33.8651,151.207"));
            Assert.Contains(StandInDevice.Requests, r => r.Kind == "Share" && r.Detail.Contains("?101/1"));
            // The website was stored without a scheme, yet the browser request must still carry
            // its host text.
            Assert.Contains(StandInDevice.Requests, r => r.Kind == "Browser" && r.Detail.Contains("harbourcity.clinic.example"));
            // Monday to Sunday under the page's own title.
            Assert.Equal(8, more.FindByName<StackLayout>("stkOpeningHours").Children.Count);
        }

        /// <summary>A signed-in user at home taps the floating Book: the default practice's page, past the symptom screen.</summary>
        (MedicalCenterDetails, DoctorDetailsViewModel) OpenDefaultPractice()
        {
            // Clearing first means the later asserts see only the requests made by this test's
            // page.
            StandInDevice.Requests.Clear();
            StoreSignIn();
            StartApp();
            WaitForPage<MainPage>(20);
            Tap(FindAll<Label>().First(l => l.Text == "Book"));
            var symptoms = WaitForPage<CovidSymtomsPopup>();
            // While the symptoms popup is showing, the centre page is already the last page on the
            // modal stack, so it is captured here before the popup is dismissed.
            var page = (MedicalCenterDetails)Application.Current.MainPage.Navigation.ModalStack.Last();
            ((IButtonController)symptoms.FindByName<Button>("btnBookAppointment")).SendClicked();
            WaitForPage<MedicalCenterDetails>();
            return (page, (DoctorDetailsViewModel)page.BindingContext);
        }

        /// <summary>Taps a type's card; its doctors (or the no-doctors label) replace the types.</summary>
        static void ChooseType(StackLayout doctors, string name)
        {
            // WaitFor retries until the lambda gives a non-null value, here the named type card.
            var type = WaitFor(() => doctors.Children.OfType<AppointmentTypeView>().FirstOrDefault(v => v.AppointmentType.name == name));
            // The tap goes to the card's Content, which holds the recognizer.
            Tap((View)type.Content);
            var vm = (DoctorDetailsViewModel)doctors.BindingContext;
            // Done when no type cards remain and either doctor rows have appeared or the loading
            // shimmer has ended with none, which is the no-doctors case.
            WaitFor(() => !doctors.Children.OfType<AppointmentTypeView>().Any() && (doctors.Children.Count > 0 || !vm.ResourceShimmerListVisible) ? doctors : null);
        }

        /// <summary>
        /// Names come from each row's regularDoctorsModel, in display order.
        /// </summary>
        static IEnumerable<string> DoctorNames(StackLayout doctors) =>
            doctors.Children.OfType<MedicalCenterDoctorListItemView>().Select(d => d.regularDoctorsModel.DoctorName);

        static void Tap(View view)
        {
            // Only the first TapGestureRecognizer is used; one with a Command runs it with its
            // parameter, otherwise Tapped is raised as a real tap would raise it.
            var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().First();
            if (tap.Command != null)
                tap.Command.Execute(tap.CommandParameter);
            else
                tap.SendTapped(view);
        }

        /// <summary>
        /// Depth-first walk over logical children; Prepend yields each child before its own
        /// descendants, so a row's container comes before the button inside it.
        /// </summary>
        static IEnumerable<Element> Descendants(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(c => Descendants(c).Prepend(c));
    }
}
