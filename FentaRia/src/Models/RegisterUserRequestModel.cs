/*
 * Carries the fields sent to register a new user, plus a small Data type holding a userGuid
 * string.
 */
using System;

namespace FentaRia.Models
{
    public class RegisterUserRequestModel
    {
        public int locationID { get; set; }
        public string email { get; set; }
        public string secondaryemail { get; set; }
        public bool emailVerified { get; set; }
        public string mobile { get; set; }
        public string completedOtpGuid { get; set; }
        public DateTime dateOfBirth { get; set; }
        /// <summary>
        /// gender, identifiesAsGender and pronoun are plain integers, so an unset value goes out as
        /// 0.
        /// </summary>
        public int gender { get; set; }
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string suburb { get; set; }
        public string postCode { get; set; }
        public string firstName { get; set; }
        public string middleName { get; set; }
        public string lastName { get; set; }
        public string password { get; set; }
        public string medicareNumber { get; set; }
        /// <summary>
        /// medicareIRN and medicareExpiry are nullable, so they can stay null when no card details
        /// are given. dateOfBirth cannot be null and defaults to DateTime.MinValue if never set.
        /// </summary>
        public int? medicareIRN { get; set; }
        public DateTime? medicareExpiry { get; set; }
        public int defaultResourceID { get; set; }
        public int identifiesAsGender { get; set; }
        public int pronoun { get; set; }
        public string differentIdentity { get; set; }
    }


    public class Data
    {
        public string userGuid { get; set; }
    }
}
