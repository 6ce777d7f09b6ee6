using System;

namespace FentaRia.Models
{
    /// <summary>
    /// The signed-in user as GET /user returns it; also kept as JSON in the "UserString"
    /// preference.
    /// </summary>
    public class UserModel
    {
        public string guid { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public DateTime dateOfBirth { get; set; }
        public string email { get; set; }
        public bool emailVerified { get; set; }
        public string secondaryemail { get; set; }
        public string mobile { get; set; }
        public bool mobileVerified { get; set; }
        public int gender { get; set; }
        public int identifiesAsGender { get; set; }
        public string medicareNumber { get; set; }
        public string medicareIRN { get; set; }
        public DateTime? medicareExpiry { get; set; }
        public int defaultLocationID { get; set; }
    }

    /// <summary>
    /// Body of PUT /user. Dates travel as text, already formatted by DateFormat.
    /// </summary>
    public class UpdateUserRequestModel
    {
        public string firstName { get; set; }
        public string middleName { get; set; }
        public string lastName { get; set; }
        public string dateOfBirth { get; set; }
        public string Mobile { get; set; }
        /// <summary>
        /// Sent as the text "true" or "false".
        /// </summary>
        public string MobileVerified { get; set; }
        public string email { get; set; }
        public bool EmailVerified { get; set; }
        public string secondaryemail { get; set; }
        public bool SecondaryEmailVerified { get; set; }
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string suburb { get; set; }
        public string postCode { get; set; }
        public int gender { get; set; }
        public int identifiesAsGender { get; set; }
        public string completedOtpGuid { get; set; }
        public int defaultLocationID { get; set; }
        public int? defaultResourceID { get; set; }
        public bool optOutOfHealthHub { get; set; }
        public string medicareNumber { get; set; }
        public int? medicareIRN { get; set; }
        public string medicareExpiry { get; set; }
    }

    public class UpdateUserResponseModel
    {
    }

    /// <summary>
    /// The family member sent with POST /user/related.
    /// </summary>
    public class PatientDetailsModel
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime DateOfBirth { get; set; }
        public int Gender { get; set; }
    }
}
