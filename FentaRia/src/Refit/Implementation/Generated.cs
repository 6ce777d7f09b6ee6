/*
 * Sends each call of the implemented REST interface through Refit. Every method packs its
 * parameters into an object array and asks the stored IRequestBuilder for a delegate, keyed by the
 * interface method's name and parameter types. It runs that delegate with the stored HttpClient
 * and casts the object it returns to the declared Task type. The nested class holds the only
 * state: a client and a builder, both fixed at construction and shared by every call. Each
 * interface member is written twice, as a public method and as an explicit implementation, and
 * both copies build the same request. No method awaits, retries or inspects a result; the caller
 * gets the task as the delegate returns it.
 */
namespace Refit.Implementation {
    using FentaRia;
    using FentaRia.Interfaces;

    /// <summary>
    /// These attributes keep the container out of coverage totals, make the debugger step over its
    /// code and hide it from editor completion lists. The static class declares nothing of its own
    /// beyond the nested implementation, so it serves only as a holder for that type.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [FentaRiaRefitInternalGenerated.Preserve]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class Generated {
    
        /// <summary>
        /// With no access modifier, this nested class is private to Generated, so outside code can
        /// reach it only by reflection. Its name is the interface's full name with the dots
        /// removed, the name Refit uses to find it. Renaming the class, the interface or the
        /// interface's namespace without renaming the other breaks that match.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [FentaRiaRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class FentaRiaInterfacesIFentaRiaApiInterface : IFentaRiaApiInterface {
            
            /// <summary>
            /// This builder is the single source of every request delegate, and all seventy
            /// members, public and explicit, call it. Being readonly, it stays the instance given
            /// to the constructor. A null builder is not rejected here; it fails with
            /// NullReferenceException at the first API call instead.
            /// </summary>
            private readonly IRequestBuilder requestBuilder;
            
