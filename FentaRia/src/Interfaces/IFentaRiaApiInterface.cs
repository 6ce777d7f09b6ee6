/*
 * Declares the app's REST endpoints as a Refit interface, and Refit supplies the implementation.
 * Each method maps one HTTP verb and route. A [Body] argument is serialized into the request, a
 * [Header("Authorization")] argument becomes that header, and route or query placeholders are
 * filled from parameters by their name or their [AliasAs]. Every call returns a Task of
 * APIResponseModel wrapping its own payload type, so callers await the call and then read the
 * wrapper. Methods without an Authorization parameter send no token from these declarations.
 */
using FentaRia.Models;
using Refit;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FentaRia.Interfaces
{
    public interface IFentaRiaApiInterface
    {

        /// <summary>
        /// Declares no Authorization parameter; the request body alone carries the device details.
        /// </summary>
        [Post("/Application/firstConnect")]
        Task<APIResponseModel<FirstConnectResponseModel>> PostUsersDeviceInfoAndGetBeconId([Body] FirstConnectRequestModel firstConnectRequestModel);

        #region User

        /// <summary>
        /// The token string is sent as the whole Authorization header value, so any scheme prefix
        /// must already be part of it.
        /// </summary>
        [Get("/user")]
        Task<APIResponseModel<UserModel>> GetUser([Header("Authorization")] string accessToken);

        /// <summary>
        /// Shares the /user route with GetUser and UpdateUser, and the HTTP verb alone selects
        /// POST, GET or PUT.
        /// </summary>
        [Post("/user")]
        Task<APIResponseModel<Data>> RegisterUser([Header("Authorization")] string token , [Body] RegisterUserRequestModel registerUserModel);

        [Put("/user")]
        Task<APIResponseModel<UpdateUserResponseModel>> UpdateUser([Header("Authorization")] string accessToken, [Body] UpdateUserRequestModel registerUserModel);

        [Get("/user/consentLocations")]
        Task<APIResponseModel<SettingsPageListLocation>> GetUserSettingsLocationList([Header("Authorization")] string token);

        /// <summary>
        /// locationId has no attribute, so Refit fills {locationId} from the parameter's own name;
        /// renaming it without an [AliasAs] would unbind the placeholder.
        /// </summary>
        [Get("/user/patientConsent?locationId={locationId}")]
        Task<APIResponseModel<ClinicConsentModel>> GetUserSettingsLocationDetails([Header("Authorization")] string token, int locationId);

        [Put("/user/patientConsent")]
        Task<APIResponseModel<ClanicData>> SaveUserSettingsLocationDetails([Header("Authorization")] string token , [Body] UpdateClinicConsentModel clinicConsentModel);

        /// <summary>
        /// GenerateOTP and ConfirmOTP declare no Authorization parameter; ConfirmOTP's payload is a
        /// bare bool inside the wrapper.
        /// </summary>
        [Post("/Otp/GenerateOTP")]
        Task<APIResponseModel<OTPDataResponse>> GenerateOTP([Body] GenerateOTPRequestModel oTPDataRequest);

        [Post("/Otp/ConfirmOTP")]
        Task<APIResponseModel<bool>> ConfirmOTP([Body] ConfirmOTPRequest confirmOTPRequest);

        #endregion

        #region FamilyMembers

        /// <summary>
        /// Returns the related members in one call, with no paging arguments.
        /// </summary>
        [Get("/user/related")]
        Task<APIResponseModel<List<FamilyMemberModel>>> GetFamilyMembers([Header("Authorization")] string token);

        [Post("/user/related")]
        Task<APIResponseModel<FamilyMemberAddResponseModel>> AddFamilyMember([Header("Authorization")] string token, [Body] FamilyMemberRequestModel familyMemberRequestModel);
        #endregion

        #region  UserDefaultPractice

        [Get("/user/defaultLocation")]
        Task<APIResponseModel<LocationData>> GetUserDefaultPractice([Header("Authorization")] string accessToken);

        /// <summary>
        /// The GET and PUT for messaging settings share one model type, so an instance that was
        /// fetched can be edited and sent back through UpdateEmailAndNotificationSettings.
        /// </summary>
        [Get("/User/messagingSettings")]
        Task<APIResponseModel<EmailAndNotificationSettingsModel>> GetEmailAndNotificationSetting([Header("Authorization")] string accessToken);

        [Put("/User/messagingSettings")]
        Task<APIResponseModel<EmailAndNotificationSettingsModel>> UpdateEmailAndNotificationSettings([Header("Authorization")] string accessToken, [Body] EmailAndNotificationSettingsModel emailAndNotificationSettingsModel);

        /// <summary>
        /// The payload is a plain string; the new default location travels in the request body.
        /// </summary>
        [Put("/user/defaultLocation")]
        Task<APIResponseModel<string>> UpdateUserDefaultPractice([Header("Authorization")] string accessToken, [Body] UpdateDefaultPracticeRequestModel updateDefaultPracticeRequestModel);

        #endregion

        #region  DisclaimerText

        /// <summary>
        /// Takes no parameters and declares no Authorization header.
        /// </summary>
        [Get("/Application/disclaimer")]
        Task<APIResponseModel<DisclaimerResponseModel>> GetDisclaimerText();

        #endregion

        #region  RegularsList

        [Get("/user/RegularLocations")]
        Task<APIResponseModel<List<LocationData>>> GetRegularLocations([Header("Authorization")] string token);

        /// <summary>
        /// Asks for one page at a time; PageNumber and PageSize go into the query string through
        /// their aliases.
        /// </summary>
        [Get("/user/RegularResources?PageNumber={PageNumber}&PageSize={PageSize}")]
        Task<APIResponseModel<List<ResourceModel>>> GetRegularResources([Header("Authorization")] string token, [AliasAs("PageNumber")] int PageNumber, [AliasAs("PageSize")] int PageSize);

        /// <summary>
        /// resourceId fills a route segment, not the query string, and no Authorization parameter
        /// is declared.
        /// </summary>
        [Get("/resource/{resourceId}")]
        Task<APIResponseModel<ResourceModel>> GetResourceDetails([AliasAs("resourceId")] int resourceId);


        #endregion

        #region UserLocations

        /// <summary>
        /// Placeholders bind by name or alias, not by position. The arguments list latitude first,
        /// while the URL puts Longitude before Latitude. Distance is a string and goes out exactly
        /// as the caller formats it.
        /// </summary>
        [Get("/location?PageNumber={PageNumber}&PageSize={PageSize}&phrase={phrase}&Longitude={longitude}&Distance={Distance}&Latitude={latitude}&IncludeTestClinics={includeTestClinics}")]
        Task<APIResponseModel<List<LocationData>>> GetLocations([AliasAs("latitude")] double latitude, [AliasAs("longitude")] double longitude, [AliasAs("phrase")] string phrase, [AliasAs("Distance")] string Distance, [AliasAs("PageNumber")] int PageNumber, [AliasAs("PageSize")] int PageSize, [AliasAs("includeTestClinics")] bool IncludeTestClinics);

        /// <summary>
        /// Fetches the search list of all locations, unpaged and without a token.
        /// </summary>
        [Get("/location/searchlist")]
        Task<APIResponseModel<List<SearchAllLocation>>> GetAllLocations();

        [Get("/location/{locationId}")]
        Task<APIResponseModel<LocationData>> GetLocationById([AliasAs("locationId")] int LocationId);

        #endregion

        #region Resources

        /// <summary>
        /// Both resource lookups fill their ids into route segments; the second adds an appointment
        /// type id to the path.
        /// </summary>
        [Get("/location/{locationId}/resources")]
        Task<APIResponseModel<List<ResourceModel>>> GetResourcesForLocation([AliasAs("locationId")] int LocationId);

        [Get("/location/{locationId}/appointmenttypes/{appointmenttypeID}/resources")]
        Task<APIResponseModel<List<ResourceModel>>> GetResourcesForLocationWithAppointmentType([AliasAs("locationId")] int LocationId, [AliasAs("appointmenttypeID")] int appointmentTypeID);

        #endregion

        #region AppointmentType

        [Get("/location/{locationId}/appointmenttypes")]
        Task<APIResponseModel<List<AppointmentTypeModel>>> GetAppointmentTypeListForLocation([AliasAs("locationId")] int LocationId);

        /// <summary>
        /// locationId rides in the query string and resourceId in the route, while the per-location
        /// variant above puts locationId in the route.
        /// </summary>
        [Get("/resource/{resourceId}/appointmentTypes?locationId={locationId}")]
        Task<APIResponseModel<List<AppointmentTypeModel>>> GetAppointmentTypeListForLocationAndResource([AliasAs("locationId")] int LocationId, [AliasAs("resourceId")] int resourceId);
        #endregion

        #region chosenResource

        /// <summary>
        /// Slots are asked for by location, resource and appointment type between fromDate and
        /// toDate. Refit's URL parameter formatter writes both DateTime values into the query
        /// string.
        /// </summary>
        [Get("/location/{locationId}/availableslots?ResourceId={resourceId}&ApptTypeID={appTypeId}&FromDate={fromDate}&ToDate={toDate}")]
        Task<APIResponseModel<List<DateSlotModel>>> GetAvailableTimeSlotsForLocationAndResource([AliasAs("locationId")] int LocationId, [AliasAs("resourceId")] int resourceId, [AliasAs("appTypeId")] int appTypeId, [AliasAs("fromDate")] DateTime fromDate, [AliasAs("toDate")] DateTime toDate);

        #endregion

        #region  SlotLock

        /// <summary>
        /// Slot locking declares no Authorization parameter, unlike the booking calls that follow.
        /// </summary>
        [Post("/booking/SlotLock")]
        Task<APIResponseModel<SlotLockResponseModel>> BookSlotLock([Body] SlotLockRequestModel slotLockRequestModel);


        #endregion

        #region  Book-Reschedule Appointment

        /// <summary>
        /// Booking uses POST and rescheduling uses PUT on the same /booking route, and both send
        /// the user's token.
        /// </summary>
        [Post("/booking")]
        Task<APIResponseModel<BookingResponseModel>> BookAppointment([Header("Authorization")] string accessToken, [Body] BookingRequestModel slotLockRequestModel);

        [Put("/booking")]
        Task<APIResponseModel<BookingResponseModel>> RescheduleAppointment([Header("Authorization")] string accessToken, [Body] RescheduleBookingRequestModel slotLockRequestModel);


        #endregion

        #region UserAppointmentList

        [Get("/location/{locationId}/nextResource")]
        Task<APIResponseModel<ResourceModel>> GetRandomResource([AliasAs("locationId")] int LocationId);

        /// <summary>
        /// The two Include flags, OrderDesc and the page arguments all go into the query string.
        /// For example, PageNumber 1 with PageSize 10 asks for the first page of up to ten
        /// bookings.
        /// </summary>
        [Get("/booking?IncludePastAppointments={IncludePastAppointments}&IncludeFutureAppointments={IncludeFutureAppointments}&PageNumber={PageNumber}&PageSize={PageSize}&OrderDesc={OrderDesc}")]
        Task<APIResponseModel<List<AppointmentDetails>>> GetAppointments([Header("Authorization")] string token, [AliasAs("IncludePastAppointments")] bool IncludePastAppointments , [AliasAs("IncludeFutureAppointments")] bool IncludeFutureAppointments , [AliasAs("PageNumber")] int PageNumber, [AliasAs("PageSize")] int PageSize , [AliasAs("OrderDesc")] bool OrderDesc);

        #endregion

        #region  AddLocationtoFavourites

        /// <summary>
        /// The location to remove travels in the serialized body of a DELETE, not in the route.
        /// </summary>
        [Delete("/user/RegularLocations")]
        Task<APIResponseModel<string>> UnFavouriteLocation([Header("Authorization")] string accessToken, [Body] FavouriteLocationRequestModel favouriteLocationRequestModel);


        #endregion


        #region  AddResourcetoFavourites

        /// <summary>
        /// As with locations, the resource to remove is sent as a body on a DELETE.
        /// </summary>
        [Delete("/user/RegularResources")]
        Task<APIResponseModel<string>> UnFavouriteResource([Header("Authorization")] string accessToken, [Body] FavouriteDoctorRequestModel favouriteDoctorRequestModel);


        #endregion

        #region CheckIn Appointment

        /// <summary>
        /// Both ids go in the query string, and the answer comes back inside the wrapper.
        /// </summary>
        [Get("/Booking/AllowCheckIn?AppointmentID={AppointmentID}&LocationID={LocationID}")]
        Task<APIResponseModel<IsAllowCheckInResponseModel>> IsAllowCheckInAppointment([Header("Authorization")] string accessToken, [AliasAs("AppointmentID")] int AppointmentID, [AliasAs("LocationID")] int LocationID);

        /// <summary>
        /// Counterpart of the AllowCheckIn query above; it sends the check-in as a PUT body with
        /// the token.
        /// </summary>
        [Put("/Booking/CheckIn")]
        Task<APIResponseModel<CheckInAppointmentResponseModel>> CheckInAppointment([Header("Authorization")] string accessToken, [Body] CheckInAppointmentRequestModel checkInAppointmentRequestModel);
        #endregion


        #region GetPatientsWaitingInQueu

        /// <summary>
        /// appointmentId fills the route, and the token is sent as the Authorization header.
        /// </summary>
        [Get("/Booking/getWaiting/{appointmentId}")]
        Task<APIResponseModel<WaitingInQueueResponseModel>> GetWaitingInQueue([Header("Authorization")] string accessToken, [AliasAs("appointmentId")] int appointmentId);

        #endregion

    }
}
