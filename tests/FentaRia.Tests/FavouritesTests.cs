// Favourite practices and doctors: the bookmarks on a centre's and a doctor's page add and remove
// them on the server and in the local store; the home carousels and the Favourites page list them.
using System;
using System.Collections.Generic;
using System.Linq;
using FentaRia.ContentViews;
using FentaRia.Models;
using FentaRia.Persistence;
using FentaRia.ViewModels.DoctorDetails;
using FentaRia.ViewModels.Favourite;
using FentaRia.ViewModels.Home;
using FentaRia.Views.DoctorDetails;
using FentaRia.Views.Favourite;
using FentaRia.Views.Home;
using FentaRia.Views.PopupPages;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace FentaRia.Tests
{
    public class FavouritesTests : AppTest
    {
        [Fact]
        public void Favourites_PracticeAndDoctor_AddedListedOpenedAndRemoved()
        {
            var user = SignedInUser();
            StartApp();
            var main = WaitForPage<MainPage>();
            WaitFor(() => main.ViewModel.RegularPracticesCarousel.ShowEmptyDataMessage && main.ViewModel.RegularDoctorsCarousel.ShowEmptyDataMessage ? main : null);

            // The floating Book opens the default practice; its bookmark, then a doctor's.
            var menu = (FloatingActionViewModel)main.FindByName<FloatingActionPage>("MenuOption").BindingContext;
            menu.LblbookTappedCommand.Execute(null);
            var centre = OpenedCentre();
            // Each bookmark is tapped two hours after sign-in: the expired token is refreshed first.
            ExpireToken(user);
            Tap(Bookmark(centre));
            WaitFor(() => Bookmarked(centre) && Idle() ? centre : null);
            Assert.Equal(new[] { 101 }, user.RegularLocations);
            Assert.NotNull(LocalDBManager<LocationData>.Instance.ReadData(101));

            var doctor = OpenFirstDoctor(centre);
            // Scrolling the profile keeps the status bar's icons dark on its white bar.
            var window = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.Window;
            window.DecorView.SystemUiVisibility = Android.Views.StatusBarVisibility.Visible;
            ((IScrollViewController)Within(doctor).OfType<ScrollView>().First()).SetScrolledPosition(0, 40);
            WaitFor(() => window.DecorView.SystemUiVisibility.HasFlag(Android.Views.StatusBarVisibility.LightStatusBar) ? window : null);
            ExpireToken(user);
            Tap(Bookmark(doctor));
            WaitFor(() => Bookmarked(doctor) && Idle() ? doctor : null);
            Assert.Single(user.RegularResources);
            Assert.NotNull(LocalDBManager<ResourceModel>.Instance.ReadData(user.RegularResources[0]));
            Close(doctor, centre);

            // Home carousels: one card each.
            WaitFor(() => Names(main, "RegularPracticesCarouselView").SequenceEqual(new[] { "Harbour City Medical Centre" })
                && Names(main, "RegularDoctorsCarouselView").Count() == 1 ? main : null);

            // The Favourites page lists both; the practice card calls and opens the practice.
            menu.FavouritesTappedCommand.Execute(null);
            var favourites = WaitFor(() => Modal<FavouritePracticeandDoctorPage>());
            // Its tab titles' bold font class names the font's Android asset.
            Assert.Equal("Poppins-Bold.ttf#Poppins-Bold", FindAll<Label>().First(l => l.StyleClass?.Contains("txt-3-b") == true).FontFamily);
            var lists = (FavouritePracticeandDoctorModel)favourites.BindingContext;
            WaitFor(() => lists.RegularPracticesCarouselViewModel.Items.Count == 1 && lists.RegularDoctorsCarouselViewModel.Items.Count == 1 ? lists : null);
            var card = Cell(favourites, "PracticeListView");
            Assert.IsType<RegularPracticeView>(card);
            ((IButtonController)Within(card).OfType<ImageButton>().Single()).SendClicked();
            var call = WaitFor(() => PopupNavigation.Instance.PopupStack.OfType<CustomDisplayActionSheetPopup>().FirstOrDefault());
            Tap(Within(call).OfType<BoxView>().First(b => b.GestureRecognizers.Count > 0));
            WaitFor(() => StandInDevice.Requests.Contains(("PhoneDialer", "tel:" + Store.FindLocation(101).Phone)) && Idle() ? call : null);
            Tap(Within(card).OfType<Frame>().First(f => f.GestureRecognizers.Count > 0));
            centre = OpenedCentre();
            Assert.Equal("Harbour City Medical Centre", ((DoctorDetailsViewModel)centre.BindingContext).lblMedicalPracticeNameText);

            // Removing the doctor: the server, the local store and the Favourites page drop it.
            doctor = OpenFirstDoctor(centre);
            Tap(Bookmark(doctor));
            WaitFor(() => user.RegularResources.Count == 0 && !Bookmarked(doctor) && Idle() ? doctor : null);
            Close(doctor, centre);
            WaitFor(() => lists.RegularDoctorsCarouselViewModel.Items.Count == 0 && lists.RegularDoctorsCarouselViewModel.ShowEmptyDataMessage ? lists : null);
            Assert.Empty(LocalDBManager<ResourceModel>.Instance.ReadListOfData());
            Assert.Equal(new[] { 101 }, user.RegularLocations);
        }

        [Fact]
        public void Favourites_ServerRefuses_ErrorShownAndNothingKept()
        {
            var user = SignedInUser();
            StartApp();
            var main = WaitForPage<MainPage>();
            WaitFor(() => main.ViewModel.RegularPracticesCarousel.ShowEmptyDataMessage ? main : null);
            ((FloatingActionViewModel)main.FindByName<FloatingActionPage>("MenuOption").BindingContext).LblbookTappedCommand.Execute(null);
            var centre = OpenedCentre();

            // The practice is gone from the server by the time the user bookmarks it.
            Store.Seed.Locations.RemoveAll(l => l.LocationID == 101);
            Tap(Bookmark(centre));
            WaitFor(() => PopupNavigation.Instance.PopupStack.OfType<ErrorAlertPopup>().FirstOrDefault());
            Assert.False(Bookmarked(centre));
            Assert.Empty(user.RegularLocations);
            Assert.Null(LocalDBManager<LocationData>.Instance.ReadData(101));
        }

        FentaRia.Server.User SignedInUser()
        {
            var user = StoreSignIn();
            return user;
        }

        /// <summary>The session two hours after sign-in: its access token expired, its refresh token still good.</summary>
        void ExpireToken(FentaRia.Server.User user)
        {
            var refresh = Store.NewToken();
            ((Dictionary<string, int>)typeof(FentaRia.Server.Store).GetField("RefreshTokens", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Store))[refresh] = user.Id;
            Preferences.Set("refresh_token", refresh);
            Store.AccessTokenSeconds = -3600;
            Preferences.Set("Token", "Bearer " + Store.IssueAccessToken(user.Id));
            Store.AccessTokenSeconds = 3600;
            Preferences.Set("LoginTime", DateTime.Now.AddHours(-2).ToString());
        }

        static T Modal<T>() where T : Page =>
            Xamarin.Forms.Application.Current.MainPage.Navigation.ModalStack.LastOrDefault() as T;

        /// <summary>The centre page on top, past the Covid questions it opens with.</summary>
        static MedicalCenterDetails OpenedCentre()
        {
            var centre = WaitFor(() => Modal<MedicalCenterDetails>());
            var covid = WaitFor(() => PopupNavigation.Instance.PopupStack.OfType<CovidSymtomsPopup>().FirstOrDefault());
            ((IButtonController)covid.FindByName<Button>("btnBookAppointment")).SendClicked();
            WaitFor(() => Idle() ? centre : null);
            return centre;
        }

        /// <summary>Picks the centre's first appointment type, then its first doctor's View Profile.</summary>
        static DoctorDetailsPage OpenFirstDoctor(MedicalCenterDetails centre)
        {
            var doctors = centre.FindByName<StackLayout>("lstDoctors");
            var type = WaitFor(() => doctors.Children.OfType<AppointmentTypeView>().FirstOrDefault());
            Tap((View)type.Content);
            var item = WaitFor(() => doctors.Children.OfType<MedicalCenterDoctorListItemView>().FirstOrDefault());
            ((IButtonController)Within(item).OfType<Button>().First(b => b.Text == "View Profile")).SendClicked();
            return WaitFor(() => Modal<DoctorDetailsPage>());
        }

        static void Close(DoctorDetailsPage doctor, MedicalCenterDetails centre)
        {
            ((DoctorDetailsViewModel)doctor.BindingContext).BackBtn_Tapped.Execute(null);
            WaitFor(() => Modal<MedicalCenterDetails>());
            centre.BackButtonCommand.Execute(null);
            WaitFor(() => Modal<MedicalCenterDetails>() == null ? centre : null);
        }

        /// <summary>No popup open: the loading popup closes once a toggle is done.</summary>
        static bool Idle() => PopupNavigation.Instance.PopupStack.Count == 0;

        static Image Bookmark(Page page) => page.FindByName<StackLayout>("stackTop").Children.OfType<Image>().First();

        static bool Bookmarked(Page page) => Bookmark(page).Source is FileImageSource f && f.File == "bookmark_filled.png";

        static void Tap(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(view);

        /// <summary>The names on the cards a home carousel shows.</summary>
        static IEnumerable<string> Names(MainPage main, string carousel) =>
            ((IEnumerable<object>)main.FindByName<GenericCarouselView>(carousel).FindByName<CarouselView>("CarouselView").ItemsSource)
                .Select(i => i is RegularPracticeModel p ? p.MedicalCentreName : ((RegularDoctorModel)i).DoctorName);

        /// <summary>The first row's view of one of the Favourites page's lists, made by its template.</summary>
        static View Cell(Page page, string list)
        {
            var listView = page.FindByName<GenericListView>(list).FindByName<ListView>("ListView");
            return ((ViewCell)((ITemplatedItemsView<Cell>)listView).TemplatedItems[0]).View;
        }

        static IEnumerable<Element> Within(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(c => Within(c).Prepend(c));
    }
}
