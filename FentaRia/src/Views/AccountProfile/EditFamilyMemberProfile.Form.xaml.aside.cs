// EditFamilyMemberProfile.Form.xaml.cs's btnSaveClicked, another version of the save handler:
// it calls EditFamilyMemberProfileViewModel.InternetConnection and editFamilyMemberProfile, which
// the view model does not have, and no route updates a family member;
// EditFamilyMemberProfile.Save.xaml.cs's btnSave_Clicked is the one the page wires. Kept here,
// out of the build.
using System;
using FentaRia.Resources;
using Xamarin.Forms;

namespace FentaRia.Views.AccountProfile
{
    public partial class EditFamilyMemberProfile
    {
        /// <summary>
        /// Save handler. It checks the connection, then each required field in turn, then sends the
        /// update. On success it shows a confirmation and opens the family member list.
        /// </summary>
        async void btnSaveClicked(object sender, EventArgs e)
        {
            #region Networking

            // The connection check has its own try, so an exception while reading it shows the
            // slow-response alert and stops the save.
            try
            {
                if (!vm.InternetConnection)
                {
                    await DisplayAlert("Uh Oh", "No Internet Connection", "OK");
                    return;
                }
            }
            catch(Exception)
            {
                await DisplayAlert("Whoops", "Taking too long for response from server", "OK");
                return;
            }

            #endregion

            #region Validation

            // Each check returns after showing its error, so fields are reported one at a time.
            // With both names blank, only the first-name error shows.
            if (string.IsNullOrWhiteSpace(entryFirstName.Text))
            {
                showFirstNameError();
                return;
            }

            if (string.IsNullOrWhiteSpace(entryLastName.Text))
            {
                showLastNameError();
                return;
            }

            if (string.IsNullOrWhiteSpace(vm.Gender))
            {
                showGenderError();
                return;
            }

            if (string.IsNullOrWhiteSpace(vm.Identity))
            {
                showIdentityError();
                return;
            }

            if (string.IsNullOrWhiteSpace(vm.Relationship))
            {
                showRelationshipError();
                return;
            }

            if(string.IsNullOrWhiteSpace(vm.DOB.ToString()))
            {
                showDOBError();
                return;
            }
            #endregion

            try
            {
                // The member is named by userFamilyMember's UserFamilyMemberID. On failure the
                // result's ErrorMessage becomes the alert text.
                var result = await vm.editFamilyMemberProfile(userFamilyMember.UserFamilyMemberID);
                if (result.Success)
                {
                    await DisplayAlert(AppResources.success_title, "Your family member has been successfully updated", AppResources.button_ok);
                    // This pushes a new FamilyMemberPage rather than going back, so the edit page
                    // stays below it on the navigation stack.
                    await Navigation.PushAsync(new FamilyMemberPage());
                }
                else
                {
                    await DisplayAlert(AppResources.error_title, result.ErrorMessage, AppResources.button_ok);
                    return;
                }
            }
            catch (Exception)
            {
                // Any exception from the update, the alerts or the navigation ends here with one
                // generic message.
                await DisplayAlert("Whoops", "Something has gone wrong during the profile update", "OK");
                return;
            }
        }
    }
}
