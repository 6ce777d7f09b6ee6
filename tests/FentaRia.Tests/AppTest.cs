// The tests' harness: the stand-in server in-process on a free loopback port with its seed data,
// a data folder of the test's own, the app started through MainActivity by the start's own code
// (AppHost), the main loop pumped until a condition holds, and elements found on the shown page.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FentaRia.AndroidHost;
using FentaRia.Server;
using Microsoft.AspNetCore.Builder;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FentaRia.Tests
{
    public abstract class AppTest : IDisposable
    {
        protected readonly WebApplication Server = ServerHost.Build(0);
        protected readonly string DataFolder = Directory.CreateTempSubdirectory("fentaria-test-").FullName;

        protected AppTest()
        {
            Server.StartAsync().GetAwaiter().GetResult();
            StandInDevice.DataFolder = DataFolder;
            // A new data folder is a new device: the app's database connection from an earlier test is dropped.
            typeof(FentaRia.Services.CommonServices).GetField("conn", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            FentaRia.Services.CommonServices.isLocationsNearMeDataLoaded = false;
            FentaRia.Helpers.Settings.isAPITokenUnAuthorised = false;
        }

        protected Store Store => ServerHost.StoreOf(Server);

        /// <summary>What the app stores after a sign-in, with an access token the server issued: the test begins behind the sign-in.</summary>
        protected User StoreSignIn(string email = "jane.citizen@example.com")
        {
            var user = Store.FindUserByEmail(email);
            Preferences.Set("Token", "Bearer " + Store.IssueAccessToken(user.Id));
            Preferences.Set("expiryDateTime", Store.AccessTokenSeconds.ToString());
            Preferences.Set("LoginTime", DateTime.Now.ToString());
            return user;
        }

        protected void StartApp(string appointmentId = null, string messageType = null, string link = null) =>
            AppHost.Start(DataFolder, ServerHost.BaseUrl(Server), appointmentId, messageType, link);

        /// <summary>Pumps the main loop until find gives a value; fails after the timeout.</summary>
        protected static T WaitFor<T>(Func<T> find, int seconds = 10) where T : class
        {
            T found = null;
            Assert.True(AppHost.RunUntil(() => (found = find()) != null, TimeSpan.FromSeconds(seconds)),
                $"Timed out waiting for {typeof(T).Name}; the page shown is {AppHost.CurrentPage?.GetType().Name}" +
                string.Concat(Xamarin.Forms.Platform.Android.Dialogs.Open.Select(d => $"; a dialog is open: {d.Title}: {d.Message}")));
            return found;
        }

        protected static T WaitForPage<T>(int seconds = 10) where T : Page => WaitFor(() => AppHost.CurrentPage as T, seconds);

        /// <summary>The element with this x:Name on the shown page.</summary>
        protected static T Find<T>(string name) where T : Element => AppHost.CurrentPage.FindByName<T>(name);

        /// <summary>The shown page's elements of this type, in tree order.</summary>
        protected static IEnumerable<T> FindAll<T>() where T : Element => Descendants(AppHost.CurrentPage).OfType<T>();

        static IEnumerable<Element> Descendants(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(c => Descendants(c).Prepend(c));

        public void Dispose()
        {
            // The test's app ends with its process, so none of its pending work reaches the next test.
            Android.App.ActivityThread.EndProcess();
            Server.StopAsync().GetAwaiter().GetResult();
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }
    }
}
