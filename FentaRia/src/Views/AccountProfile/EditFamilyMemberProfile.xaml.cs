/*
 * Lets the user edit a family member's profile: first and last name, date of birth, relationship,
 * birth gender and "identify as". The constructor binds an EditFamilyMemberProfileViewModel, seeds
 * its placeholder texts and fills the form from the given member. Focus, unfocus and text-change
 * handlers switch each field's label and frame between a neutral, an active (teal) and an error
 * (orange) style. The three choice fields open in-page option views, and the views' command
 * callbacks write the chosen text into the view model. Most edits end in initialize(), which
 * enables or disables the Save button. Back_Tapped closes the modal page and any open popup.
 */
using System;
using FentaRia.ContentViews;
using FentaRia.CustomControl;
using FentaRia.SQLiteDB;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Extended;
using Xamarin.Forms.Xaml;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.Login;

namespace FentaRia.Views.AccountProfile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditFamilyMemberProfile : ContentPage
    {
        public static event CallbackEventHandler CallEditback;
        /// <summary>
        /// View model shared with the XAML bindings; the constructor creates it, and the choice
        /// handlers and initialize() read and write its Relationship, Gender and Identity texts.
        /// </summary>
        EditFamilyMemberProfileViewModel vm;
        /// <summary>
        /// Counts date-picker selections and date-field unfocus events together, and is never
        /// reset. entryDOB_Focused and entryDOB_Unfocused treat a value of 1 or less as "no date
        /// chosen yet".
        /// </summary>
        int dateOfBirthCount = 0;
        bool userExists;
        bool IsUserBooking;
        string medicalCenterName;
        string numberString;
        /// <summary>
        /// Member being edited. initialize() compares the current inputs against its FirstName,
        /// LastName, Relation, Gender and IdentifyAs.
        /// </summary>
        UserFamilyMember userFamilyMember;
        public EditFamilyMemberProfile(UserFamilyMember userFamilyMember)
        {
            // The field holds this empty instance until the last constructor line, so it is still
            // the empty instance while SetDataProfile runs.
            this.userFamilyMember = new UserFamilyMember();

            InitializeComponent();
            StatusBar.SetStatusBarStyle(this, UtilityClasses.StatusBarStyle.DarkText);
            this.BindingContext = vm = new EditFamilyMemberProfileViewModel();
            // Starts the first-name label and tick hidden, with the neutral grey frame.
            vm.IsFirstNameLblVisble = false;
            vm.FirstNameFrameBackgroundColor = (System.Drawing.Color)Color.FromHex("#F0F0F0");
            vm.FirstNameImgIsVisible = false;
            vm.PlaceHolderColor = (System.Drawing.Color)Color.FromHex("#C0C0C0");
            // These placeholder texts are non-empty, so initialize() counts them as filled. The
            // Tapped handlers blank them to "" while a list is open.
            vm.Relationship = "Relationship";
            vm.Gender = "Birth Gender";
            vm.Identity = "Identify as";
            vm.FirstNameLblTextColor = (System.Drawing.Color)Color.FromHex("#00A8B6");
            SetDataProfile(userFamilyMember);
            // The field is assigned only after SetDataProfile returns, so the caller's instance
            // becomes the comparison baseline for initialize().
            this.userFamilyMember = userFamilyMember;

        }

        /// <summary>
        /// Decides the Save button state from the tick images and the view model's three choice
        /// texts. This runs after each text change, date selection and list choice.
        /// </summary>
        void initialize()
        {
            try
            {
                // Every required field must pass: the three tick images are showing and the three
                // choice texts are non-empty. For example, vm.Gender set to "" by
                // entryGender_Tapped fails this test until a gender is chosen.
                if (imgFirstName.IsVisible == true && imgLastName1.IsVisible == true && imgDOB1.IsVisible == true && !string.IsNullOrEmpty(vm.Relationship) && !string.IsNullOrEmpty(vm.Gender) && !string.IsNullOrEmpty(vm.Identity))
                {
                    // Besides a change to any name or choice against the stored member, the date
                    // tick showing also satisfies this test.
                    if (entryFirstName.Text != userFamilyMember.FirstName || entryLastName.Text != userFamilyMember.LastName || vm.Relationship != userFamilyMember.Relation || vm.Gender != userFamilyMember.Gender || vm.Identity != userFamilyMember.IdentifyAs || imgDOB1.IsVisible == true)
                    {
                        btnSave.IsEnabled = true;
                        // Full-strength colour marks the button as active.
                        btnSave.BackgroundColor = Color.FromHex("#5705DB");

                    }
                    else
                    {
                        // Same hue with a low alpha prefix (AARRGGBB), shown while Save is
                        // disabled.
                        btnSave.BackgroundColor = Color.FromHex("#1A5705DB");
                        btnSave.IsEnabled = false;
                    }
                }
                else
                {
                    btnSave.BackgroundColor = Color.FromHex("#1A5705DB");
                    btnSave.IsEnabled = false;
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Closes this page, then the top popup if one is open. The modal page is popped first, and
        /// the popup stack is checked afterwards.
        /// </summary>
        async void Back_Tapped(object sender, System.EventArgs e)
        {
            try
            {
                await Application.Current.MainPage.Navigation.PopModalAsync();
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await PopupNavigation.Instance.PopAsync(true);
                }
            }
            catch (Exception c)
            {
                Logger.TraceLog("EditFamilyMemberProfile Back press " + c.Message);
            }

        }

        /// <summary>
        /// A picked date raises the counter, so the next unfocus takes the valid branch. For
        /// example, pick a date (count 1), then leave the field (count 2), and unFocusDOB shows the
        /// tick.
        /// </summary>
        void OnDateSelected(object sender, DateChangedEventArgs args)
        {
            dateOfBirthCount++;
            initialize();
        }

        /// <summary>
        /// Applies the active style, then shows the first-name tick only when some non-blank text
        /// is already present.
        /// </summary>
        void entryFirstName_Focused(object sender, FocusEventArgs e)
        {
            focusFirstName();
            if (string.IsNullOrWhiteSpace(entryFirstName.Text))
            {
                vm.FirstNameImgIsVisible = false;
            }
            else
            {
                vm.FirstNameImgIsVisible = true;
            }
        }

        /// <summary>
        /// Leaving the field blank shows the orange error. Otherwise the label hides and the frame
        /// returns to neutral grey.
        /// </summary>
        void entryFirstName_Unfocused(object sender, FocusEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(entryFirstName.Text))
            {
                showFirstNameError();
            }
            else
            {
                unFocusFirstName();
            }
        }

        /// <summary>
        /// Whitespace-only text counts as empty here, just as in the focus handlers.
        /// </summary>
        void entryFirstName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                vm.IsFirstNameLblVisble = false;
                vm.FirstNameImgIsVisible = false;
                vm.FirstNameLblTextColor = (System.Drawing.Color)Color.FromHex("#00A8B6");
            }
            else
            {
                vm.FirstNameImgIsVisible = true;
                // Typing clears any earlier error message and restores the teal label and frame.
                lblErrorFirstName.Text = "";
                lblFirstName.IsVisible = true;
                lblFirstName.TextColor = Color.FromHex("#00A8B6");
                frameFirstName.BackgroundColor = Color.FromHex("#00A8B6");

            }
            // Re-evaluated after each keystroke, so Save follows the name's presence and whether
            // it differs.
            initialize();
        }

        /// <summary>
        /// Mirrors entryFirstName_Unfocused for the last name.
        /// </summary>
        void entryLastName_Unfocused(object sender, FocusEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(entryLastName.Text))
            {
                showLastNameError();
            }
            else
            {
                unFocusLastName();
            }
        }

        /// <summary>
        /// Here the tick image is toggled directly rather than through the view model as for the
        /// first name.
        /// </summary>
        void entryLastName_Focused(object sender, FocusEventArgs e)
        {
            focusLastName();
            if (string.IsNullOrWhiteSpace(entryLastName.Text))
            {
                imgLastName1.IsVisible = false;
            }
            else
            {
                imgLastName1.IsVisible = true;
            }
        }
        /// <summary>
        /// Blank text hides both the last-name label and its tick, which makes initialize() disable
        /// Save.
        /// </summary>
        void entryLastName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                lblLastName.IsVisible = false;
                imgLastName1.IsVisible = false;
                lblLastName.TextColor = Color.FromHex("#00A8B6");
            }
            else
            {
                imgLastName1.IsVisible = true;
                lblErrorLastName.Text = "";
                lblLastName.IsVisible = true;
                lblLastName.TextColor = Color.FromHex("#00A8B6");
                frameLastName.BackgroundColor = Color.FromHex("#00A8B6");

            }
            initialize();
        }

        /// <summary>
        /// The counter goes up here too. Without a picked date, the first unfocus brings it to 1
        /// and shows the error. Because the counter only grows, every later unfocus takes the valid
        /// branch.
        /// </summary>
        void entryDOB_Unfocused(object sender, FocusEventArgs e)
        {
            dateOfBirthCount++;
            if (dateOfBirthCount <= 1)
            {
                imgDOB1.IsVisible = false;
                showDOBError();
            }
            else
            {
                // Hides the floating label before unFocusDOB restores the tick and neutral frame.
                lblDOB.IsVisible = false;
                unFocusDOB();
            }

        }

        /// <summary>
        /// focusDOB hides the tick. The branch below then re-shows it only when the counter says a
        /// date was already chosen, so initialize() sees the tick only in that case.
        /// </summary>
        void entryDOB_Focused(object sender, FocusEventArgs e)
        {
            focusDOB();
            if (dateOfBirthCount <= 1)
            {
                imgDOB1.IsVisible = false;
                entryDOB.TextColor = Color.FromHex("#030D4F");
            }
            else
            {
                imgDOB1.IsVisible = true;
                entryDOB.TextColor = Color.FromHex("#4D4D4D");
            }
        }



        /// <summary>
        /// Only the newest (last) character is checked on each change. A first character may be '+'
        /// or a digit, and later ones may be digits or spaces.
        /// </summary>
        void entryMobileNumber_TextChanged(object sender, TextChangedEventArgs e)
        {
            Xamarin.Forms.Entry entry = sender as Xamarin.Forms.Entry;
            string val = entry.Text;  //get Entry Text value store in val varible

            // For example, "+4a" becomes "+4". Changing Text raises TextChanged again, so the
            // shortened text is checked by the next call, which goes on to initialize().
            if (val.Length > 1)
            {
                if (!Char.IsDigit(val[val.Length - 1]))
                {
                    if (!val[val.Length - 1].Equals(' '))
                    {
                        entry.Text = entry.Text.Remove(val.Length - 1); //Remove last character which is not allow
                        return;
                    }

                }

            }
            else if (val.Length == 1)
            {
                // A single character other than '+' or a digit clears the field. The return skips
                // initialize() for the rejected text.
                if (!val[0].Equals('+'))
                {
                    if (!Char.IsDigit(val[0]))
                    {
                        entry.Text = ""; //If + or Dig not come clear that value.
                        return;
                    }
                }
            }
            initialize();

        }


        /// <summary>
        /// Orange error style for the gender field. It also puts back the "Birth Gender"
        /// placeholder that entryGender_Tapped blanked.
        /// </summary>
        void showGenderError()
        {

            lblErrorGender.Text = "Please Select the Gender";
            lblErrorGender.IsVisible = true;
            lblGender.IsVisible = true;
            lblGender.TextColor = Color.FromHex("#FF6600");
            frameGender.BackgroundColor = Color.FromHex("#FF6600");
            vm.Gender = "Birth Gender";

        }

        /// <summary>
        /// Same as showGenderError for relationship, restoring the "Relationship" placeholder.
        /// </summary>
        void showRelationshipError()
        {

            lblErrorRelationship.Text = "Please Select the Relationship";
            lblErrorRelationship.IsVisible = true;
            lblRelationship.IsVisible = true;
            lblRelationship.TextColor = Color.FromHex("#FF6600");
            frameRelationship.BackgroundColor = Color.FromHex("#FF6600");
            vm.Relationship = "Relationship";

        }

        /// <summary>
        /// Same pattern for "Identify as", restoring its placeholder text.
        /// </summary>
        void showIdentityError()
        {
            lblErrorIdentity.Text = "Please Select the Identify as";
            lblErrorIdentity.IsVisible = true;
            lblIdentity.IsVisible = true;
            lblIdentity.TextColor = Color.FromHex("#FF6600");
            frameIdentity.BackgroundColor = Color.FromHex("#FF6600");
            vm.Identity = "Identify as";
        }

        /// <summary>
        /// Keeps the label visible (orange) so the field name shows next to the error text.
        /// </summary>
        void showFirstNameError()
        {

            lblErrorFirstName.Text = "Please enter the first name";
            lblErrorFirstName.IsVisible = true;
            lblFirstName.IsVisible = true;
            lblFirstName.TextColor = Color.FromHex("#FF6600");
            frameFirstName.BackgroundColor = Color.FromHex("#FF6600");


        }

        /// <summary>
        /// Active style: teal label and frame, no error text, and black entry text.
        /// </summary>
        void focusFirstName()
        {
            lblFirstName.IsVisible = true;
            frameFirstName.BackgroundColor = Color.FromHex("#00A8B6");
            lblFirstName.TextColor = Color.FromHex("#00A8B6");
            lblErrorFirstName.Text = "";
            entryFirstName.TextColor = Color.Black;
        }

        /// <summary>
        /// Neutral style used after valid input. The label hides because the entry itself shows the
        /// value.
        /// </summary>
        void unFocusFirstName()
        {
            lblFirstName.IsVisible = false;
            frameFirstName.BackgroundColor = Color.FromHex("#F0F0F0");
            lblErrorFirstName.Text = "";
        }

        /// <summary>
        /// Orange error style for an empty last name.
        /// </summary>
        void showLastNameError()
        {

            lblErrorLastName.Text = "Please enter the last name ";
            lblErrorLastName.IsVisible = true;
            lblLastName.IsVisible = true;
            lblLastName.TextColor = Color.FromHex("#FF6600");
            frameLastName.BackgroundColor = Color.FromHex("#FF6600");

        }

        void focusLastName()
        {
            lblLastName.IsVisible = true;
            frameLastName.BackgroundColor = Color.FromHex("#00A8B6");
            lblLastName.TextColor = Color.FromHex("#00A8B6");
            lblErrorLastName.Text = "";
        }

        void unFocusLastName()
        {
            lblLastName.IsVisible = false;
            frameLastName.BackgroundColor = Color.FromHex("#F0F0F0");
            lblErrorLastName.Text = "";
        }

        /// <summary>
        /// Error style for the date field. The date text is set to grey alongside the orange label
        /// and frame.
        /// </summary>
        void showDOBError()
        {
            entryDOB.TextColor = Color.FromHex("#4D4D4D");
            lblErrorDOB.Text = "Please select the date of birth ";
            lblErrorDOB.IsVisible = true;
            lblDOB.IsVisible = true;
            lblDOB.TextColor = Color.FromHex("#FF6600");
            frameDOB.BackgroundColor = Color.FromHex("#FF6600");

        }

        /// <summary>
        /// Hides the tick while the picker is active. The tick returns only through unFocusDOB or
        /// entryDOB_Focused once the counter exceeds 1.
        /// </summary>
        void focusDOB()
        {

            lblDOB.IsVisible = true;
            frameDOB.BackgroundColor = Color.FromHex("#00A8B6");
            lblErrorDOB.Text = "";
            imgDOB1.IsVisible = false;
            lblDOB.TextColor = Color.FromHex("#00A8B6");
        }

        /// <summary>
        /// Shows the tick and resets the label, text colour and frame to neutral.
        /// </summary>
        void unFocusDOB()
        {

            imgDOB1.IsVisible = true;
            lblDOB.IsVisible = false;
            entryDOB.TextColor = Color.FromHex("#030D4F");
            frameDOB.BackgroundColor = Color.FromHex("#F0F0F0");

        }

        /// <summary>
        /// A blank identity shows the error and resets the placeholder. Otherwise the neutral style
        /// returns and the identity list closes.
        /// </summary>
        void entryIdentity_Unfocused(object sender, FocusEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(vm.Identity))
            {
                showIdentityError();
            }
            else
            {
                lblIdentity.IsVisible = false;
                frameIdentity.BackgroundColor = Color.FromHex("#F0F0F0");
                lblErrorIdentity.Text = "";
                IdentityContentview.IsVisible = false;
            }

        }

        /// <summary>
        /// Subscribes the choice callback, then toggles the identity list. If it was open, all
        /// three lists close. If not, it opens and the other two close, so at most one list is
        /// visible.
        /// </summary>
        void entryIdentity_Focused(object sender, FocusEventArgs e)
        {
            lblIdentity.IsVisible = true;
            frameIdentity.BackgroundColor = Color.FromHex("#00A8B6");
            lblIdentity.TextColor = Color.FromHex("#00A8B6");
            lblErrorIdentity.Text = "";
            entryIdentity.TextColor = Color.Black;
            IdentityContentview.IdentityCommand += IdentityContentview_IdentityCommand;
            if (IdentityContentview.IsVisible == true)
            {
                IdentityContentview.IsVisible = false;
                RelationshipContentview.IsVisible = false;
                GenderContentview.IsVisible = false;
            }
            else
            {
                IdentityContentview.IsVisible = true;
                RelationshipContentview.IsVisible = false;
                GenderContentview.IsVisible = false;

            }
        }

        /// <summary>
        /// On a valid value, closes the gender list and also the identity list.
        /// </summary>
        void entryGender_Unfocused(object sender, FocusEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(vm.Gender))
            {
                showGenderError();
            }
            else
            {
                lblGender.IsVisible = false;
                frameGender.BackgroundColor = Color.FromHex("#F0F0F0");
                lblErrorGender.Text = "";
                GenderContentview.IsVisible = false;
                IdentityContentview.IsVisible = false;
            }

        }

        /// <summary>
        /// Same toggle as entryIdentity_Focused, applied to the gender list.
        /// </summary>
        void entryGender_Focused(object sender, FocusEventArgs e)
        {
            lblGender.IsVisible = true;
            frameGender.BackgroundColor = Color.FromHex("#00A8B6");
            lblGender.TextColor = Color.FromHex("#00A8B6");
            lblErrorGender.Text = "";
            entryGender.TextColor = Color.Black;
            GenderContentview.GenderCommand += GenderContentview_GenderCommand;
            if (GenderContentview.IsVisible == true)
            {
                GenderContentview.IsVisible = false;
                RelationshipContentview.IsVisible = false;
                IdentityContentview.IsVisible = false;
            }
            else
            {
                GenderContentview.IsVisible = true;
                RelationshipContentview.IsVisible = false;
                IdentityContentview.IsVisible = false;

            }

        }

        /// <summary>
        /// Applies the active relationship style and subscribes the choice callback before setting
        /// list visibility.
        /// </summary>
        void entryRelationship_Focused(object sender, FocusEventArgs e)
        {
            lblRelationship.IsVisible = true;
            frameRelationship.BackgroundColor = Color.FromHex("#00A8B6");
            lblRelationship.TextColor = Color.FromHex("#00A8B6");
            lblErrorRelationship.Text = "";
            RelationshipContentview.IsVisible = true;
            RelationshipContentview.RelationCommand += RelationshipContentview_RelationCommand;
            if (RelationshipContentview.IsVisible == true)
            {
                RelationshipContentview.IsVisible = false;
                GenderContentview.IsVisible = false;
                IdentityContentview.IsVisible = false;
            }
            else
            {
                RelationshipContentview.IsVisible = true;
                GenderContentview.IsVisible = false;
                IdentityContentview.IsVisible = false;
            }
        }

        /// <summary>
        /// Blank relationship text shows the error and puts back the placeholder. Otherwise the
        /// list closes with neutral styling.
        /// </summary>
        void entryRelationship_Unfocused(object sender, FocusEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(vm.Relationship))
            {
                showRelationshipError();
            }
            else
            {
                lblRelationship.IsVisible = false;
                frameRelationship.BackgroundColor = Color.FromHex("#F0F0F0");
                lblErrorRelationship.Text = "";
                RelationshipContentview.IsVisible = false;
            }

        }


        /// <summary>
        /// Receives the chosen relationship text from the list view, stores it in the view model,
        /// closes the list and re-runs initialize() so Save reflects the new choice.
        /// </summary>
        private void RelationshipContentview_RelationCommand(string objCommandParameter)
        {
            try
            {
                var objItem = objCommandParameter;
                RelationshipContentview.IsVisible = false;
                // A non-empty choice here replaces the "" set by entryRelationship_Tapped, which
                // lets initialize() pass its relationship check.
                vm.Relationship = objItem;
                lblRelationship.IsVisible = false;
                frameRelationship.BackgroundColor = Color.FromHex("#F0F0F0");
                initialize();
            }
            catch (Exception c)
            {
                // Errors are only logged; the list and view model keep whatever state they reached
                // before the failure.
                Logger.TraceLog("EditFamillyMemberProfile Relationship selected command " + c.Message);

            }
        }

        /// <summary>
        /// Gender counterpart of the relationship callback: stores the choice, closes the list,
        /// restores the neutral style and re-checks Save.
        /// </summary>
        private void GenderContentview_GenderCommand(string objCommandParameter)
        {
            try
            {
                var objItem = objCommandParameter;
                GenderContentview.IsVisible = false;
                vm.Gender = objItem;
                lblGender.IsVisible = false;
                frameGender.BackgroundColor = Color.FromHex("#F0F0F0");
                initialize();
            }
            catch (Exception c)
            {
                Logger.TraceLog("EditFamillyMemberProfile Gender selected command " + c.Message);

            }
        }

        /// <summary>
        /// Identity counterpart: also clears any identity error text before re-running
        /// initialize().
        /// </summary>
        private void IdentityContentview_IdentityCommand(string objCommandParameter)
        {
            try
            {
                var objItem = objCommandParameter;
                IdentityContentview.IsVisible = false;
                vm.Identity = objItem;
                lblIdentity.IsVisible = false;
                frameIdentity.BackgroundColor = Color.FromHex("#F0F0F0");
                lblErrorIdentity.Text = "";
                IdentityContentview.IsVisible = false;
                initialize();
            }
            catch (Exception f)
            {
                Logger.TraceLog("EditFamillyMemberProfile Identity selected command " + f.Message);

            }
        }

        /// <summary>
        /// Blanks vm.Relationship, so initialize() keeps Save disabled until a choice arrives, then
        /// toggles the relationship list so only it can be open.
        /// </summary>
        void entryRelationship_Tapped(object sender, EventArgs e)
        {
            lblRelationship.IsVisible = true;
            frameRelationship.BackgroundColor = Color.FromHex("#00A8B6");
            lblRelationship.TextColor = Color.FromHex("#00A8B6");
            lblErrorRelationship.Text = "";
            vm.Relationship = "";
            entryRelationship.TextColor = Color.Black;
            RelationshipContentview.RelationCommand += RelationshipContentview_RelationCommand;
            if (RelationshipContentview.IsVisible == true)
            {
                RelationshipContentview.IsVisible = false;
                GenderContentview.IsVisible = false;
                IdentityContentview.IsVisible = false;
            }
            else
            {
                RelationshipContentview.IsVisible = true;
                GenderContentview.IsVisible = false;
                IdentityContentview.IsVisible = false;
            }

        }

        /// <summary>
        /// Gender counterpart of entryRelationship_Tapped: blanks vm.Gender, subscribes the
        /// callback and toggles the gender list, closing the other two.
        /// </summary>
        void entryGender_Tapped(object sender, EventArgs e)
        {
            lblGender.IsVisible = true;
            frameGender.BackgroundColor = Color.FromHex("#00A8B6");
            lblGender.TextColor = Color.FromHex("#00A8B6");
            lblErrorGender.Text = "";
            vm.Gender = "";
            entryGender.TextColor = Color.Black;
            GenderContentview.GenderCommand += GenderContentview_GenderCommand;
            if (GenderContentview.IsVisible == true)
            {
                GenderContentview.IsVisible = false;
                RelationshipContentview.IsVisible = false;
                IdentityContentview.IsVisible = false;
            }
            else
            {
                GenderContentview.IsVisible = true;
                RelationshipContentview.IsVisible = false;
                IdentityContentview.IsVisible = false;
            }

        }

    }
}
