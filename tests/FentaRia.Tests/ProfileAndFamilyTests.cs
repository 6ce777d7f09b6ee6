// The profile job: the drawer's account line opens My Profile and Family; an update is sent to the
// server and kept for the next start, a new mobile is verified by OTP first and keeps the rest of
// the profile, family members are added and deleted on the server, and an edit is kept in the
// local table.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FentaRia.AndroidHost;
using FentaRia.CustomControl;
using FentaRia.GenericControls.Views;
using FentaRia.SQLiteDB;
using FentaRia.ViewModels.Home;
using FentaRia.ViewModels.Login;
using FentaRia.Views.AccountProfile;
using FentaRia.Views.AddFamilymember;
using FentaRia.Views.Home;
using FentaRia.Views.Login;
using FentaRia.Views.PopupPages;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace FentaRia.Tests
{
    /// <summary>
    /// Exercises the profile screen through MainUserViewModel. The constructor adds a user of the
    /// test's own to the Store and signs in as that user, and OpenProfile reaches the profile
    /// through the drawer's account line. Edits are typed into the page's TextBox controls by
    /// position, then the view model's commands send them. Results are checked on the Store's user
    /// record, in Preferences, or in the local SQLite table. StartApp is called again mid-test to
    /// show what survives a restart, and each OpenProfile then returns a new view model. Focus and
    /// Tap use reflection for the focus key and SendTapped.
    /// </summary>
    public class ProfileAndFamilyTests : AppTest
    {
        /// <summary>
        /// The Store's own record, so server-side changes can be asserted on its fields directly.
        /// </summary>
        readonly Server.User user;

        /// <summary>
        /// StoreSignIn takes the added user's email and returns the user; birth gender Other and
        /// IdentifiesAsGender 2 are read back later as Other and "Male".
        /// </summary>
        public ProfileAndFamilyTests()
        {
            // A user of the test's own, whose birth gender (Other) and identity (Male) are not the form's defaults.
            user = StoreSignIn(Store.AddUser(new Server.User { Email = "jane.okafor@example.com", Password = "Secret-42", FirstName = "Jane", LastName = "Okafor", Mobile = "0412 000 111",
                DateOfBirth = new DateTime(1990, 6, 1), Gender = (int)Gender.Other, IdentifiesAsGender = 2, DefaultLocationID = 101 }).Email);
        }

        [Fact]
        public void ProfileAndFamily_UpdateVerifyMobileAddEditDelete()
        {
            StartApp();
            var profile = OpenProfile();
            // Type picks TextBoxes by tree order: 0 is the first name, 1 the last name, 2 the
            // mobile and 5 the Medicare number.
            Type(profile, 1, "Newman");
            // A Medicare number without its optional expiry is kept on the phone too.
            Type(profile, 5, "2123 45670 1");
            profile.UpdateProfileCommand.Execute(null);
            // The saved profile is kept as JSON in the UserString preference; its Medicare number
            // is stored with the spaces removed.
            AppHost.RunUntil(() => Preferences.Get("UserString", "").Contains("Newman"), TimeSpan.FromSeconds(10));
            Assert.Equal("Newman", user.LastName);
            Assert.Contains("\"medicareNumber\":\"2123456701\"", Preferences.Get("UserString", ""));

            // A fresh start must read the last name back from what was kept.
            StartApp();
            profile = OpenProfile();
            Assert.Equal("Newman", profile.LastNameField.Value);
            // A new mobile makes Update open the OTP page instead of saving at once.
            Type(profile, 2, "0498765432");
            profile.UpdateProfileCommand.Execute(null);
            WaitForPage<OtpSendPage>();
            // The Store gives the code sent to the new number; its five characters go into
            // entryOtp1 to entryOtp5.
            var code = Store.LatestOtpCode("0498765432");
            for (int i = 0; i < 5; i++)
                Find<Entry>("entryOtp" + (i + 1)).Text = code[i].ToString();
            ((IButtonController)FindAll<CustomButton>().First(b => b.Text == "Confirm")).SendClicked();
            WaitForPage<ViewProfileWithFamilyPage>();
            // Only after Confirm does the server's user hold the new mobile.
            Assert.Equal("0498765432", user.Mobile);
            // Back on the profile, which shows the stored user again.
            WaitFor(() => profile.MobileNumberField.Value == "0498765432" ? "" : null);
            // The gender fields keep their non-default values through the OTP round trip.
            Assert.Equal((Gender.Other, "Male"), (profile.GenderField.Value, profile.IdentityField.Value));
            // Birth gender and identity stay after a new start, and a further Save sends them as they were.
            StartApp();
            profile = OpenProfile();
            Assert.Equal((Gender.Other, "Male"), (profile.GenderField.Value, profile.IdentityField.Value));
            Type(profile, 1, "Newton");
            profile.UpdateProfileCommand.Execute(null);
            WaitFor(() => user.LastName == "Newton" ? "" : null);
            WaitForPage<ViewProfileWithFamilyPage>();
            // A save that did not touch gender leaves the Store with (int)Other and 2.
            Assert.Equal(((int)Gender.Other, 2), (user.Gender, user.IdentifiesAsGender));

            profile.FamilyTabCommand.Execute(null);
            foreach (var name in new[] { "Tom", "Ann" })
            {
                ((IButtonController)FindAll<CustomButton>().First(b => b.Text == "Add Family Member")).SendClicked();
                WaitForPage<AddFamilyMember>();
                Type(AppHost.CurrentPage, 0, name);
                Type(AppHost.CurrentPage, 1, "Newman");
                // The date box holds a DatePicker named Entry, and every PickerBox is set to its
                // second item.
                FindAll<DateBox>().First().FindByName<DatePicker>("Entry").Date = new DateTime(2015, 3, 5);
                foreach (var box in FindAll<PickerBox>())
                    box.FindByName<Picker>("Entry").SelectedIndex = 1;
                ((IButtonController)FindAll<Button>().First(b => b.Text == "Add")).SendClicked();
                // Each add is complete when the list has stopped loading and holds the new member.
                WaitFor(() => profile.MemberShimmerListVisible ? null : profile.FamilyMembernewList.FirstOrDefault(m => m.FirstName == name));
            }
            // The server keeps the members in the order they were added.
            Assert.Equal(new[] { "Tom", "Ann" }, user.Family.Select(f => f.FirstName));

            profile.MemberEditCommand.Execute(profile.FamilyMembernewList.First(m => m.FirstName == "Tom"));
            WaitForPage<EditFamilyMemberProfile>();
            var dob = Find<DatePicker>("entryDOB");
            // The date field is focused and left without a change, raising its Focused and
            // Unfocused handlers.
            Focus(dob, true);
            Focus(dob, false);
            Tap(Find<Label>("entryIdentity"));
            // Tapping the identity label shows IdentityContentview, and its first tappable BoxView
            // picks an option.
            Tap(Descendants(Find<View>("IdentityContentview")).OfType<BoxView>().First());
            Find<Entry>("entryFirstName").Text = "Thomas";
            // With the new first name, Save must be enabled.
            Assert.True(Find<Button>("btnSave").IsEnabled);
            ((IButtonController)Find<Button>("btnSave")).SendClicked();
            WaitForPage<ViewProfileWithFamilyPage>();
            // The edit is checked in the local UserFamilyMember table, read through
            // CommonServices' connection.
            Assert.Contains("Thomas", FentaRia.Services.CommonServices.GetDBConnection().Table<UserFamilyMember>().ToList().Select(m => m.FirstName));

            // Deleting waits until the list has finished reloading after the edit.
            WaitFor(() => profile.MemberShimmerListVisible ? null : "");
            profile.MemberDeletedCommand.Execute(profile.FamilyMembernewList.First(m => m.FirstName == "Ann"));
            // One member is left in the list and on the server.
            WaitFor(() => profile.FamilyMembernewList.Count == 1 ? "" : null);
            Assert.Equal(new[] { "Tom" }, user.Family.Select(f => f.FirstName));
        }

        [Fact]
        public void ProfileAndFamily_EmptyFirstName_StopsUpdateWithMessage()
        {
            StartApp();
            var profile = OpenProfile();
            Type(profile, 0, "");
            profile.UpdateProfileCommand.Execute(null);
            // The first TextBox is the first-name field, whose ErrorLabel shows the message.
            var error = FindAll<TextBox>().First().FindByName<Label>("ErrorLabel");
            Assert.Equal("Please enter First Name", WaitFor(() => error.IsVisible ? error.Text : null));
            // The server's first name is unchanged and no popup was opened.
            Assert.Equal("Jane", user.FirstName);
            Assert.Empty(PopupNavigation.Instance.PopupStack);
        }

        /// <summary>Home's menu button, then the drawer's account line; the profile is shown once loaded.</summary>
        MainUserViewModel OpenProfile()
        {
            var home = WaitFor(() => Xamarin.Forms.Application.Current.MainPage as HomePage);
            ((IButtonController)Descendants(home).OfType<ImageButton>().First()).SendClicked();
            // The drawer is an Rg popup, so it is found in PopupNavigation's stack.
            var drawer = (DrawerPageViewModel)WaitFor(() => PopupNavigation.Instance.PopupStack.OfType<DrawerPage>().FirstOrDefault()).BindingContext;
            // The account line can be used only after AccountStatus has loaded.
            WaitFor(() => drawer.AccountStatus);
            drawer.AccountStatusTappedCommand.Execute(null);
            var profile = (MainUserViewModel)WaitForPage<ViewProfileWithFamilyPage>().BindingContext;
            // A last-name value marks the profile as loaded.
            WaitFor(() => profile.LastNameField.Value);
            return profile;
        }

        static IEnumerable<Element> Descendants(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(c => Descendants(c).Prepend(c));

        /// <summary>
        /// A page argument is searched directly; anything else, such as a view model, falls back to
        /// the current page.
        /// </summary>
        static void Type(object page, int textBox, string text) =>
            Descendants(page as Page ?? AppHost.CurrentPage).OfType<TextBox>().ElementAt(textBox).FindByName<Entry>("Entry").Text = text;

        /// <summary>
        /// IsFocusedPropertyKey is read by reflection, whether public or not.
        /// </summary>
        static readonly BindablePropertyKey IsFocusedKey = (BindablePropertyKey)typeof(VisualElement)
            .GetField("IsFocusedPropertyKey", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).GetValue(null);

        /// <summary>Focus as the platform reports it, raising Focused / Unfocused.</summary>
        static void Focus(VisualElement view, bool focused) => ((IElementController)view).SetValueFromRenderer(IsFocusedKey, focused);

        static void Tap(View view)
        {
            // Every tap recognizer on the view is fired through SendTapped, found by reflection.
            foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>())
                typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(tap, new object[] { view });
        }
    }
}
