/*
 * Picks the app's first page and swaps it later as pretraining data loads or notifications are
 * tapped. The constructor registers with the resolver, then starts the pretraining load when a
 * session is open or otherwise shows the welcome page. SetMainPageSequence and SetMainPageCheckIn
 * resolve the stored local database response and pass its token, culture and location to
 * LoadPretraining. Its callback hands the load result to StartOffSequence, which builds either the
 * tabbed shell or a failure page. NotificationProcess attaches a tap handler that reads a
 * notification's returning data to open a check-in page.
 */
using FentaRia.LocalDB;
using FentaRia.SQLiteDB;
using FentaRia.HelperClasses;
using FentaRia.Shared.Models.Enums;
using FentaRia.Shared.Models.Response;
using FentaRia.Views;
using FentaRia.Views.Appointment;
using FentaRia.Views.CheckIn;
using FentaRia.Views.Notifications;
using FentaRia.Views.UserIdentity;
using LiteDB;
using Newtonsoft.Json;
using OpenNETCF.IoC;
using Plugin.LocalNotification;
using Plugin.Settings;
using System;
using System.Diagnostics;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FentaRia
{
    public partial class App : Application
    {
        public App()
        {
            // Called before any page is chosen, because the session path resolves its response
            // from this same resolver.
            Resolver.CurrentResolver.Register();

            // User session.
            if (Settings.SessionIsOpen)
                SetMainPageSequence();
            else
                MainPage = new WelcomePage();

            // Check if there is an appointment where we did not manage to send location data.
            Settings.IsThereUnreportedLocation();
        }

        public static void NotificationProcess()
        {
            // The handler body runs only when a notification action is tapped, not when this
            // method is called.
            LocalNotificationCenter.Current.NotificationActionTapped += (NotificationActionEventArgs e) =>
            {
                Console.WriteLine("Started NotificationProcess");

                if (e.Request != null)
                {
                    Console.WriteLine($"Press OK {e.ActionId} {e.Request.NotificationId}");

                    // The returning data holds a page type, the separator and an appointment id.
                    // For example, "CheckIn", the separator and "42" give pageType "CheckIn" and
                    // appointmentID 42. int.Parse throws if the second part is not an integer.
                    var _values = e.Request.ReturningData.Split(Statics._SepChar);
                    var pageType = _values[0];
                    var appointmentID = int.Parse(_values[1]);

                    // Only the first stored config row is used, and it is handed to the check-in
                    // page.
                    var notificationData = SQLite.SQLiteDataAccess.LoadConfigData()[0];

                    switch (pageType)
                    {
                        // Taps on plain notifications leave the current page unchanged.
                        case "Notification":
                            break;
                        case "CheckIn":
                            Current.MainPage = new CheckInNotificationPage(notificationData, appointmentID);
                            break;
                        // Any other page type changes no page and only writes a debug line.
                        default:
                            Debug.WriteLine("the notification has been manipulated");
                            break;

                    }
                }
            };
        }

        public static void SetMainPageSequence()
        {
            var resolver = Resolver.CurrentResolver;

            LocalDbRespond localDbResponse = null;

            // If no response resolves, no load starts and MainPage is left as it was. Otherwise
            // the callback sets MainPage only once the fetch reports its result.
            if (resolver.TryResolve(out localDbResponse))

                new LoadPretraining()
                .FetchPretrainingsFromCloud(
                    (success) => Current.MainPage = StartOffSequence(success, localDbResponse.Respond.IdToken, localDbResponse.Respond.Language.Culture, localDbResponse.Respond.Location),
                    localDbResponse.Respond.IdToken,
                    localDbResponse.Respond.Language.Culture,
                    localDbResponse.Respond.Location);
        }

        /// <summary>
        /// Runs the same resolve, fetch and page switch as SetMainPageSequence.
        /// </summary>
        public static void SetMainPageCheckIn()
        {
            var resolver = Resolver.CurrentResolver;
            LocalDbRespond localDbResponse = null;

            if (resolver.TryResolve(out localDbResponse))

                new LoadPretraining()
                .FetchPretrainingsFromCloud(
                    (success) => Current.MainPage = StartOffSequence(success, localDbResponse.Respond.IdToken, localDbResponse.Respond.Language.Culture, localDbResponse.Respond.Location),
                    localDbResponse.Respond.IdToken,
                    localDbResponse.Respond.Language.Culture,
                    localDbResponse.Respond.Location);
        }

        /// <summary>
        /// Maps each load outcome to a page. Success builds Shell7 from the identity, appointment,
        /// check-in list and flow pages. Each named failure gets its own error, and any other value
        /// falls back to ErrorFetchingQuestions.
        /// </summary>
        private static Page StartOffSequence(LoadPretraining.LoadSuccess loadSuccess, string idtoken, string culture, string location)
        {
            switch (loadSuccess)
            {
                case LoadPretraining.LoadSuccess.Success:
                    return new Shell7(
                        new UserIdentityPage(culture, location),
                        new AppointmentPageRefit(idtoken, culture, location),
                        new CheckInListView(culture),
                        Statics.GetFlowNavigationPage());
                case LoadPretraining.LoadSuccess.NoPretrainingTypeData:
                    return new FailedPage(NetworkErrorResult.ErrorFetchingPretrainings);
                case LoadPretraining.LoadSuccess.NoQuestion:
                    return new FailedPage(NetworkErrorResult.ErrorQuestionNoneFound);
                case LoadPretraining.LoadSuccess.QuestionTypeNone:
                    return new FailedPage(NetworkErrorResult.ErrorNoQuestionType);
                default:
                    return new FailedPage(NetworkErrorResult.ErrorFetchingQuestions);
            }
        }

        /// <summary>
        /// Replaces the whole main page, so any navigation stack under it is dropped.
        /// </summary>
        public static void SetMainPageError(NetworkErrorResult errorResult)
        {
            Current.MainPage = new FailedPage(errorResult);
        }

        /// <summary>
        /// Start, sleep and resume add nothing beyond the base class.
        /// </summary>
        protected override void OnStart()
        {
            // Handle when your app starts
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }

        
    }
}
