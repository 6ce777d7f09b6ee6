// The job "register a new user with mobile number and OTP", from the login page's
// "New User? Register" to the home page, signed in, with the picked practice as default.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Android.App;
using Android.Content;
using FentaRia.CustomControl;
using FentaRia.Droid;
using FentaRia.AndroidHost;
using FentaRia.GenericControls.Views;
using FentaRia.Models;
using FentaRia.ViewModels.DefaultMedicalPractice;
using FentaRia.Views.Default_Medical_Practice;
using FentaRia.Views.Home;
using FentaRia.Views.Login;
using FentaRia.Views.PopupPages;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace FentaRia.Tests
{
    public class RegistrationTests : AppTest, IDisposable
    {
        /// <summary>
        /// The number typed into the mobile box, and the key under which the store keeps the OTP
        /// codes it sends.
        /// </summary>
        const string Mobile = "0412 345 678";

        // The phone has a location fix in the city, so the practices near it are suggested.
        public RegistrationTests() => StandInDevice.Location = new Location(-33.8688, 151.2093);

        /// <summary>
        /// Runs as the test's cleanup, so the location fix set in the constructor does not carry
        /// into other tests; the unqualified Dispose() below cannot reach this explicit
        /// implementation, so it does not recurse.
        /// </summary>
        void IDisposable.Dispose()
        {
            StandInDevice.Location = null;
            Dispose();
        }

        [Fact]
        public void Register_NewUser_EndsOnHomePageWithDefaultPractice()
        {
            // The practice returned is the one tapped in the list, so the practice the user picked
            // can be checked against the stored user.
            var practice = OpenRegistration(existingPatient: false);
            FillForm("Sam", "Taylor", "sam.taylor@example.com", "sam.taylor@example.com", "Secret#123", "Secret#123");
            Click(FindAll<Button>().Single(b => b.Text == "Create Account"));

            WaitForPage<OtpSendPage>();
            // The request count is noted before Confirm, so SignInInBrowser only looks at browser
            // requests made after the OTP step.
            var requests = StandInDevice.Requests.Count;
            EnterOtp(Store.LatestOtpCode(Mobile));
            Click(FindAll<Button>().Single(b => b.Text == "Confirm"));

            SignInInBrowser(requests, "sam.taylor@example.com", "Secret#123");
            // Waits up to 20 for the main page to be a HomePage and for the current page to be its
            // direct child, so a home page that is still loading does not count.
            WaitFor(() => Xamarin.Forms.Application.Current.MainPage is HomePage home && AppHost.CurrentPage.Parent == home ? home : null, 20);
            var user = Store.FindUserByEmail("sam.taylor@example.com");
            Assert.Equal("Sam", user.FirstName);
            Assert.Equal(practice.locationID, user.DefaultLocationID);
            // The token is stored with the "Bearer " prefix; the "" default makes a missing token
            // fail here too.
            Assert.StartsWith("Bearer ", Preferences.Get("Token", ""));
        }

        [Fact]
        public void Register_InvalidForm_StopsWithTheFormsMessages()
        {
            OpenRegistration(existingPatient: false);
            FillForm("Sam", "", "sam.taylor@example.com", "sam.tailor@example.com", "Secret#123", "Secret#124");
            Click(FindAll<Button>().Single(b => b.Text == "Create Account"));

            // The messages may appear after the click, so this waits until at least three are
            // visible; the assertion below then checks them in the form's order.
            var shown = WaitFor(() => ErrorsShown() is var e && e.Count >= 3 ? e : null);
            Assert.Equal(new[] { "Please enter Last Name", "Confirm Email should be same as Email.", "Confirm Password should be same as Password." }, shown);
            Assert.IsType<RegistrationPageNew>(AppHost.CurrentPage);
            // No OTP was issued for the number, so validation stopped the flow before anything was
            // sent.
            Assert.Null(Store.LatestOtpCode(Mobile));

            // A valid address whose domain has parts of four letters or more is taken.
            var boxes = FindAll<TextBox>().Select(t => t.FindByName<Entry>("Entry")).ToList();
            // Positions 3 and 4 are the email and confirm-email boxes, in the order FillForm fills
            // them.
            boxes[3].Text = boxes[4].Text = "sam.taylor@health.example.info";
            Click(FindAll<Button>().Single(b => b.Text == "Create Account"));
            // Only the last-name and password messages remain, so both email messages went away
            // once the two addresses matched.
            Assert.Equal(new[] { "Please enter Last Name", "Confirm Password should be same as Password." }, WaitFor(() => ErrorsShown() is var e && e.Count == 2 ? e : null));
        }

        [Fact]
        public void Register_WrongOtp_StopsWithMessageAndRegistersNothing()
        {
            OpenRegistration(existingPatient: false);
            FillForm("Sam", "Taylor", "sam.taylor@example.com", "sam.taylor@example.com", "Secret#123", "Secret#123");
            Click(FindAll<Button>().Single(b => b.Text == "Create Account"));

            var page = WaitForPage<OtpSendPage>();
            var code = Store.LatestOtpCode(Mobile);
            // Adds one and wraps at 100000, so the code is always wrong but still five digits:
            // "99999" becomes "00000" and "01234" becomes "01235".
            EnterOtp(((int.Parse(code) + 1) % 100000).ToString("D5"));
            Click(FindAll<Button>().Single(b => b.Text == "Confirm"));

            var error = page.FindByName<Label>("errorOtp");
            WaitFor(() => error.IsVisible && AppHost.CurrentPage == page ? error : null);
            Assert.Equal("The one-time password is incorrect.", error.Text);
            // No user exists under the email, so a wrong OTP registers nothing.
            Assert.Null(Store.FindUserByEmail("sam.taylor@example.com"));
        }

        // The Medicare-number rule (XXXX XXXXX X) as the form applies it for an existing patient.
        [Fact]
        public void Register_ExistingPatient_MedicareNumberRule()
        {
            // The existing-patient path shows the extra Medicare fields and the "Verify with
            // Centre" button.
            OpenRegistration(existingPatient: true);
            FillForm("Sam", "Taylor", "sam.taylor@example.com", "sam.taylor@example.com", "Secret#123", "Secret#123");
            // Skip(7) passes the seven boxes FillForm filled; the next three are the number, the
            // reference number and the expiry.
            var medicare = FindAll<TextBox>().Select(t => t.FindByName<Entry>("Entry")).Skip(7).ToList();
            // The middle group has four digits where the rule asks for five, so verification is
            // refused.
            medicare[0].Text = "2123 4567 1";
            medicare[1].Text = "1";
            medicare[2].Text = "08/2030";
            var verify = FindAll<Button>().Single(b => b.Text == "Verify with Centre");
            Click(verify);

            Assert.Equal("Please enter valid number (XXXX XXXXX X)", WaitFor(() => ErrorsShown().FirstOrDefault()));
            Assert.Null(Store.LatestOtpCode(Mobile));

            // A valid number alone: the reference number and expiry are optional.
            medicare[0].Text = "2123 45670 1";
            // The reference number and the expiry are cleared to show that the number alone is
            // enough to reach the OTP page.
            medicare[1].Text = "";
            medicare[2].Text = "";
            Click(verify);
            WaitForPage<OtpSendPage>();
            Assert.NotNull(Store.LatestOtpCode(Mobile));
        }

        // Helpers: the user's steps through the pages.

        LocationData OpenRegistration(bool existingPatient)
        {
            StartApp();
            WaitForPage<LoginRegistrationPage>();
            Click(FindAll<Button>().Single(b => b.Text == "New User? Register"));
            WaitForPage<DefaultPracticePage>();
            var list = FindAll<ListView>().First();
            // The list fills in asynchronously from the constructor's location fix, so this waits
            // up to 20 for its first LocationData.
            var practice = WaitFor(() => (list.ItemsSource as IEnumerable)?.OfType<LocationData>().FirstOrDefault(), 20);
            ((DefaultPracticeViewModel)list.BindingContext).LstDefaultPractice_ItemTapped.Execute(practice);
            WaitForPage<SelectionOfDefaultPractice>();
            // Only a button that has a Command is matched, which leaves out other buttons with the
            // same text.
            Click(FindAll<Button>().Single(b => b.Command != null && b.Text == "Set as Default Centre"));
            WaitForPage<NewExistingUserPopUp>();
            Click(FindAll<Button>().Single(b => b.Text == (existingPatient ? "Existing Patient" : "New Patient")));
            WaitForPage<RegistrationPageNew>();
            return practice;
        }

        static void FillForm(string first, string last, string email, string confirmEmail, string password, string confirmPassword)
        {
            var boxes = FindAll<TextBox>().Select(t => t.FindByName<Entry>("Entry")).ToList();
            // The order fixes the box positions: 0 first name, 1 last name, 2 mobile, 3 email, 4
            // confirm email, 5 password, 6 confirm password.
            string[] values = { first, last, Mobile, email, confirmEmail, password, confirmPassword };
            for (int i = 0; i < values.Length; i++)
                boxes[i].Text = values[i];
            // Sets every picker on the form to its second entry, so none is left unselected.
            foreach (var picker in FindAll<PickerBox>().Select(p => p.FindByName<Picker>("Entry")))
                picker.SelectedIndex = 1;
            FindAll<DateBox>().Single().FindByName<BorderlessDatePicker>("Entry").NullableDate = new DateTime(1990, 5, 17);
        }

        /// <summary>The messages the form's fields show, in the form's order.</summary>
        static List<string> ErrorsShown() =>
            FindAll<View>().Where(v => v is TextBox || v is PickerBox || v is DateBox)
                .Select(v => v.FindByName<Label>("ErrorLabel")).Where(l => l.IsVisible).Select(l => l.Text).ToList();

        static void EnterOtp(string code)
        {
            // Puts one character into each of the boxes entryOtp1 to entryOtp5, so the code must
            // have at least five characters.
            for (int i = 0; i < 5; i++)
                Find<Entry>("entryOtp" + (i + 1)).Text = code[i].ToString();
        }

        /// <summary>
        /// SendClicked raises Clicked and runs the button's Command the way a tap does, without
        /// touching the screen.
        /// </summary>
        static void Click(Button button) => ((IButtonController)button).SendClicked();

        /// <summary>
        /// The browser's part of the sign-in: the authorize page the app opened, its form posted
        /// with the user's email and password, and the redirect handed back to MainActivity.
        /// </summary>
        static void SignInInBrowser(int requestsBefore, string email, string password)
        {
            // The request's detail holds the URL, followed by a suffix that starts at its last "
            // (".
            var url = WaitFor(() => StandInDevice.Requests.Skip(requestsBefore).Where(r => r.Kind == "Browser").Select(r => r.Detail).FirstOrDefault(), 20);
            var uri = new Uri(url.Substring(0, url.LastIndexOf(" (")));
            // Turns the query into the form to post, splitting each parameter at its first '=' and
            // unescaping its value, so every parameter must contain '='.
            var form = uri.Query.TrimStart('?').Split('&').Select(p => p.Split('=', 2))
                .ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1]));
            form["email"] = email;
            form["password"] = password;
            // Redirects are not followed, so the response's Location header, the redirect meant
            // for the app, can be read.
            using var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
            // Posts to the address without its query; the query's parameters travel in the form
            // body.
            var answer = http.PostAsync(uri.GetLeftPart(UriPartial.Path), new FormUrlEncodedContent(form)).GetAwaiter().GetResult();
            // Hands the redirect to MainActivity as a view intent, the way the browser would
            // return it to the app.
            var intent = new Intent(Intent.ActionView) { Data = Android.Net.Uri.Parse(answer.Headers.Location.ToString()) };
            ActivityThread.LaunchActivity<MainActivity>(intent);
        }
    }
}
