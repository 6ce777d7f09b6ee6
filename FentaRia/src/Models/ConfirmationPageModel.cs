/*
 * Plain data-transfer classes for booking, check-in, consent, family-member and profile calls,
 * plus one display helper. Most types hold only auto-properties and no logic. Reply envelopes such
 * as APIResponseModel<T>, ClanicData and UserDetails.Root pair a status code and message with a
 * typed Data payload. BusinessContact groups nested classes that together mirror one JSON
 * place-search reply, from RootObject1 down to coordinates. CarouselData is the only class with
 * behaviour: its constructor picks font sizes and spacing from the screen height and platform, and
 * two classes are keyed for LiteDB storage through BsonId.
 */
using FentaRia.Views.AccountProfile;
using OpenNETCF.Extensions;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace FentaRia.Models
{
    /// <summary>
    /// Generic reply envelope: StatusCode and Message describe the outcome, and Data holds a
    /// payload whose type the caller chooses, so one class serves every reply of this shape.
    /// </summary>
    public class APIResponseModel<T>
    {
        public int StatusCode { get; set; }
        public T Data { get; set; }
        public string Message { get; set; }
    }
    
    /// <summary>
    /// Request body for a new appointment, naming the time, resource, location and appointment
    /// type, with LockId carried alongside the slot details.
    /// </summary>
    public class BookingRequestModel
    {
        public DateTime DateTime { get; set; }
        public int ResourceID { get; set; }
        public int LocationID { get; set; }
        public int AppointmentTypeId { get; set; }
        public int LockId { get; set; }
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// Nullable so a request can leave the family member unset; a plain int would carry 0
        /// instead of no value.
        /// </summary>
        public int? FamilyMemberId { get; set; }
    }

    /// <summary>
    /// Reschedule request: it points at the existing appointment through oldAppointmentID and
    /// carries the new DateTime plus the same LockId field as a new booking.
    /// </summary>
    public class RescheduleBookingRequestModel
    {
        public DateTime DateTime { get; set; }
        public int oldAppointmentID { get; set; }
        public int locationId { get; set; }
        public int LockId { get; set; }
    }

    /// <summary>
    /// Reply to a booking; timeZoneId is kept as a string id, not as an offset.
    /// </summary>
    public class BookingResponseModel
    {
        public int appointmentId { get; set; }
        public int userId { get; set; }
        public bool isUserStub { get; set; }
        public string timeZoneId { get; set; }
    }

    public class DeleteBookingRequestModel
    {
        public int locationID { get; set; }
        public int appointmentID { get; set; }
    }

    /// <summary>
    /// Holds no data of its own and only groups the nested classes that describe a place-search
    /// reply.
    /// </summary>
    public class BusinessContact
    {
        public BusinessContact() { }
        public class Location
        {
            public double lat { get; set; }
            public double lng { get; set; }
        }

        public class Northeast
        {
            public double lat { get; set; }
            public double lng { get; set; }
        }

        public class Southwest
        {
            public double lat { get; set; }
            public double lng { get; set; }
        }

        /// <summary>
        /// Bounding box of a place, given as its northeast and southwest corners, each a lat/lng
        /// pair.
        /// </summary>
        public class Viewport
        {
            public Northeast northeast { get; set; }
            public Southwest southwest { get; set; }
        }

        public class Geometry
        {
            public Location location { get; set; }
            public Viewport viewport { get; set; }
        }

        public class OpeningHours
        {
            public bool open_now { get; set; }
        }

        public class Photo
        {
            public int height { get; set; }
            public List<string> html_attributions { get; set; }
            public string photo_reference { get; set; }
            public int width { get; set; }
        }

        public class PlusCode
        {
            public string compound_code { get; set; }
            public string global_code { get; set; }
        }

        /// <summary>
        /// One place in the reply. price_level is nullable so a missing value stays null, while the
        /// other numeric fields would stay at their default of 0.
        /// </summary>
        public class Result
        {
            public Geometry geometry { get; set; }
            public string icon { get; set; }
            public string id { get; set; }
            public string name { get; set; }
            public OpeningHours opening_hours { get; set; }
            public List<Photo> photos { get; set; }
            public string place_id { get; set; }
            public double rating { get; set; }
            public string reference { get; set; }
            public string scope { get; set; }
            public List<string> types { get; set; }
            public int user_ratings_total { get; set; }
            public string vicinity { get; set; }
            public PlusCode plus_code { get; set; }
            public int? price_level { get; set; }
        }

        /// <summary>
        /// Top level of the reply: results holds the places, and status and next_page_token come
        /// with them as plain strings.
        /// </summary>
        public class RootObject1
        {
            public List<object> html_attributions { get; set; }
            public string next_page_token { get; set; }
            public List<Result> results { get; set; }
            public string status { get; set; }
        }
    }
    public class CarouselData
    {
        /// <summary>
        /// Chooses title size, description size and spacing from the main display's pixel height,
        /// in four bands (under 1200, under 1500, under 2000, and larger). In each band, iOS gets
        /// larger values than any other platform. Example: an iOS screen 1334 px high fails the
        /// first test and passes the second, giving 28, 18 and 20, while a 2400 px screen on
        /// another platform falls through to 27, 15 and 25.
        /// </summary>
        public CarouselData()
        {

            var mainDisplayInfo = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo;
            // Height is read only here, so the sizes stay fixed for the object's lifetime even if
            // the display changes later.
            var height = mainDisplayInfo.Height;

            if (height < 1200)
            {
                // Compares against the platform name string, so every non-iOS platform, not just
                // Android, takes the else branch.
                if (Device.RuntimePlatform == "iOS")
                {
                    TitleFontSize = 27d;
                    DescFontSize = 17d;
                    SpacingBetween = 20;
                }
                else
                {
                    TitleFontSize = 22d;
                    DescFontSize = 12d;
                    SpacingBetween = 10;
                }
            }
            else if (height < 1500)
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    TitleFontSize = 28d;
                    DescFontSize = 18d;
                    SpacingBetween = 20;
                }
                else
                {
                    TitleFontSize = 23d;
                    DescFontSize = 13d;
                    SpacingBetween = 10;
                }
            }
            else if (height < 2000)
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    TitleFontSize = 30d;
                    DescFontSize = 19d;
                    SpacingBetween = 20;
                }
                else
                {
                    TitleFontSize = 25d;
                    DescFontSize = 14d;
                    SpacingBetween = 10;
                }
            }
            else
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    TitleFontSize = 32d;
                    DescFontSize = 20d;
                    SpacingBetween = 30;
                }
                else
                {
                    TitleFontSize = 27d;
                    DescFontSize = 15d;
                    SpacingBetween = 25;
                }
            }
        }
        public string Name { get; set; }
        public string Image { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The constructor does not set DownsampleToViewSize, so it stays false unless the caller
        /// sets it.
        /// </summary>
        public Boolean DownsampleToViewSize { get; set; }
        public double TitleFontSize { get; set; }
        public double DescFontSize { get; set; }
        public double SpacingBetween { get; set; }
       
    }
    public class CheckInAppointmentRequestModel
    {
        public string mobile { get; set; }
        public int appointmentID { get; set; }
        public int locationID { get; set; }
    }

    public class CheckInAppointmentResponseModel
    {
        public string timeZoneId { get; set; }
        public int statusCode { get; set; }
    }
    /// <summary>
    /// Same shape as APIResponseModel&lt;ResponseData&gt;, with a status code both on the envelope
    /// and inside the payload.
    /// </summary>
    public class ClanicData
    {
        public int StatusCode { get; set; }
        public string Message { get; set; }
        public ResponseData Data { get; set; }
    }

    public class ResponseData
    {
        public int statusCode { get; set; }
        /// <summary>
        /// Typed as object, so the shape of the reason is left open.
        /// </summary>
        public object statusReason { get; set; }
    }
    /// <summary>
    /// The consent flags come in clinic and patient pairs for four topics: appointment reminder,
    /// clinic communication, clinic reminder and health awareness. They sit beside the request
    /// status and the patient and location ids.
    /// </summary>
    public class ClinicConsentModel
    {
        public string requestID { get; set; }
        public int statusCode { get; set; }
        public string statusReason { get; set; }
        public int patientID { get; set; }
        public int locationID { get; set; }
        public bool clinicAppointmentReminderConsent { get; set; }
        public bool clinicClinicCommunicationConsent { get; set; }
        public bool clinicClinicReminderConsent { get; set; }
        public bool clinicHealthAwarenessConsent { get; set; }
        public bool patientAppointmentReminderConsent { get; set; }
        public bool patientClinicCommunicationConsent { get; set; }
        public bool patientClinicReminderConsent { get; set; }
        public bool patientHealthAwarenessConsent { get; set; }

    }
    public class DisclaimerResponseModel
    {
        public string disclaimer { get; set; }
    }
    public class LocationDoctorsModel
    {
        /// <summary>
        /// BsonId makes locationId the LiteDB document key, so a collection holds at most one
        /// doctor list per location.
        /// </summary>
        [LiteDB.BsonId]
        public int locationId { get; set; }
        public List<ResourceModel> doctorList { get; set; }
    }
    public class DoctorLocationsModel
    {
        /// <summary>
        /// Keyed by doctorId in the same way, giving the reverse lookup from a doctor to their
        /// locations.
        /// </summary>
        [LiteDB.BsonId]
        public int doctorId { get; set; }
        public List<LocationData> locationList { get; set; }
    }
    public class EmailAndNotificationSettingsModel
    {
        public Boolean sendEmails { get; set; }
        public Boolean sendNotifications { get; set; }
    }
    /// <summary>
    /// Links a family member's id and relationship code to their details; relationship is an int
    /// here, while the edit page works with string relationship values.
    /// </summary>
    public class FamilyMemberModel
    {
        public int relationship { get; set; }
        public int familyMemberId { get; set; }
        public FamilyMember familyMember { get; set; }
    }
    public class FamilyMember
    {
        public string firstName { get; set; }
        public string middleName { get; set; }
        public string lastName { get; set; }
        public string email { get; set; }
        public Boolean emailVerified { get; set; }
        public string mobile { get; set; }
        public Boolean mobileVerified { get; set; }
        /// <summary>
        /// dateOfBirth is a DateTime but medicareExpiry is a string, unlike UserDetails.Data, where
        /// the expiry is a nullable DateTime.
        /// </summary>
        public DateTime dateOfBirth { get; set; }
        public int gender { get; set; }
        public string medicareNumber { get; set; }
        public string medicareIRN { get; set; }
        public string medicareExpiry { get; set; }
        public string guid { get; set; }
    }
    /// <summary>
    /// Wrapper for the profile reply, with Root as the envelope and Data as the profile itself.
    /// </summary>
    public class UserDetails
    {
        public UserDetails() { }
        public class Data
        {
            public string FirstName { get; set; }
            /// <summary>
            /// Fields typed object accept whatever value the reply carries, null included, without
            /// fixing a type.
            /// </summary>
            public object MiddleName { get; set; }
            public string LastName { get; set; }
            public string Email { get; set; }
            public string SecondaryEmail { get; set; }
            public bool EmailVerified { get; set; }
            public string Mobile { get; set; }
            public bool MobileVerified { get; set; }
            public object Address1 { get; set; }
            public object Address2 { get; set; }
            public object Suburb { get; set; }
            public object PostCode { get; set; }
            public DateTime DateOfBirth { get; set; }
            public int Gender { get; set; }
            public object MedicareNumber { get; set; }
            public object MedicareIRN { get; set; }
            /// <summary>
            /// Nullable so a profile without an expiry holds no date rather than DateTime.MinValue.
            /// </summary>
            public DateTime? MedicareExpiry { get; set; }
            public string guid { get; set; }
            public int DefaultLocationID { get; set; }
            public object DefaultResourceID { get; set; }
            public bool OptOutOfHealthHub { get; set; }
            public int IdentifiesAsGender { get; set; }
            public int Pronoun { get; set; }
            public object DifferentIdentity { get; set; }
        }

        public class Root
        {
            public int StatusCode { get; set; }
            public string Message { get; set; }
            public Data Data { get; set; }
        }
    }

    /// <summary>
    /// Request to add a family member, made of a relationship code plus the full patient details.
    /// </summary>
    public class FamilyMemberRequestModel
    {
        public int Relationship { get; set; }
        public PatientDetailsModel PatientDetails { get; set; }
    }
    /// <summary>
    /// Reply to the add request, carrying only the new member's id.
    /// </summary>
    public class FamilyMemberAddResponseModel
    {
        public int familyMemberId { get; set; }
      
    }
}
