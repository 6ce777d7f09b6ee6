/*
 * Collects a new family member's name, date of birth, relationship and birth gender through a
 * generic form and sends them to the user service. SaveFamilyMember builds the request. If the
 * first call returns 0 while the API token is flagged unauthorised, it revalidates the session and
 * retries once. A nonzero result is written into the optional appointment view model before the
 * modal is popped. OnDisappearing then reads the _familyMemberAdded flag that the save sets to
 * decide whether to show the booking disclaimer. IdentityField is validated with the form, but its
 * value is not copied into the request.
 */
using FentaRia.APIServices;
using FentaRia.GenericControls.Models;
using TextType = FentaRia.GenericControls.Models.TextType;
using FentaRia.Helpers;
using FentaRia.Models;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.BookingAppointment;
using FentaRia.Views.PopupPages;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Application = Xamarin.Forms.Application;
using FentaRia.GenericControls.Interfaces;

namespace FentaRia.ViewModels.Login
{
    public class AddNewFamilyMemberViewModel : BaseViewModel
    {
        /// <summary>
        /// May be null when the page is opened outside booking; in that case the save skips all
        /// booking updates and no disclaimer is shown.
        /// </summary>
        readonly SelectAppointmentViewModel _appointment;
        /// <summary>
        /// Set only after a successful save, and read later by OnDisappearing; it stays false when
        /// the user leaves through BackCommand.
        /// </summary>
        bool _familyMemberAdded;

        /// <summary>
        /// Each get builds a new Command that closes the modal without saving anything.
        /// </summary>
        public ICommand BackCommand
        {
            get
            {
                return new Xamarin.Forms.Command(async (e) =>
                {
                    await Application.Current.MainPage.Navigation.PopModalAsync();
                });
            }
        }

        public ICommand FamilyMemberCommand
        {
            get
            {
                return new Xamarin.Forms.Command(async () =>
                {
                    await SaveFamilyMember();
                });
            }
        }
        
        public GenericForm Form { get; }

        public TextField FirstNameField { get; }

        public TextField LastNameField { get; }

        public DateField DateOfBirthField { get; }

        public DropDownListField<Relationship?> RelationshipField { get; }

        public DropDownListField<Gender?> GenderField { get; }

        public DropDownListField<string> IdentityField { get; }

        public AddNewFamilyMemberViewModel(SelectAppointmentViewModel selectAppointmentViewModel)
        {
            _appointment = selectAppointmentViewModel;

            // Each field is assigned to its property inside the array initializer, so the form
            // validates the same instances the save reads. The date picker opens 30 years before
            // today.
            Form = new GenericForm(new IField[]
            {
                FirstNameField = new TextField()
                {
                    Label = "First Name",
                    Mandatory = true,
                    TextType = TextType.PersonName
                },
                LastNameField = new TextField()
                {
                    Label = "Last Name",
                    Mandatory = true,
                    TextType = TextType.PersonName
                },
                DateOfBirthField = new DateField()
                {
                    Label = "Date of Birth",
                    Mandatory = true,
                    InitialDatePickerValue = DateTime.Today.AddYears(-30)
                },
                RelationshipField = new DropDownListField<Relationship?>()
                {
                    Label = "Relationship",
                    Mandatory = true,
                    ItemsSource = Enums.Relationships
                },
                GenderField = new DropDownListField<Gender?>()
                {
                    Label = "Birth Gender",
                    Mandatory = true,
                    ItemsSource = Enums.Genders
                },
                IdentityField = new DropDownListField<string>()
                {
                    Label = "Identity as",
                    Mandatory = true,
                    ItemsSource = Enums.IdentityGenders
                }
            });
        }

        public async Task SaveFamilyMember()
        {
            // Stops before any network call when the form reports invalid input.
            if (!await Form.Validate(true))
                return;

            try
            {
                // The booking screen's selected name is set before the add call, so it changes
                // even when the add later fails.
                if (SettingsImplementation.BookAppointmentViewModel != null)
                    SettingsImplementation.BookAppointmentViewModel.SelectedUser = FirstNameField.Value + " " + LastNameField.Value;

                FamilyMemberRequestModel familyMember = new FamilyMemberRequestModel();
                // Save values
                familyMember.PatientDetails = new PatientDetailsModel();
                familyMember.PatientDetails.FirstName = FirstNameField.Value;
                familyMember.PatientDetails.LastName = LastNameField.Value;
                // A null date becomes the default DateTime instead of failing here.
                familyMember.PatientDetails.DateOfBirth = DateOfBirthField.Value.GetValueOrDefault();
                // The enum values are sent as plain ints in the request.
                familyMember.Relationship = (int)RelationshipField.Value;
                familyMember.PatientDetails.Gender = (int)GenderField.Value;

                // A nonzero result is treated as the new family member's id, and 0 is treated as
                // failure.
                int addfamilyMemberStatus = await UserService.Instance.AddFamilyMember(familyMember);
                // API Token Expired then Token Authentication Request hit then again family member will add.
                if (addfamilyMemberStatus == 0 && Settings.isAPITokenUnAuthorised == true)
                {
                    // If revalidation fails, ValidateUser is called and the save ends with no
                    // retry and no toast.
                    if (!await Settings.Instance.ValidateUserWhenUnAuthorised())
                    {
                        await Settings.Instance.ValidateUser();
                        return;
                    }
                    // The single retry reuses the same request object.
                    addfamilyMemberStatus = await UserService.Instance.AddFamilyMember(familyMember);
                }

                if (addfamilyMemberStatus != 0)
                {
                    if (_appointment != null)
                    {
                        // For example, a returned status of 42 becomes FamilyMemberId 42 on both
                        // the booking request and AppointmentBookedFor, and the relation id is
                        // copied from the request.
                        _appointment.bookingRequestModel.FamilyMemberId = addfamilyMemberStatus;
                        _appointment.bookAppointmentViewModel.AppointmentBookedFor = new RelativeModel
                        {
                            RelativeName = $"{familyMember.PatientDetails.FirstName} {familyMember.PatientDetails.LastName}",
                            FamilyMemberId = addfamilyMemberStatus,
                            RelationId = familyMember.Relationship
                        };
                    }

                    // Set before the pop, so the flag is already true when the page disappears.
                    _familyMemberAdded = true;
                    ToastMessage.Toast("Family member added successfully");
                    
                    await Application.Current.MainPage.Navigation.PopModalAsync();
                }
                else
                    ToastMessage.Toast("Something went wrong");
            }
            catch (Exception ex)
            {
                // Exceptions from any step, including the casts and service calls, are logged by
                // message only and show the same toast as a 0 result.
                Logger.TraceLog("AddNewFamilyMemberViewModel SaveFamilyMember " + ex.Message);
                ToastMessage.Toast("Something went wrong");
            }
        }

        /// <summary>
        /// Pushes the disclaimer for the same appointment only when a member was added while
        /// booking.
        /// </summary>
        public async void OnDisappearing(object sender, System.EventArgs e)
        {
            if (_familyMemberAdded && _appointment != null)
            {
                await Application.Current.MainPage.Navigation.PushPopupAsync(new BookingDisclaimerPopup(_appointment));
            }
        }
    }
}