            /// <summary>
            /// This is the only constructor, so whatever creates this private class must pass the
            /// HttpClient first and the request builder second. Neither argument is checked or
            /// copied, and both are kept exactly as received.
            /// </summary>
            public FentaRiaInterfacesIFentaRiaApiInterface(global::System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
            {
                // The one HttpClient, with whatever base address, headers and handlers it was
                // configured with, carries every request this instance sends. Nothing in this
                // class disposes it, so its lifetime belongs to whoever created it.
                this.Client = client;
                // After this assignment the object is ready to use; no further setup call is
                // needed before any API method.
                this.requestBuilder = requestBuilder;
            }
            
            /// <summary>
            /// The property is get-only and set once in the constructor, so it never changes under
            /// a call in progress. Each delegate receives it as its first argument.
            /// </summary>
            public System.Net.Http.HttpClient Client { get; }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.FirstConnectResponseModel>> PostUsersDeviceInfoAndGetBeconId(global::FentaRia.Models.FirstConnectRequestModel firstConnectRequestModel)
            {
                // Slots are filled in the interface method's parameter order, and the delegate
                // reads them by position. The single element here pairs with the single typeof
                // entry in the call below.
                var arguments = new object[] { firstConnectRequestModel };
                // The name string and the type array together choose the interface method. Here
                // the key is "PostUsersDeviceInfoAndGetBeconId" with one FirstConnectRequestModel.
                // The delegate returns object, so the cast must name exactly the interface's
                // declared return type, or it throws InvalidCastException at run time.
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.FirstConnectResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("PostUsersDeviceInfoAndGetBeconId", new global::System.Type[] { typeof(global::FentaRia.Models.FirstConnectRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.UserModel>> GetUser(string accessToken)
            {
                // A null accessToken is stored as a null element. The lookup uses typeof(string),
                // not the value, so the same method is found whether or not a token is given.
                var arguments = new object[] { accessToken };
                // Nothing here keeps the delegate that BuildRestResultFuncForMethod returns. Every
                // GetUser call repeats the lookup and then invokes the result with Client straight
                // away.
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.UserModel>>)requestBuilder.BuildRestResultFuncForMethod("GetUser", new global::System.Type[] { typeof(string) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.Data>> RegisterUser(string token, global::FentaRia.Models.RegisterUserRequestModel registerUserModel)
            {
                // The token goes in slot 0 and the model in slot 1, matching typeof(string) and
                // typeof(RegisterUserRequestModel) at the same positions. Reordering only one of
                // the two arrays would make the values disagree with the signature used for the
                // lookup.
                var arguments = new object[] { token, registerUserModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.Data>>)requestBuilder.BuildRestResultFuncForMethod("RegisterUser", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.RegisterUserRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.UpdateUserResponseModel>> UpdateUser(string accessToken, global::FentaRia.Models.UpdateUserRequestModel registerUserModel)
            {
                // Refit takes parameter names and attributes from the interface method it looks
                // up, not from this class. A parameter's name here, such as registerUserModel
                // holding an UpdateUserRequestModel, has no effect on the request.
                var arguments = new object[] { accessToken, registerUserModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.UpdateUserResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("UpdateUser", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.UpdateUserRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.SettingsPageListLocation>> GetUserSettingsLocationList(string token)
            {
                // Only the token is passed. The result is a single
                // APIResponseModel<SettingsPageListLocation> rather than a List, and the cast must
                // keep that exact shape.
                var arguments = new object[] { token };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.SettingsPageListLocation>>)requestBuilder.BuildRestResultFuncForMethod("GetUserSettingsLocationList", new global::System.Type[] { typeof(string) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.ClinicConsentModel>> GetUserSettingsLocationDetails(string token, int locationId)
            {
                // locationId is an int, so it is boxed into the object array, and the delegate
                // reads that boxed copy. The typeof(int) entry is what separates this signature
                // from any same-named method taking a different id type.
                var arguments = new object[] { token, locationId };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.ClinicConsentModel>>)requestBuilder.BuildRestResultFuncForMethod("GetUserSettingsLocationDetails", new global::System.Type[] { typeof(string), typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.ClanicData>> SaveUserSettingsLocationDetails(string token, global::FentaRia.Models.UpdateClinicConsentModel clinicConsentModel)
            {
                // The request type is UpdateClinicConsentModel, while the result is
                // APIResponseModel<ClanicData>. The type array names the request type and the cast
                // names the response type, and neither can stand in for the other.
                var arguments = new object[] { token, clinicConsentModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.ClanicData>>)requestBuilder.BuildRestResultFuncForMethod("SaveUserSettingsLocationDetails", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.UpdateClinicConsentModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.OTPDataResponse>> GenerateOTP(global::FentaRia.Models.GenerateOTPRequestModel oTPDataRequest)
            {
                // Unlike most members here, this one takes no token parameter; the array holds
                // only the request model. The key is "GenerateOTP" with one
                // GenerateOTPRequestModel.
                var arguments = new object[] { oTPDataRequest };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.OTPDataResponse>>)requestBuilder.BuildRestResultFuncForMethod("GenerateOTP", new global::System.Type[] { typeof(global::FentaRia.Models.GenerateOTPRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<bool>> ConfirmOTP(global::FentaRia.Models.ConfirmOTPRequest confirmOTPRequest)
            {
                // The payload type is bool, but the cast still names the full
                // Task<APIResponseModel<bool>>. The delegate's object result has to be that exact
                // generic instance for the cast to succeed.
                var arguments = new object[] { confirmOTPRequest };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<bool>>)requestBuilder.BuildRestResultFuncForMethod("ConfirmOTP", new global::System.Type[] { typeof(global::FentaRia.Models.ConfirmOTPRequest) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.FamilyMemberModel>>> GetFamilyMembers(string token)
            {
                // The result wraps a List<FamilyMemberModel>. Nothing here checks whether the list
                // is null or empty, so callers see whatever the delegate's task yields.
                var arguments = new object[] { token };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.FamilyMemberModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetFamilyMembers", new global::System.Type[] { typeof(string) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.FamilyMemberAddResponseModel>> AddFamilyMember(string token, global::FentaRia.Models.FamilyMemberRequestModel familyMemberRequestModel)
            {
                // The token comes first and the request model second, the same order as the type
                // array. The two slots have different types, so a swap in only one array would
                // fail the lookup rather than pass silently.
                var arguments = new object[] { token, familyMemberRequestModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.FamilyMemberAddResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("AddFamilyMember", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.FamilyMemberRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.LocationData>> GetUserDefaultPractice(string accessToken)
            {
                // A single token argument. The result is one LocationData inside the response
                // model, not a list of them.
                var arguments = new object[] { accessToken };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.LocationData>>)requestBuilder.BuildRestResultFuncForMethod("GetUserDefaultPractice", new global::System.Type[] { typeof(string) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.EmailAndNotificationSettingsModel>> GetEmailAndNotificationSetting(string accessToken)
            {
                // The name string must match the interface method character for character. This
                // member uses the singular "Setting", while the update method below uses
                // "Settings".
                var arguments = new object[] { accessToken };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.EmailAndNotificationSettingsModel>>)requestBuilder.BuildRestResultFuncForMethod("GetEmailAndNotificationSetting", new global::System.Type[] { typeof(string) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.EmailAndNotificationSettingsModel>> UpdateEmailAndNotificationSettings(string accessToken, global::FentaRia.Models.EmailAndNotificationSettingsModel emailAndNotificationSettingsModel)
            {
                // The same EmailAndNotificationSettingsModel type appears both as the request body
                // and as the payload type in the cast, so changing that model affects both
                // directions of this call.
                var arguments = new object[] { accessToken, emailAndNotificationSettingsModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.EmailAndNotificationSettingsModel>>)requestBuilder.BuildRestResultFuncForMethod("UpdateEmailAndNotificationSettings", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.EmailAndNotificationSettingsModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<string>> UpdateUserDefaultPractice(string accessToken, global::FentaRia.Models.UpdateDefaultPracticeRequestModel updateDefaultPracticeRequestModel)
            {
                // The payload type here is string. The cast is to Task<APIResponseModel<string>>,
                // so the delegate must produce that instance and not a task of some other model.
                var arguments = new object[] { accessToken, updateDefaultPracticeRequestModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<string>>)requestBuilder.BuildRestResultFuncForMethod("UpdateUserDefaultPractice", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.UpdateDefaultPracticeRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.DisclaimerResponseModel>> GetDisclaimerText()
            {
                // This method has no parameters, so both the argument array and the type array are
                // empty, and the key is the name plus zero types. Adding a parameter to the
                // interface would need a matching element in each array.
                var arguments = new object[] {  };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.DisclaimerResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("GetDisclaimerText", new global::System.Type[] {  } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.LocationData>>> GetRegularLocations(string token)
            {
                // One token in, and a List<LocationData> wrapped in the response model comes back
                // through the task.
                var arguments = new object[] { token };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.LocationData>>>)requestBuilder.BuildRestResultFuncForMethod("GetRegularLocations", new global::System.Type[] { typeof(string) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.ResourceModel>>> GetRegularResources(string token, int PageNumber, int PageSize)
            {
                // For page 2 with 10 items per page, the array is { token, 2, 10 } and the key is
                // (string, int, int). PageNumber and PageSize share a type, so swapping them would
                // still find the method but send each value in the other's place.
                var arguments = new object[] { token, PageNumber, PageSize };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.ResourceModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetRegularResources", new global::System.Type[] { typeof(string), typeof(int), typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.ResourceModel>> GetResourceDetails(int resourceId)
            {
                // The resource id is the only argument, and there is no token. The boxed int and
                // the typeof(int) entry line up at index 0.
                var arguments = new object[] { resourceId };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.ResourceModel>>)requestBuilder.BuildRestResultFuncForMethod("GetResourceDetails", new global::System.Type[] { typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.LocationData>>> GetLocations(double latitude, double longitude, string phrase, string Distance, int PageNumber, int PageSize, bool IncludeTestClinics)
            {
                // There are seven slots in interface order. For example, latitude 51.5, longitude
                // -0.1, phrase "clinic", Distance "10", page 1, size 20 and test clinics excluded
                // give { 51.5, -0.1, "clinic", "10", 1, 20, false }. Distance is a string, so its
                // key slot is typeof(string).
                var arguments = new object[] { latitude, longitude, phrase, Distance, PageNumber, PageSize, IncludeTestClinics };
                // Latitude and longitude are adjacent and both double. Exchanging them would still
                // compile and match the lookup, but it would send the coordinates the wrong way
                // round.
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.LocationData>>>)requestBuilder.BuildRestResultFuncForMethod("GetLocations", new global::System.Type[] { typeof(double), typeof(double), typeof(string), typeof(string), typeof(int), typeof(int), typeof(bool) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.SearchAllLocation>>> GetAllLocations()
            {
                // This method is also parameterless, with empty arrays on both sides. The payload
                // is a List<SearchAllLocation>, a different element type from the LocationData
                // list that GetLocations returns.
                var arguments = new object[] {  };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.SearchAllLocation>>>)requestBuilder.BuildRestResultFuncForMethod("GetAllLocations", new global::System.Type[] {  } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.LocationData>> GetLocationById(int LocationId)
            {
                // One int id in, and one LocationData out. The key is "GetLocationById" with
                // typeof(int).
                var arguments = new object[] { LocationId };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.LocationData>>)requestBuilder.BuildRestResultFuncForMethod("GetLocationById", new global::System.Type[] { typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.ResourceModel>>> GetResourcesForLocation(int LocationId)
            {
                // This takes the same single int as GetLocationById. Only the name string differs,
                // and that alone makes the lookup find a different interface method.
                var arguments = new object[] { LocationId };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.ResourceModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetResourcesForLocation", new global::System.Type[] { typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.ResourceModel>>> GetResourcesForLocationWithAppointmentType(int LocationId, int appointmentTypeID)
            {
                // Two ints: LocationId in slot 0 and appointmentTypeID in slot 1. They share a
                // type, so their order here must follow the interface parameters exactly, because
                // the lookup cannot catch a swap.
                var arguments = new object[] { LocationId, appointmentTypeID };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.ResourceModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetResourcesForLocationWithAppointmentType", new global::System.Type[] { typeof(int), typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.AppointmentTypeModel>>> GetAppointmentTypeListForLocation(int LocationId)
            {
                // A single LocationId, returning a list of AppointmentTypeModel. The method name
                // differs from its location-and-resource sibling only by the "AndResource" suffix.
                var arguments = new object[] { LocationId };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.AppointmentTypeModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetAppointmentTypeListForLocation", new global::System.Type[] { typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.AppointmentTypeModel>>> GetAppointmentTypeListForLocationAndResource(int LocationId, int resourceId)
            {
                // LocationId comes first and resourceId second, both int. This has the same (int,
                // int) type key as GetResourcesForLocationWithAppointmentType, so the name string
                // is what tells them apart.
                var arguments = new object[] { LocationId, resourceId };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.AppointmentTypeModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetAppointmentTypeListForLocationAndResource", new global::System.Type[] { typeof(int), typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.DateSlotModel>>> GetAvailableTimeSlotsForLocationAndResource(int LocationId, int resourceId, int appTypeId, global::System.DateTime fromDate, global::System.DateTime toDate)
            {
                // The three ids are boxed ints and the two bounds are boxed DateTime values, kept
                // with their Kind. How the dates are written into the request is decided by the
                // interface's attributes and Refit's settings, not here. With ids 5, 7 and 3, the
                // array is { 5, 7, 3, fromDate, toDate }.
                var arguments = new object[] { LocationId, resourceId, appTypeId, fromDate, toDate };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.DateSlotModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetAvailableTimeSlotsForLocationAndResource", new global::System.Type[] { typeof(int), typeof(int), typeof(int), typeof(global::System.DateTime), typeof(global::System.DateTime) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.SlotLockResponseModel>> BookSlotLock(global::FentaRia.Models.SlotLockRequestModel slotLockRequestModel)
            {
                // This method has no token; the request model is the only argument. The key is
                // "BookSlotLock" with one SlotLockRequestModel.
                var arguments = new object[] { slotLockRequestModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.SlotLockResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("BookSlotLock", new global::System.Type[] { typeof(global::FentaRia.Models.SlotLockRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.BookingResponseModel>> BookAppointment(string accessToken, global::FentaRia.Models.BookingRequestModel slotLockRequestModel)
            {
                // The second parameter is named slotLockRequestModel but typed
                // BookingRequestModel. Only its type enters the key, which is (string,
                // BookingRequestModel).
                var arguments = new object[] { accessToken, slotLockRequestModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.BookingResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("BookAppointment", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.BookingRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.BookingResponseModel>> RescheduleAppointment(string accessToken, global::FentaRia.Models.RescheduleBookingRequestModel slotLockRequestModel)
            {
                // This returns the same BookingResponseModel as BookAppointment but takes a
                // RescheduleBookingRequestModel. The different request type and name string keep
                // the two lookups separate.
                var arguments = new object[] { accessToken, slotLockRequestModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.BookingResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("RescheduleAppointment", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.RescheduleBookingRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.ResourceModel>> GetRandomResource(int LocationId)
            {
                // One int LocationId. The payload is a single ResourceModel, which this code
                // passes through without choosing or filtering anything itself.
                var arguments = new object[] { LocationId };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.ResourceModel>>)requestBuilder.BuildRestResultFuncForMethod("GetRandomResource", new global::System.Type[] { typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.AppointmentDetails>>> GetAppointments(string token, bool IncludePastAppointments, bool IncludeFutureAppointments, int PageNumber, int PageSize, bool OrderDesc)
            {
                // Example: IncludePastAppointments true, IncludeFutureAppointments false, page 1,
                // size 10 and OrderDesc true give { token, true, false, 1, 10, true }. The bools
                // and the ints each share a type, so misordering within either group still passes
                // the lookup.
                var arguments = new object[] { token, IncludePastAppointments, IncludeFutureAppointments, PageNumber, PageSize, OrderDesc };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.AppointmentDetails>>>)requestBuilder.BuildRestResultFuncForMethod("GetAppointments", new global::System.Type[] { typeof(string), typeof(bool), typeof(bool), typeof(int), typeof(int), typeof(bool) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<string>> UnFavouriteLocation(string accessToken, global::FentaRia.Models.FavouriteLocationRequestModel favouriteLocationRequestModel)
            {
                // The token goes in slot 0 and the FavouriteLocationRequestModel in slot 1. The
                // payload is a plain string.
                var arguments = new object[] { accessToken, favouriteLocationRequestModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<string>>)requestBuilder.BuildRestResultFuncForMethod("UnFavouriteLocation", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.FavouriteLocationRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<string>> UnFavouriteResource(string accessToken, global::FentaRia.Models.FavouriteDoctorRequestModel favouriteDoctorRequestModel)
            {
                // The request type is FavouriteDoctorRequestModel even though the method name says
                // Resource. The type array must name that exact type, or no interface method will
                // match.
                var arguments = new object[] { accessToken, favouriteDoctorRequestModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<string>>)requestBuilder.BuildRestResultFuncForMethod("UnFavouriteResource", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.FavouriteDoctorRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.IsAllowCheckInResponseModel>> IsAllowCheckInAppointment(string accessToken, int AppointmentID, int LocationID)
            {
                // AppointmentID and LocationID are both int and sit at indices 1 and 2 after the
                // token. Their order must match the interface, since the (string, int, int) key
                // cannot tell them apart.
                var arguments = new object[] { accessToken, AppointmentID, LocationID };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.IsAllowCheckInResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("IsAllowCheckInAppointment", new global::System.Type[] { typeof(string), typeof(int), typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.CheckInAppointmentResponseModel>> CheckInAppointment(string accessToken, global::FentaRia.Models.CheckInAppointmentRequestModel checkInAppointmentRequestModel)
            {
                // The token comes first, then the CheckInAppointmentRequestModel. The cast targets
                // CheckInAppointmentResponseModel, which is distinct from the
                // IsAllowCheckInResponseModel above.
                var arguments = new object[] { accessToken, checkInAppointmentRequestModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.CheckInAppointmentResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("CheckInAppointment", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.CheckInAppointmentRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.WaitingInQueueResponseModel>> GetWaitingInQueue(string accessToken, int appointmentId)
            {
                // The token and an int appointmentId give the key (string, int), which is the same
                // shape as GetUserSettingsLocationDetails. The name string is the only thing that
                // separates the two.
                var arguments = new object[] { accessToken, appointmentId };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.WaitingInQueueResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("GetWaitingInQueue", new global::System.Type[] { typeof(string), typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.FirstConnectResponseModel>> global::FentaRia.Interfaces.IFentaRiaApiInterface.PostUsersDeviceInfoAndGetBeconId(global::FentaRia.Models.FirstConnectRequestModel firstConnectRequestModel)
            {
                // Calls made through an IFentaRiaApiInterface reference land in these explicit
                // implementations, not in the public methods above. Each pair must keep the same
                // method name, type array and cast, or calls through the interface and calls
                // through the class will behave differently.
                var arguments = new object[] { firstConnectRequestModel };
                // This copy builds the same key and cast as the public method. The builder gets no
                // sign of which copy called it, so both produce the same request for the same
                // argument.
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.FirstConnectResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("PostUsersDeviceInfoAndGetBeconId", new global::System.Type[] { typeof(global::FentaRia.Models.FirstConnectRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.UserModel>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetUser(string accessToken)
            {
                // This is the same key as the public GetUser: "GetUser" plus one typeof(string). A
                // null token is again just a null element.
                var arguments = new object[] { accessToken };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.UserModel>>)requestBuilder.BuildRestResultFuncForMethod("GetUser", new global::System.Type[] { typeof(string) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.Data>> global::FentaRia.Interfaces.IFentaRiaApiInterface.RegisterUser(string token, global::FentaRia.Models.RegisterUserRequestModel registerUserModel)
            {
                // The slot order here must stay in step with the public RegisterUser. If only one
                // copy were edited, the interface path and the class path would send different
                // requests.
                var arguments = new object[] { token, registerUserModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.Data>>)requestBuilder.BuildRestResultFuncForMethod("RegisterUser", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.RegisterUserRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.UpdateUserResponseModel>> global::FentaRia.Interfaces.IFentaRiaApiInterface.UpdateUser(string accessToken, global::FentaRia.Models.UpdateUserRequestModel registerUserModel)
            {
                // The names and the UpdateUserRequestModel type are the same as in the public
                // version. Editing either copy's type array alone would make the two paths look up
                // different methods.
                var arguments = new object[] { accessToken, registerUserModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.UpdateUserResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("UpdateUser", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.UpdateUserRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.SettingsPageListLocation>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetUserSettingsLocationList(string token)
            {
                // Explicit members carry no access modifier and cannot be called on the class type
                // without a cast to the interface. Otherwise this one does exactly what its public
                // twin does.
                var arguments = new object[] { token };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.SettingsPageListLocation>>)requestBuilder.BuildRestResultFuncForMethod("GetUserSettingsLocationList", new global::System.Type[] { typeof(string) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.ClinicConsentModel>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetUserSettingsLocationDetails(string token, int locationId)
            {
                // The int locationId is boxed again here, on its own, separately from the public
                // copy. Both copies pass the same (string, int) key.
                var arguments = new object[] { token, locationId };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.ClinicConsentModel>>)requestBuilder.BuildRestResultFuncForMethod("GetUserSettingsLocationDetails", new global::System.Type[] { typeof(string), typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.ClanicData>> global::FentaRia.Interfaces.IFentaRiaApiInterface.SaveUserSettingsLocationDetails(string token, global::FentaRia.Models.UpdateClinicConsentModel clinicConsentModel)
            {
                // The ClanicData cast has to match the interface's declared type exactly, in both
                // this copy and the public one.
                var arguments = new object[] { token, clinicConsentModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.ClanicData>>)requestBuilder.BuildRestResultFuncForMethod("SaveUserSettingsLocationDetails", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.UpdateClinicConsentModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.OTPDataResponse>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GenerateOTP(global::FentaRia.Models.GenerateOTPRequestModel oTPDataRequest)
            {
                // This one is also token-free. The array holds only the GenerateOTPRequestModel.
                var arguments = new object[] { oTPDataRequest };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.OTPDataResponse>>)requestBuilder.BuildRestResultFuncForMethod("GenerateOTP", new global::System.Type[] { typeof(global::FentaRia.Models.GenerateOTPRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<bool>> global::FentaRia.Interfaces.IFentaRiaApiInterface.ConfirmOTP(global::FentaRia.Models.ConfirmOTPRequest confirmOTPRequest)
            {
                // This uses the same bool payload cast as the public ConfirmOTP. A change to the
                // interface's return type must be copied into both casts.
                var arguments = new object[] { confirmOTPRequest };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<bool>>)requestBuilder.BuildRestResultFuncForMethod("ConfirmOTP", new global::System.Type[] { typeof(global::FentaRia.Models.ConfirmOTPRequest) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.FamilyMemberModel>>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetFamilyMembers(string token)
            {
                // The List<FamilyMemberModel> payload comes back unchanged, and no check for null
                // or empty happens in either copy.
                var arguments = new object[] { token };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.FamilyMemberModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetFamilyMembers", new global::System.Type[] { typeof(string) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.FamilyMemberAddResponseModel>> global::FentaRia.Interfaces.IFentaRiaApiInterface.AddFamilyMember(string token, global::FentaRia.Models.FamilyMemberRequestModel familyMemberRequestModel)
            {
                // The token and model order is the same as in the public AddFamilyMember, and it
                // must stay so in both arrays.
                var arguments = new object[] { token, familyMemberRequestModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.FamilyMemberAddResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("AddFamilyMember", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.FamilyMemberRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.LocationData>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetUserDefaultPractice(string accessToken)
            {
                // This copy also passes one token and casts to the single-LocationData response.
                var arguments = new object[] { accessToken };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.LocationData>>)requestBuilder.BuildRestResultFuncForMethod("GetUserDefaultPractice", new global::System.Type[] { typeof(string) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.EmailAndNotificationSettingsModel>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetEmailAndNotificationSetting(string accessToken)
            {
                // The singular "GetEmailAndNotificationSetting" is repeated here, and a rename in
                // the interface must reach both strings.
                var arguments = new object[] { accessToken };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.EmailAndNotificationSettingsModel>>)requestBuilder.BuildRestResultFuncForMethod("GetEmailAndNotificationSetting", new global::System.Type[] { typeof(string) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.EmailAndNotificationSettingsModel>> global::FentaRia.Interfaces.IFentaRiaApiInterface.UpdateEmailAndNotificationSettings(string accessToken, global::FentaRia.Models.EmailAndNotificationSettingsModel emailAndNotificationSettingsModel)
            {
                // The same model type serves as both argument and payload, just as in the public
                // version.
                var arguments = new object[] { accessToken, emailAndNotificationSettingsModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.EmailAndNotificationSettingsModel>>)requestBuilder.BuildRestResultFuncForMethod("UpdateEmailAndNotificationSettings", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.EmailAndNotificationSettingsModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<string>> global::FentaRia.Interfaces.IFentaRiaApiInterface.UpdateUserDefaultPractice(string accessToken, global::FentaRia.Models.UpdateDefaultPracticeRequestModel updateDefaultPracticeRequestModel)
            {
                // The string payload cast is the same as in the public UpdateUserDefaultPractice.
                var arguments = new object[] { accessToken, updateDefaultPracticeRequestModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<string>>)requestBuilder.BuildRestResultFuncForMethod("UpdateUserDefaultPractice", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.UpdateDefaultPracticeRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.DisclaimerResponseModel>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetDisclaimerText()
            {
                // Both arrays are empty here too. The request depends only on the name string and
                // the stored Client.
                var arguments = new object[] {  };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.DisclaimerResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("GetDisclaimerText", new global::System.Type[] {  } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.LocationData>>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetRegularLocations(string token)
            {
                // One token, with a List<LocationData> payload, the same as in the public copy.
                var arguments = new object[] { token };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.LocationData>>>)requestBuilder.BuildRestResultFuncForMethod("GetRegularLocations", new global::System.Type[] { typeof(string) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.ResourceModel>>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetRegularResources(string token, int PageNumber, int PageSize)
            {
                // The page number and page size keep their order: for page 3 of 25, the array is {
                // token, 3, 25 }.
                var arguments = new object[] { token, PageNumber, PageSize };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.ResourceModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetRegularResources", new global::System.Type[] { typeof(string), typeof(int), typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.ResourceModel>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetResourceDetails(int resourceId)
            {
                // The resource id is the only argument, and no token is sent.
                var arguments = new object[] { resourceId };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.ResourceModel>>)requestBuilder.BuildRestResultFuncForMethod("GetResourceDetails", new global::System.Type[] { typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.LocationData>>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetLocations(double latitude, double longitude, string phrase, string Distance, int PageNumber, int PageSize, bool IncludeTestClinics)
            {
                // This holds the same seven slots as the public GetLocations. Both copies must
                // list Distance as typeof(string) and keep the two doubles in latitude, longitude
                // order.
                var arguments = new object[] { latitude, longitude, phrase, Distance, PageNumber, PageSize, IncludeTestClinics };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.LocationData>>>)requestBuilder.BuildRestResultFuncForMethod("GetLocations", new global::System.Type[] { typeof(double), typeof(double), typeof(string), typeof(string), typeof(int), typeof(int), typeof(bool) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.SearchAllLocation>>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetAllLocations()
            {
                // This parameterless lookup returns a List<SearchAllLocation>, just as the public
                // version does.
                var arguments = new object[] {  };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.SearchAllLocation>>>)requestBuilder.BuildRestResultFuncForMethod("GetAllLocations", new global::System.Type[] {  } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.LocationData>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetLocationById(int LocationId)
            {
                // The key is again "GetLocationById" with one int, the same in both copies.
                var arguments = new object[] { LocationId };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.LocationData>>)requestBuilder.BuildRestResultFuncForMethod("GetLocationById", new global::System.Type[] { typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.ResourceModel>>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetResourcesForLocation(int LocationId)
            {
                // This key has the same single-int shape as GetLocationById, and only the name
                // separates them here as well.
                var arguments = new object[] { LocationId };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.ResourceModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetResourcesForLocation", new global::System.Type[] { typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.ResourceModel>>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetResourcesForLocationWithAppointmentType(int LocationId, int appointmentTypeID)
            {
                // The two ints stay in LocationId, appointmentTypeID order, with no type
                // difference to catch a swap.
                var arguments = new object[] { LocationId, appointmentTypeID };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.ResourceModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetResourcesForLocationWithAppointmentType", new global::System.Type[] { typeof(int), typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.AppointmentTypeModel>>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetAppointmentTypeListForLocation(int LocationId)
            {
                // This is the single-LocationId variant of the appointment type list.
                var arguments = new object[] { LocationId };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.AppointmentTypeModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetAppointmentTypeListForLocation", new global::System.Type[] { typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.AppointmentTypeModel>>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetAppointmentTypeListForLocationAndResource(int LocationId, int resourceId)
            {
                // This copy keeps LocationId, then resourceId, the same as the public one.
                var arguments = new object[] { LocationId, resourceId };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.AppointmentTypeModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetAppointmentTypeListForLocationAndResource", new global::System.Type[] { typeof(int), typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.DateSlotModel>>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetAvailableTimeSlotsForLocationAndResource(int LocationId, int resourceId, int appTypeId, global::System.DateTime fromDate, global::System.DateTime toDate)
            {
                // The three boxed ints come first, then the two boxed DateTime bounds. For ids 5,
                // 7 and 3 the array is again { 5, 7, 3, fromDate, toDate }.
                var arguments = new object[] { LocationId, resourceId, appTypeId, fromDate, toDate };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.DateSlotModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetAvailableTimeSlotsForLocationAndResource", new global::System.Type[] { typeof(int), typeof(int), typeof(int), typeof(global::System.DateTime), typeof(global::System.DateTime) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.SlotLockResponseModel>> global::FentaRia.Interfaces.IFentaRiaApiInterface.BookSlotLock(global::FentaRia.Models.SlotLockRequestModel slotLockRequestModel)
            {
                // The key is the same token-free "BookSlotLock" with SlotLockRequestModel.
                var arguments = new object[] { slotLockRequestModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.SlotLockResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("BookSlotLock", new global::System.Type[] { typeof(global::FentaRia.Models.SlotLockRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.BookingResponseModel>> global::FentaRia.Interfaces.IFentaRiaApiInterface.BookAppointment(string accessToken, global::FentaRia.Models.BookingRequestModel slotLockRequestModel)
            {
                // This copy has the same mismatch between the parameter name and its
                // BookingRequestModel type, and only the type matters to the lookup.
                var arguments = new object[] { accessToken, slotLockRequestModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.BookingResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("BookAppointment", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.BookingRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.BookingResponseModel>> global::FentaRia.Interfaces.IFentaRiaApiInterface.RescheduleAppointment(string accessToken, global::FentaRia.Models.RescheduleBookingRequestModel slotLockRequestModel)
            {
                // The RescheduleBookingRequestModel key and the BookingResponseModel cast match
                // the public twin.
                var arguments = new object[] { accessToken, slotLockRequestModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.BookingResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("RescheduleAppointment", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.RescheduleBookingRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.ResourceModel>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetRandomResource(int LocationId)
            {
                // The single int id and ResourceModel payload are passed through unchanged.
                var arguments = new object[] { LocationId };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.ResourceModel>>)requestBuilder.BuildRestResultFuncForMethod("GetRandomResource", new global::System.Type[] { typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.AppointmentDetails>>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetAppointments(string token, bool IncludePastAppointments, bool IncludeFutureAppointments, int PageNumber, int PageSize, bool OrderDesc)
            {
                // The six slots stay in interface order. The flags true, true and false with page
                // 2 of 5 give { token, true, true, 2, 5, false }.
                var arguments = new object[] { token, IncludePastAppointments, IncludeFutureAppointments, PageNumber, PageSize, OrderDesc };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::System.Collections.Generic.List<global::FentaRia.Models.AppointmentDetails>>>)requestBuilder.BuildRestResultFuncForMethod("GetAppointments", new global::System.Type[] { typeof(string), typeof(bool), typeof(bool), typeof(int), typeof(int), typeof(bool) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<string>> global::FentaRia.Interfaces.IFentaRiaApiInterface.UnFavouriteLocation(string accessToken, global::FentaRia.Models.FavouriteLocationRequestModel favouriteLocationRequestModel)
            {
                // The token and FavouriteLocationRequestModel give the key (string,
                // FavouriteLocationRequestModel), with a string payload.
                var arguments = new object[] { accessToken, favouriteLocationRequestModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<string>>)requestBuilder.BuildRestResultFuncForMethod("UnFavouriteLocation", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.FavouriteLocationRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<string>> global::FentaRia.Interfaces.IFentaRiaApiInterface.UnFavouriteResource(string accessToken, global::FentaRia.Models.FavouriteDoctorRequestModel favouriteDoctorRequestModel)
            {
                // The FavouriteDoctorRequestModel type is repeated here, and it must change
                // together with the public copy.
                var arguments = new object[] { accessToken, favouriteDoctorRequestModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<string>>)requestBuilder.BuildRestResultFuncForMethod("UnFavouriteResource", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.FavouriteDoctorRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.IsAllowCheckInResponseModel>> global::FentaRia.Interfaces.IFentaRiaApiInterface.IsAllowCheckInAppointment(string accessToken, int AppointmentID, int LocationID)
            {
                // AppointmentID and LocationID follow the token in the same order as the public
                // method.
                var arguments = new object[] { accessToken, AppointmentID, LocationID };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.IsAllowCheckInResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("IsAllowCheckInAppointment", new global::System.Type[] { typeof(string), typeof(int), typeof(int) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.CheckInAppointmentResponseModel>> global::FentaRia.Interfaces.IFentaRiaApiInterface.CheckInAppointment(string accessToken, global::FentaRia.Models.CheckInAppointmentRequestModel checkInAppointmentRequestModel)
            {
                // The token and check-in model produce the same request as the public
                // CheckInAppointment.
                var arguments = new object[] { accessToken, checkInAppointmentRequestModel };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.CheckInAppointmentResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("CheckInAppointment", new global::System.Type[] { typeof(string), typeof(global::FentaRia.Models.CheckInAppointmentRequestModel) } )(Client, arguments));
            }
        
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.WaitingInQueueResponseModel>> global::FentaRia.Interfaces.IFentaRiaApiInterface.GetWaitingInQueue(string accessToken, int appointmentId)
            {
                // This last explicit member mirrors the public GetWaitingInQueue: the key is
                // (string, int), and the result is the WaitingInQueueResponseModel task returned
                // unawaited.
                var arguments = new object[] { accessToken, appointmentId };
                return
                    ((global::System.Threading.Tasks.Task<global::FentaRia.Models.APIResponseModel<global::FentaRia.Models.WaitingInQueueResponseModel>>)requestBuilder.BuildRestResultFuncForMethod("GetWaitingInQueue", new global::System.Type[] { typeof(string), typeof(int) } )(Client, arguments));
            }
        }
    }
}
