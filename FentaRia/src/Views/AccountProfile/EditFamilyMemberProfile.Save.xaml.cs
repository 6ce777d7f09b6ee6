/*
 * Saves the family-member edit form. The Save handler checks the form, shows a loading popup and
 * copies the entries into userFamilyMember. It then either updates an existing record, with a
 * toast, the CallEditback callback and a short delay, or adds a new one, and finally closes the
 * popup and the modal page. A failure closes only the popup, and the Save button stays disabled
 * while all this runs.
 */
using Acr.UserDialogs;
using FentaRia.SQLiteDB;
using FentaRia.Views.PopupPages;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace FentaRia.Views.AccountProfile
{
    public partial class EditFamilyMemberProfile : ContentPage
    {
        /// <summary>
        /// Parameterless callback signature; CallEditback is invoked with no arguments after an
        /// update.
        /// </summary>
        public delegate void CallbackEventHandler();

        private async void btnSave_Clicked(object sender, EventArgs e)
        {
            // Runs only when the first-name and last-name indicator images are visible and
            // relationship, gender and identity are non-empty. This test uses IsNullOrEmpty, so a
            // whitespace-only value still passes and is caught by the IsNullOrWhiteSpace chain
            // below, which shows the error for the first failing field only.
            if (imgFirstName.IsVisible && imgLastName1.IsVisible
                && !string.IsNullOrWhiteSpace(entryDOB.Date.ToString())
                && !string.IsNullOrEmpty(vm.Relationship)
                && !string.IsNullOrEmpty(vm.Gender)
                && !string.IsNullOrEmpty(vm.Identity))
            {
                // Disabled before any await so a second tap cannot start a parallel save; the
                // save's exceptions are caught, so the re-enable at the end of this block is still
                // reached.
                btnSave.IsEnabled = false;

                if (string.IsNullOrWhiteSpace(entryFirstName.Text))
                {
                    lblErrorFirstName.Text = "Please enter the first name";
                    lblErrorFirstName.IsVisible = true;
                    lblFirstName.IsVisible = true;
                    lblFirstName.TextColor = Color.FromHex("#FF6600");
                    frameFirstName.BackgroundColor = Color.FromHex("#FF6600");
                }
                else if (string.IsNullOrWhiteSpace(entryLastName.Text))
                {
                    lblErrorLastName.Text = "Please enter the last name ";
                    lblErrorLastName.IsVisible = true;
                    lblLastName.IsVisible = true;
                    lblLastName.TextColor = Color.FromHex("#FF6600");
                    frameLastName.BackgroundColor = Color.FromHex("#FF6600");
                }
                else if (string.IsNullOrWhiteSpace(entryDOB.Date.ToString()))
                {
                    lblErrorDOB.Text = "Please enter the date of birth ";
                    lblErrorDOB.IsVisible = true;
                    lblDOB.IsVisible = true;
                    lblDOB.TextColor = Color.FromHex("#FF6600");
                    frameDOB.BackgroundColor = Color.FromHex("#FF6600");
                }
                else if (string.IsNullOrWhiteSpace(vm.Relationship))
                {
                    showRelationshipError();
                }
                else if (string.IsNullOrWhiteSpace(vm.Gender))
                {
                    showGenderError();
                }
                else if (string.IsNullOrWhiteSpace(vm.Identity))
                {
                    showIdentityError();
                }

                // Saving also needs imgDOB1 visible, and it depends on the indicator images alone,
                // so an error label shown above does not stop it by itself.
                if (imgFirstName.IsVisible && imgLastName1.IsVisible && imgDOB1.IsVisible)
                {
                    try
                    {
                        // Pushed before any work so that both the success paths and the catch can
                        // pop it.
                        await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopup());

                        userFamilyMember.FirstName = entryFirstName.Text;
                        userFamilyMember.LastName = entryLastName.Text;
                        // Stored as text; '/' in a .NET custom format is the current culture's
                        // date separator, so 5 March 2010 becomes 05/03/2010 where that separator
                        // is '/'.
                        userFamilyMember.DOB = entryDOB.Date.ToString("dd/MM/yyyy");
                        userFamilyMember.Relation = vm.Relationship;
                        userFamilyMember.Gender = vm.Gender;
                        userFamilyMember.IdentifyAs = vm.Identity;
                        userFamilyMember.UserID = userFamilyMember.UserID;
                        userFamilyMember.UserFamilyMemberID = userFamilyMember.UserFamilyMemberID;

                        // The existence check chooses between update and insert, and its result is
                        // kept in userExists.
                        userExists = userFamilyMember.CheckIfUserExists(userFamilyMember);
                        if (userExists)
                        {
                            if (userFamilyMember.UpdateUser(userFamilyMember))
                            {
                                var toastConfig = new ToastConfig("Family member details updated successfully ");
                                toastConfig.SetDuration(3000);
                                toastConfig.SetBackgroundColor(Color.Gray);
                                UserDialogs.Instance.Toast(toastConfig);
                            }

                            // Raised even when UpdateUser returned false; the null-conditional
                            // call does nothing when no handler is attached.
                            CallEditback?.Invoke();

                            // Holds the page for 2000 ms, inside the toast's 3000 ms, before the
                            // popup and modal page close.
                            await Task.Delay(2000);
                            await Application.Current.MainPage.Navigation.PopPopupAsync();
                            await Application.Current.MainPage.Navigation.PopModalAsync();
                        }
                        else
                        {
                            // A new member is added with no toast, callback or delay, and the
                            // result of the add is not checked before the pages close.
                            userFamilyMember.AddFamilyMember(userFamilyMember);
                            await Application.Current.MainPage.Navigation.PopPopupAsync();
                            await Application.Current.MainPage.Navigation.PopModalAsync();
                        }
                    }
                    catch (Exception)
                    {
                        // Only the loading popup is closed, so the modal page stays open with the
                        // entered values.
                        await Application.Current.MainPage.Navigation.PopPopupAsync();
                    }

                }

                btnSave.IsEnabled = true;
            }
        }
    }
}
