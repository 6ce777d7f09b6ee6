/*
 * Handles the interactive parts of a family-member edit form. Tapping the identity field opens or
 * closes its picker panel, tapping the surrounding grid hides all three picker panels and
 * re-checks the picked values, and SetDataProfile fills the form from a stored family member. The
 * view model vm holds the Gender, Identity and Relationship values that decide whether each field
 * shows an error or its neutral style.
 */
using System;
using System.Globalization;
using System.Linq;
using FentaRia.SQLiteDB;
using FentaRia.Resources;
using FentaRia.ViewModels.Login;
using Refit;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.AccountProfile
{
    public partial class EditFamilyMemberProfile : ContentPage
    {
        /// <summary>
        /// Clears the current identity value and styles the field as active, then toggles the
        /// identity panel while hiding the other two panels. If the panel was already open, all
        /// three end hidden.
        /// </summary>
        private void entryIdentity_Tapped(object sender, EventArgs e)
        {

            lblIdentity.IsVisible = true;
            frameIdentity.BackgroundColor = Color.FromHex("#00A8B6");
            lblIdentity.TextColor = Color.FromHex("#00A8B6");
            lblErrorIdentity.Text = "";
            vm.Identity = "";
            entryIdentity.TextColor = Color.Black;

            IdentityContentview.IdentityCommand += IdentityContentview_IdentityCommand;

            if (IdentityContentview.IsVisible)
            {
                IdentityContentview.IsVisible = false;
                RelationshipContentview.IsVisible = false;
                GenderContentview.IsVisible = false;
                return;
            }
            IdentityContentview.IsVisible = true;
            RelationshipContentview.IsVisible = false;
            GenderContentview.IsVisible = false;
        }


        #region Other methods
        /// <summary>
        /// Each of gender, identity and relationship shows its error when its view model value is
        /// null or whitespace; otherwise its label, frame colour and error text are reset. Because
        /// an identity tap clears vm.Identity, closing the panel without a choice leaves the
        /// identity error showing.
        /// </summary>
        private void MainGrid_Tapped(object sender, EventArgs e)
        {
            IdentityContentview.IsVisible = false;
            RelationshipContentview.IsVisible = false;
            GenderContentview.IsVisible = false;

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

        #endregion

        #region Other methods
        /// <summary>
        /// Any exception is swallowed, so a null or unparsable DOB stops the method part-way and
        /// leaves the view model and the later fields unset.
        /// </summary>
        public void SetDataProfile(UserFamilyMember userFamilyMember)
        {
            try
            {
                entryFirstName.Text = userFamilyMember.FirstName;
                entryLastName.Text = userFamilyMember.LastName;
                DateTime dob;
                // Both platforms try "dd MMM yyyy" first. On iOS the fallback is "dd-MM-yyyy" and
                // entryDOB is not written. Elsewhere the fallback is "dd/MM/yyyy", and the parsed
                // date is written back in numeric form, so "05 Mar 2010" becomes "05-03-2010".
                if (Device.RuntimePlatform == Device.iOS)
                {
                    try
                    {
                        dob = DateTime.ParseExact(userFamilyMember.DOB, "dd MMM yyyy", CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        dob = DateTime.ParseExact(userFamilyMember.DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    try
                    {
                        dob = DateTime.ParseExact(userFamilyMember.DOB, "dd MMM yyyy", CultureInfo.InvariantCulture);
                        entryDOB.EnterText = dob.ToString("dd-MM-yyyy");
                    }
                    catch (Exception)
                    {
                        dob = DateTime.ParseExact(userFamilyMember.DOB, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        entryDOB.EnterText = dob.ToString("dd/MM/yyyy");
                    }
                }
                vm.DOB = dob;
                vm.Relationship = userFamilyMember.Relation;
                vm.Gender = userFamilyMember.Gender;
                vm.Identity = userFamilyMember.IdentifyAs;
                entryIdentity.TextColor = Color.Black;
                entryGender.TextColor = Color.Black;
                entryRelationship.TextColor = Color.Black;

                // These checks read the entry text that was just assigned, so an empty stored name
                // shows its error straight away.
                if (string.IsNullOrWhiteSpace(entryFirstName.Text))
                {
                    showFirstNameError();
                }
                else
                {
                    unFocusFirstName();
                }

                if (string.IsNullOrWhiteSpace(entryLastName.Text))
                {
                    showLastNameError();
                }
                else
                {
                    unFocusLastName();
                }

                // The counter keeps its value between calls. After the increment, a value of 1 or
                // less hides imgDOB1 and shows the DOB error. Any larger value hides lblDOB and
                // unfocuses the date field, so the result depends on how many times the counter
                // was raised before.
                dateOfBirthCount = dateOfBirthCount + 1;

                if (dateOfBirthCount <= 1)
                {
                    imgDOB1.IsVisible = false;
                    showDOBError();
                }
                else
                {
                    lblDOB.IsVisible = false;
                    unFocusDOB();
                }
            }
            catch (Exception)
            {

            }
        }

        #endregion
    }
}
