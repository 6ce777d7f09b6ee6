// Finding a medical centre by suburb, postcode or name, and setting the default practice from the
// drawer's "Default practice".
using System;
using System.Linq;
using FentaRia.AndroidHost;
using FentaRia.ContentViews;
using FentaRia.ViewModels.DefaultMedicalPractice;
using FentaRia.Views.DefaultMedicalPractice;
using FentaRia.Views.Default_Medical_Practice;
using FentaRia.Views.Home;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace FentaRia.Tests
{
    public class FindPracticeTests : AppTest, IDisposable
    {
        [Fact]
        public void FindCentre_BySuburbPostcodeAndName_SetsDefaultPractice()
        {
            SignedInStart();
            Tap("Default practice", openDrawer: true);
            Assert.Equal("Harbour City Medical Centre", WaitForPage<SelectionOfDefaultPractice>().FindByName<Label>("lblName").Text);
            ((IButtonController)Find<Button>("BtnStart")).SendClicked();   // "Change Default Centre"
            WaitForPage<SearchingForPractice>();

            Search("Newt", "Newtown Family Practice", "Newtown NSW");
            Assert.Equal(new[] { "Newtown Family Practice", "Harbour City Medical Centre", "Parramatta Medical Group" }, CentresNear("Newtown NSW").Select(l => l.name));
            ((DefaultPracticeViewModel)AppHost.CurrentPage.BindingContext).Back_Tapped.Execute(null);

            Search("medical", "Harbour City Medical Centre", "Parramatta Medical Group");

            Search("2150", "Parramatta", "Harris Park");
            var parramatta = CentresNear("Parramatta").First();
            Assert.Equal("Parramatta Medical Group", parramatta.name);
            ((DefaultPracticeViewModel)AppHost.CurrentPage.BindingContext).lstMedicalCenter_ItemSelected.Execute(parramatta);
            WaitFor(() => AppHost.CurrentPage is SelectionOfDefaultPractice p && p.FindByName<Label>("lblName").Text == "Parramatta Medical Group" ? p : null);
            ((IButtonController)Find<Button>("BtnStart")).SendClicked();   // "Set as Default Centre"

            WaitFor(() => AppHost.CurrentPage as MainPage);
            Assert.Equal(103, Store.FindUserByEmail("jane.citizen@example.com").DefaultLocationID);
            Tap("Default practice", openDrawer: true);
            WaitFor(() => AppHost.CurrentPage is SelectionOfDefaultPractice p && p.FindByName<Label>("lblName").Text == "Parramatta Medical Group" ? p : null);
        }

        [Fact]
        public void Search_FewerThanThreeLetters_LooksNothingUp()
        {
            SignedInStart();
            Tap("Search for Medical Centre");
            var page = WaitForPage<SearchingForPractice>();
            page.FindByName<Entry>("entrySearch").Text = "Pe";
            // "No Medical Centres found." once the lookups are done; "Pen" would find Penrith.
            AppHost.RunUntil(() => page.FindByName<StackLayout>("imagestack").IsVisible, TimeSpan.FromSeconds(10));
            Assert.True(page.FindByName<StackLayout>("imagestack").IsVisible);
            Assert.Empty(Rows());
            // Three digits are no postcode: the rows of "4101" go, and the message shows.
            Store.Seed.Suburbs.Add(new Server.Suburb { Name = "West End", State = "QLD", Postcode = "4101", Latitude = -27.4818, Longitude = 153.0094 });
            Search("4101", "West End");
            page.FindByName<Entry>("entrySearch").Text = "410";
            AppHost.RunUntil(() => page.FindByName<StackLayout>("imagestack").IsVisible, TimeSpan.FromSeconds(10));
            Assert.True(page.FindByName<StackLayout>("imagestack").IsVisible);
            Assert.Empty(Rows());
            Search("Pen", "Penrith NSW");

            // Book, for a user with no default practice, opens the search too.
            Android.App.ActivityThread.BackPressed(Android.App.ActivityThread.Activities.Last());
            WaitFor(() => AppHost.CurrentPage as MainPage);
            Store.FindUserByEmail("jane.citizen@example.com").DefaultLocationID = 0;
            new ViewModels.Home.FloatingActionViewModel().LblbookTappedCommand.Execute(null);
            WaitFor(() => AppHost.CurrentPage is SearchingForPractice shown && shown != page ? shown : null);
        }

        void SignedInStart()
        {
            StoreSignIn();
            StandInDevice.Location = new Location(-33.8688, 151.2093);   // the phone's fix: Sydney
            StartApp();
            WaitFor(() => AppHost.CurrentPage as MainPage);
        }

        /// <summary>A tap on the shown label with this text, as its own or its row's recogniser takes it.</summary>
        static void Tap(string text, bool openDrawer = false)
        {
            if (openDrawer)
            {
                ((IButtonController)FindAll<ImageButton>().First()).SendClicked();   // the header's menu
                WaitFor(() => AppHost.CurrentPage as Views.PopupPages.DrawerPage);
            }
            Element view = WaitFor(() => FindAll<Label>().FirstOrDefault(l => l.Text == text));
            while (!(view is View v && v.GestureRecognizers.OfType<TapGestureRecognizer>().Any()))
                view = view.Parent;
            foreach (var tap in ((View)view).GestureRecognizers.OfType<TapGestureRecognizer>())
                tap.SendTapped((View)view);
        }

        /// <summary>Types the text and waits for the rows it should give: clinics, then places.</summary>
        static void Search(string text, params string[] rows)
        {
            WaitForPage<SearchingForPractice>().FindByName<Entry>("entrySearch").Text = text;
            AppHost.RunUntil(() => Rows().Select(r => r.SubArea).SequenceEqual(rows), TimeSpan.FromSeconds(10));
            Assert.Equal(rows, Rows().Select(r => r.SubArea));
        }

        static ActivePlaces[] Rows() => FindAll<SearchMedicalCentreView>().Select(v => v.activePlaces).ToArray();

        /// <summary>Taps the place found and returns the centres listed around it, checking they come nearest first.</summary>
        static Models.LocationData[] CentresNear(string place)
        {
            Tap(place);
            var page = WaitForPage<MedicalCenterSearch>();
            var model = (DefaultPracticeViewModel)page.BindingContext;
            var centres = WaitFor(() => model.LocationDataNotFound ? null : model.ListOfLocations.ToArray());
            Assert.Equal(centres.OrderBy(l => l.distance), centres);
            return centres;
        }

        void IDisposable.Dispose()
        {
            StandInDevice.Location = null;
            Dispose();
        }
    }
}
