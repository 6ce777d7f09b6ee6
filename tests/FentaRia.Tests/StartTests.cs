// The start: MainActivity creates App, which picks the first page from the stored sign-in.
using System;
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
            WaitForPage<LoginRegistrationPage>();
        }

        [Fact]
        public void Start_SignedInUser_SeesHomePage()
        {
            // What the app stores after a sign-in, with an access token the server issued.
            var user = Store.FindUserByEmail("jane.citizen@example.com");
            Preferences.Set("Token", "Bearer " + Store.IssueAccessToken(user.Id));
            Preferences.Set("expiryDateTime", Store.AccessTokenSeconds.ToString());
            Preferences.Set("LoginTime", DateTime.Now.ToString());

            StartApp();
            Assert.IsType<HomePage>(WaitFor(() => Xamarin.Forms.Application.Current.MainPage as HomePage));
        }
    }
}
