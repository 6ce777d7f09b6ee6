// The start: MainActivity creates App, which picks the first page from the stored sign-in.
using System;
using Android.App;
using Android.Content;
using FentaRia.AndroidHost;
using FentaRia.Droid;
using FentaRia.Views.Home;
using FentaRia.Views.Login;
using Xamarin.Essentials;
using Xunit;

namespace FentaRia.Tests
{
    public class StartTests : AppTest
    {
        [Fact]
        public void Start_NewUser_SeesLoginPage()
        {
            StartApp();
            var first = WaitForPage<LoginRegistrationPage>();

            // An AppointmentId extra that is no number, at launch and as a new intent, still loads the app.
            StartApp("abc");
            var second = WaitFor(() => AppHost.CurrentPage is LoginRegistrationPage p && p != first ? p : null);
            ActivityThread.LaunchActivity<MainActivity>(new Intent(Intent.ActionMain).PutExtra("AppointmentId", "abc"));
            WaitFor(() => AppHost.CurrentPage is LoginRegistrationPage p && p != second ? p : null);
        }

        [Fact]
        public void Start_SignedInUser_SeesHomePage()
        {
            StoreSignIn();
            StartApp();
            Assert.IsType<HomePage>(WaitFor(() => Xamarin.Forms.Application.Current.MainPage as HomePage));
        }
    }
}
