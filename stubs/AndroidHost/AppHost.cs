// The start's reusable part, for the start program and the tests: what Android does to start the
// app (its data folder, the app's URLs pointed at the server, the Application and MainActivity
// launched with their intent), the main loop, and the page the user sees. Each page that becomes
// MainPage or is pushed (on a navigation page, modally or as a popup) is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using FentaRia.Droid;
using FentaRia.Helpers;
using FentaRia.UtilityClasses;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Application = Xamarin.Forms.Application;

namespace FentaRia.AndroidHost
{
    public static class AppHost
    {
        static Application watched;
        static readonly HashSet<NavigationPage> watchedStacks = new HashSet<NavigationPage>();

        static AppHost()
        {
            PopupNavigation.Instance.Pushed += (s, e) => Print("popup", e.Page);
        }

        /// <summary>Where the app keeps its data when no folder is given: under the user's home.</summary>
        public static string DefaultDataFolder =>
            Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? Environment.CurrentDirectory, ".fentaria");

        /// <summary>
        /// Starts the app as Android would: its data folder (databases and preferences), its URLs
        /// at server (FENTARIA_SERVER), the Application, then MainActivity with its launch intent:
        /// the extras AppointmentId/MessageType when given, or a VIEW intent for an app link.
        /// </summary>
        public static MainActivity Start(string dataFolder, string server, string appointmentId = null, string messageType = null, string link = null)
        {
            Directory.CreateDirectory(dataFolder);
            // The personal folder (.NET's Personal/MyDocuments) is where the app keeps its databases.
            Environment.SetEnvironmentVariable("HOME", dataFolder);
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", dataFolder);
            StandInDevice.DataFolder = dataFolder;
            if (!string.IsNullOrEmpty(server))
                PointAt(server.TrimEnd('/'));

            // A new start replaces the app that ran before it in this process, popups included.
            foreach (var activity in ActivityThread.Activities)
                activity.Finish();
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                PopupNavigation.Instance.PopAllAsync(false);
            ActivityThread.RunPending();
            // The app is installed beside the start: the build copies FentaRia.Droid's Assets/ and manifest there.
            ActivityThread.AppDirectory = AppContext.BaseDirectory;
            ActivityThread.BindApplication(new Android.App.Application());

            var intent = new Intent(link == null ? Intent.ActionMain : Intent.ActionView);
            if (link != null)
                intent.Data = Android.Net.Uri.Parse(link);
            if (!string.IsNullOrEmpty(appointmentId))
                intent.PutExtra("AppointmentId", appointmentId);
            if (!string.IsNullOrEmpty(messageType))
                intent.PutExtra("MessageType", messageType);
            var main = ActivityThread.LaunchActivity<MainActivity>(intent);
            Watch();
            return main;
        }

        /// <summary>The app's own URL fields, each moved to the server with its path kept.</summary>
        static void PointAt(string server)
        {
            string here(string url)
            {
                var path = url.IndexOf('/', url.IndexOf("://") + 3);
                return server + (path < 0 ? "" : url.Substring(path));
            }
            Settings.UATBaseURI = here(Settings.UATBaseURI);
            Settings.ProdBaseURI = here(Settings.ProdBaseURI);
            Settings.UATBaseUrl = here(Settings.UATBaseUrl);
            Settings.ProdBaseUrl = here(Settings.ProdBaseUrl);
            Settings.RefreshTokenUrl = here(Settings.RefreshTokenUrl);
            Settings.RevokeTokenUrl = here(Settings.RevokeTokenUrl);
            Settings.LogoutUrl = here(Settings.LogoutUrl);
            Constants.UATDiscoveryEndpoint = here(Constants.UATDiscoveryEndpoint);
            Constants.ProdDiscoveryEndpoint = here(Constants.ProdDiscoveryEndpoint);
            Logger.Locationsearch = here(Logger.Locationsearch);
            Logger.PlacesQuery = here(Logger.PlacesQuery);
            Logger.Postalcodesearch = here(Logger.Postalcodesearch);
            Logger.IpAddressQuery = here(Logger.IpAddressQuery);
            Logger.IpLocationQuery = here(Logger.IpLocationQuery);
        }

        /// <summary>Runs the main loop until the condition holds or the timeout passes; returns whether it held.</summary>
        public static bool RunUntil(Func<bool> condition, TimeSpan timeout) =>
            ActivityThread.RunUntil(() => { Watch(); return condition(); }, timeout);

        /// <summary>What the user sees: the top popup, else the top modal page, else the main page's shown page.</summary>
        public static Page CurrentPage
        {
            get
            {
                var popups = PopupNavigation.Instance.PopupStack;
                if (popups.Count > 0)
                    return popups[popups.Count - 1];
                var main = Application.Current?.MainPage;
                return Shown(main?.Navigation.ModalStack.LastOrDefault() ?? main);
            }
        }

        static Page Shown(Page page) =>
            page is NavigationPage nav ? Shown(nav.CurrentPage)
            : page is TabbedPage tabs && tabs.CurrentPage != null ? Shown(tabs.CurrentPage)
            : page is FlyoutPage flyout ? Shown(flyout.Detail)
            : page;

        // A new App (MainActivity loads one for each new intent) is watched once it is current.
        static void Watch()
        {
            var app = Application.Current;
            if (app == null || app == watched)
                return;
            watched = app;
            app.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage) && s == watched)
                    Print("MainPage", app.MainPage);
            };
            app.ModalPushed += (s, e) => Print("modal", e.Modal);
            Print("MainPage", app.MainPage);
        }

        static void Print(string how, Page page)
        {
            if (page is NavigationPage nav && watchedStacks.Add(nav))
                nav.Pushed += (s, e) => Print("pushed", e.Page);
            if (page != null)
                Console.WriteLine($"[page] {how}: {Describe(page)}");
        }

        static string Describe(Page page) =>
            page is NavigationPage nav && nav.CurrentPage != null ? $"{Describe(nav.CurrentPage)} (in a NavigationPage)" : page.GetType().Name;
    }
}
