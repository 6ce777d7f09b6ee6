// Sign in and sign out: [Sign In] opens the identity server's form in the browser; its redirect
// comes back to MainActivity as Android brings it, and [Logout] in the drawer ends the session.
// Signed in, the home page registers the phone for pushes: its token reaches the server once a sign-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using Android.App;
using Android.Content;
using FentaRia.AndroidHost;
using FentaRia.Droid;
using FentaRia.Server;
using FentaRia.Views.Home;
using FentaRia.Views.Login;
using FentaRia.Views.PopupPages;
using Firebase.Iid;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using Application = Xamarin.Forms.Application;

namespace FentaRia.Tests
{
    public class SignInTests : AppTest
    {
        [Fact]
        public void SignInAndSignOut()
        {
            var ann = Store.AddUser(new User { Email = "ann.lee@example.com", Password = "Secret-42", FirstName = "Ann", LastName = "Lee", Mobile = "0400 111 222" });
            StartApp();
            WaitForPage<LoginRegistrationPage>();
            var authorize = OpenSignInForm();

            // The user fills in the browser's sign-in form; a wrong password gets the server's refusal.
            var refused = SignIn(authorize, "wrong-password");
            Assert.Equal(HttpStatusCode.OK, refused.Status);
            Assert.Contains("The email or password is incorrect.", refused.Page);
            AppHost.RunUntil(() => false, TimeSpan.FromSeconds(1));
            Assert.IsType<LoginRegistrationPage>(((NavigationPage)Application.Current.MainPage).CurrentPage);

            var accepted = SignIn(authorize, "Secret-42");
            Assert.Equal(HttpStatusCode.Redirect, accepted.Status);
            ActivityThread.LaunchActivity(typeof(MainActivity), new Intent(Intent.ActionView) { Data = Android.Net.Uri.Parse(accepted.Location) });
            WaitFor(() => Application.Current.MainPage as HomePage);
            var phoneToken = FirebaseInstanceId.Instance.Token;
            WaitFor(() => ann.FcmToken == phoneToken && Preferences.Get("IsFCMTokenPost", false) ? ann : null);

            // A second start of the same install, still signed in, posts the token no more.
            ann.FcmToken = null;
            StartApp();
            WaitFor(() => (Application.Current.MainPage as HomePage)?.MainPage.BindingContext);
            AppHost.RunUntil(() => false, TimeSpan.FromSeconds(1));
            Assert.Null(ann.FcmToken);
            Assert.Equal(phoneToken, FirebaseInstanceId.Instance.Token);

            ((IButtonController)WaitFor(() => FindAll<ImageButton>().FirstOrDefault())).SendClicked();
            WaitForPage<DrawerPage>();
            Assert.Contains(FindAll<Label>(), l => l.Text == "Hi Ann");

            var refreshToken = Preferences.Get("refresh_token", "");
            var logout = (View)FindAll<Label>().Single(l => l.Text == "Logout").Parent;
            ((TapGestureRecognizer)logout.GestureRecognizers[0]).Command.Execute(null);
            WaitFor(() => (Application.Current.MainPage as NavigationPage)?.CurrentPage as LoginRegistrationPage);
            Assert.Equal("", Preferences.Get("Token", ""));
            Assert.Equal(HttpStatusCode.BadRequest, Post(ServerHost.BaseUrl(Server) + "/oxauth/restv1/token",
                new Dictionary<string, string> { ["grant_type"] = "refresh_token", ["refresh_token"] = refreshToken }).Status);

            // The next sign-in posts the token again.
            ActivityThread.LaunchActivity(typeof(MainActivity), new Intent(Intent.ActionView) { Data = Android.Net.Uri.Parse(SignIn(OpenSignInForm(), "Secret-42").Location) });
            WaitFor(() => ann.FcmToken == phoneToken ? ann : null);
        }

        /// <summary>[Sign In] on the shown page; the URL of the sign-in form the device's browser is handed.</summary>
        static Uri OpenSignInForm()
        {
            var seen = StandInDevice.Requests.Count;
            ((IButtonController)Find<Button>("btnSignIn")).SendClicked();
            var opened = WaitFor(() => StandInDevice.Requests.Skip(seen).FirstOrDefault(r => r.Kind == "Browser").Detail);
            return new Uri(opened.Substring(0, opened.LastIndexOf(" (")));
        }

        /// <summary>The browser posts the sign-in form it was shown at the authorize URL; redirects are not followed.</summary>
        static (HttpStatusCode Status, string Page, string Location) SignIn(Uri authorize, string password)
        {
            var form = authorize.Query.TrimStart('?').Split('&').Select(p => p.Split('=', 2))
                .ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1]));
            form["email"] = "ann.lee@example.com";
            form["password"] = password;
            return Post(authorize.GetLeftPart(UriPartial.Path), form);
        }

        static (HttpStatusCode Status, string Page, string Location) Post(string url, Dictionary<string, string> form)
        {
            using var browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
            var response = browser.PostAsync(url, new FormUrlEncodedContent(form)).GetAwaiter().GetResult();
            return (response.StatusCode, response.Content.ReadAsStringAsync().GetAwaiter().GetResult(), response.Headers.Location?.OriginalString);
        }
    }
}
