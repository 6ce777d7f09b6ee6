// Stand-in server: the app's REST API under /api/v1 (the Refit interface's routes and the
// hand-built HttpClient calls), with JSON names as the app's code spells them.
namespace FentaRia.Server
{
    public static class ApiRoutes
    {
        #region JSON shapes

        public static object LocationJson(Location l, double distance = 0) => l == null ? null : new
        {
            locationID = l.LocationID, code = l.Code, name = l.Name, description = l.Description,
            address = l.Address, suburb = l.Suburb, state = l.State, postcode = l.Postcode, country = "Australia",
            latitude = l.Latitude, longitude = l.Longitude, phone = l.Phone, fax = l.Fax,
            openingHours = Store.Days.Select(d => new { name = d, detail = Store.OpeningDetail(l.OpeningHours.GetValueOrDefault(d)) }).ToList(),
            disabledAccess = l.DisabledAccess, parkingAccess = l.ParkingAccess, tempClosed = false, tempClosedNote = (string)null,
            website = l.Website, billingInfo = l.BillingInfo, billingFlags = l.BillingFlags, active = true, hasPhoto = false,
            repeatPrescriptionFee = l.RepeatPrescriptionFee, repeatReferralFee = l.RepeatReferralFee, timeZoneId = l.TimeZoneId,
            distance = Math.Round(distance, 2), photoData = (string)null,
        };

        public static object TypeJson(AppointmentType t) => new
        {
            apptTypeID = t.ApptTypeID, name = t.Name, description = t.Description, telehealthType = t.TelehealthType,
            criteriaWebPageRequired = t.CriteriaWebPageRequired, criteriaWebPageUrl = t.CriteriaWebPageUrl,
        };

        /// <summary>The types a resource offers at a location (all its locations when none is given).</summary>
        static IEnumerable<AppointmentType> TypesOf(Store s, Resource r, int locationId) =>
            r.Practices.Where(p => locationId <= 0 || p.LocationID == locationId)
                .SelectMany(p => (s.FindLocation(p.LocationID)?.AppointmentTypes ?? new()).Where(t => p.AppointmentTypes.Contains(t.ApptTypeID)))
                .GroupBy(t => t.ApptTypeID).Select(g => g.First());

        public static object ResourceJson(Store s, Resource r, int locationId = 0)
        {
            if (r == null) return null;
            var loc = s.FindLocation(locationId > 0 ? locationId : r.Practices.FirstOrDefault()?.LocationID ?? 0);
            return new
            {
                resourceId = r.ResourceId, name = r.Name, hasPhoto = false, photoData = (string)null, gender = r.Gender,
                billingFlags = r.BillingFlags, billingInfo = r.BillingInfo, specialties = r.Specialties, languages = r.Languages,
                appointmentLength = r.AppointmentLength, availableSlotDates = new object[0],
                resourceAppointmentTypes = TypesOf(s, r, locationId).Select(TypeJson).ToList(),
                nextAvailableSlot = s.NextFreeSlot(r, locationId)?.ToString("yyyy-MM-ddTHH:mm:ss"),
                repeatPrescriptionFee = loc?.RepeatPrescriptionFee, repeatReferralFee = loc?.RepeatReferralFee,
                notesForPatients = r.NotesForPatients, bio = r.Bio, address = loc?.Address, suburb = loc?.Suburb, state = loc?.State,
                postCode = loc?.Postcode, phone = loc?.Phone,
                locations = r.Practices.Select(p => LocationJson(s.FindLocation(p.LocationID))).Where(x => x != null).ToList(),
            };
        }

        public static object AppointmentJson(Store s, Appointment a)
        {
            var l = s.FindLocation(a.LocationId);
            var r = s.FindResource(a.ResourceId);
            var t = l?.AppointmentTypes.FirstOrDefault(x => x.ApptTypeID == a.AppointmentTypeId);
            return new
            {
                appointmentId = a.AppointmentId, locationId = a.LocationId, locationName = l?.Name, locationPhotoData = (string)null,
                address = l?.Address, suburb = l?.Suburb, state = l?.State, postCode = l?.Postcode, phone = l?.Phone,
                latitude = l?.Latitude ?? 0, longitude = l?.Longitude ?? 0, dateTime = a.DateTime,
                resourceId = a.ResourceId, resourceName = r?.Name, patientName = a.PatientName,
                appointmentTypeId = a.AppointmentTypeId, appointmentTypeName = t?.Name,
                duration = t?.Duration > 0 ? t.Duration : r?.AppointmentLength ?? 15,
                // Sent as numeric text: the app keeps both as plain objects.
                cancellationMinimumNotice = (l?.CancellationMinimumNotice ?? 0).ToString(),
                cancellationFee = (l?.CancellationFee ?? 0).ToString(System.Globalization.CultureInfo.InvariantCulture),
            };
        }

        /// <summary>One shape for GET /user (UserModel) and the raw GET /User (UserDetails.Data); both read names without regard to case.</summary>
        public static object UserJson(User u) => new
        {
            FirstName = u.FirstName, MiddleName = u.MiddleName, LastName = u.LastName, Email = u.Email, SecondaryEmail = u.SecondaryEmail ?? u.Email,
            EmailVerified = u.EmailVerified, Mobile = u.Mobile, MobileVerified = u.MobileVerified, Address1 = u.Address1, Address2 = u.Address2,
            Suburb = u.Suburb, PostCode = u.PostCode, DateOfBirth = u.DateOfBirth, Gender = u.Gender, MedicareNumber = u.MedicareNumber,
            MedicareIRN = u.MedicareIRN, MedicareExpiry = u.MedicareExpiry, guid = u.Guid, DefaultLocationID = u.DefaultLocationID,
            DefaultResourceID = u.DefaultResourceID, OptOutOfHealthHub = u.OptOutOfHealthHub, IdentifiesAsGender = u.IdentifiesAsGender,
            Pronoun = u.Pronoun, DifferentIdentity = u.DifferentIdentity,
        };

        static object FamilyJson(FamilyMemberRecord f) => new
        {
            relationship = f.Relationship, familyMemberId = f.FamilyMemberId,
            familyMember = new
            {
                firstName = f.FirstName, middleName = (string)null, lastName = f.LastName, email = (string)null, emailVerified = false,
                mobile = (string)null, mobileVerified = false, dateOfBirth = f.DateOfBirth, gender = f.Gender,
                medicareNumber = (string)null, medicareIRN = (string)null, medicareExpiry = (string)null, guid = f.FamilyMemberId.ToString(),
            },
        };

        static object ConsentJson(User u, int locationId)
        {
            var c = u.Consents.GetValueOrDefault(locationId) ?? new Consent();
            return new
            {
                requestID = Guid.NewGuid().ToString(), statusCode = 200, statusReason = "OK", patientID = u.Id, locationID = locationId,
                clinicAppointmentReminderConsent = true, clinicClinicCommunicationConsent = true, clinicClinicReminderConsent = true, clinicHealthAwarenessConsent = true,
                patientAppointmentReminderConsent = c.AppointmentReminders, patientClinicCommunicationConsent = c.ClinicalCommunication,
                patientClinicReminderConsent = c.ClinicalReminders, patientHealthAwarenessConsent = c.HealthAwareness,
            };
        }

        #endregion

        public static void Map(WebApplication app, Store s)
        {
            var api = app.MapGroup("/api/v1");
            var log = app.Logger;

            // Runs f under the store's lock for the user the Authorization header names, or answers 401.
            IResult Auth(HttpRequest req, Func<User, IResult> f)
            {
                lock (s.Sync)
                {
                    var u = s.UserFromHeader(req.Headers.Authorization);
                    return u == null ? Api.Unauthorized() : f(u);
                }
            }
            async Task<IResult> AuthBody(HttpRequest req, Func<User, Body, IResult> f)
            {
                var b = await Body.Read(req);
                return Auth(req, u => f(u, b));
            }
            IResult Locked(Func<IResult> f) { lock (s.Sync) return f(); }

            #region Application

            api.MapPost("/Application/firstConnect", async (HttpRequest req) =>
            {
                var b = await Body.Read(req);
                var update = Version.TryParse(b.Str("fentaRiaAppVersion"), out var have) && Version.TryParse(s.Seed.MinimumAppVersion, out var need) && have < need;
                return Api.Ok(new { isUpdateNeeded = update, beaconUUID = s.Seed.BeaconUUID });
            });

            api.MapGet("/Application/disclaimer", () => Api.Ok(new { disclaimer = s.Seed.Disclaimer }));

            #endregion

            #region User, OTP and registration

            api.MapGet("/user", (HttpRequest req) => Auth(req, u => Api.Ok(UserJson(u))));

            api.MapPost("/user", async (HttpRequest req) =>
            {
                var b = await Body.Read(req);
                return Locked(() =>
                {
                    var email = b.Str("email")?.Trim();
                    if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(b.Str("password")))
                        return Api.Error(400, "Email and password are required");
                    if (s.FindUserByEmail(email) != null)
                        return Api.Envelope(409, null, "Email already registered");
                    if (!s.IsConfirmedFor(b.Str("completedOtpGuid"), b.Str("mobile")))
                        return Api.Error(400, "The mobile number has not been verified");
                    var u = new User
                    {
                        Email = email, SecondaryEmail = b.Str("secondaryemail"), EmailVerified = b.Bool("emailVerified"), Password = b.Str("password"),
                        FirstName = b.Str("firstName"), MiddleName = b.Str("middleName"), LastName = b.Str("lastName"),
                        Mobile = b.Str("mobile"), MobileVerified = true, DateOfBirth = b.Date("dateOfBirth") ?? default, Gender = b.Int("gender"),
                        Address1 = b.Str("address1"), Address2 = b.Str("address2"), Suburb = b.Str("suburb"), PostCode = b.Str("postCode"),
                        MedicareNumber = b.Str("medicareNumber"), MedicareIRN = b.Str("medicareIRN"), MedicareExpiry = b.Date("medicareExpiry"),
                        IdentifiesAsGender = b.Int("identifiesAsGender"), Pronoun = b.Int("pronoun"), DifferentIdentity = b.Str("differentIdentity"),
                        DefaultLocationID = s.FindLocation(b.Int("locationID")) != null ? b.Int("locationID") : 0,
                        DefaultResourceID = b.Int("defaultResourceID") > 0 ? b.Int("defaultResourceID") : null,
                    };
                    s.AddUser(u);
                    log.LogInformation("Registered user {Email} ({Guid})", u.Email, u.Guid);
                    return Api.Envelope(201, new { userGuid = u.Guid });
                });
            });

            api.MapPut("/user", (HttpRequest req) => AuthBody(req, (u, b) =>
            {
                var email = b.Str("email")?.Trim();
                if (!string.IsNullOrEmpty(email) && s.Users.Any(o => o != u && string.Equals(o.Email, email, StringComparison.OrdinalIgnoreCase)))
                    return Api.Error(409, "Email already registered");
                var mobile = b.Str("Mobile");
                if (!string.IsNullOrEmpty(mobile) && Store.Digits(mobile) != Store.Digits(u.Mobile))
                {
                    if (!s.IsConfirmedFor(b.Str("completedOtpGuid"), mobile))
                        return Api.Error(400, "The new mobile number has not been verified");
                    u.Mobile = mobile;
                    u.MobileVerified = true;
                }
                if (!string.IsNullOrEmpty(email)) u.Email = email;
                if (b.Has("EmailVerified")) u.EmailVerified = b.Bool("EmailVerified");
                if (b.Has("firstName")) u.FirstName = b.Str("firstName");
                if (b.Has("middleName")) u.MiddleName = b.Str("middleName");
                if (b.Has("lastName")) u.LastName = b.Str("lastName");
                if (b.Date("dateOfBirth") is DateTime dob) u.DateOfBirth = dob;
                if (b.Has("secondaryemail")) u.SecondaryEmail = b.Str("secondaryemail");
                if (b.Has("address1")) u.Address1 = b.Str("address1");
                if (b.Has("address2")) u.Address2 = b.Str("address2");
                if (b.Has("suburb")) u.Suburb = b.Str("suburb");
                if (b.Has("postCode")) u.PostCode = b.Str("postCode");
                if (b.Has("gender")) u.Gender = b.Int("gender");
                if (b.Has("identifiesAsGender")) u.IdentifiesAsGender = b.Int("identifiesAsGender");
                if (b.Has("optOutOfHealthHub")) u.OptOutOfHealthHub = b.Bool("optOutOfHealthHub");
                if (b.Has("medicareNumber")) u.MedicareNumber = b.Str("medicareNumber");
                if (b.Has("medicareIRN")) u.MedicareIRN = b.Str("medicareIRN");
                if (b.Has("medicareExpiry")) u.MedicareExpiry = b.Date("medicareExpiry");
                if (s.FindLocation(b.Int("defaultLocationID")) != null) u.DefaultLocationID = b.Int("defaultLocationID");
                if (b.IntOrNull("defaultResourceID") is int res && res > 0) u.DefaultResourceID = res;
                return Api.Ok(new { userGuid = u.Guid }, "Profile updated");
            }));

            api.MapPost("/Otp/GenerateOTP", async (HttpRequest req) =>
            {
                var b = await Body.Read(req);
                var mobile = b.Str("mobile");
                if (Store.Digits(mobile).Length < 8) return Api.Error(400, "Enter a valid mobile number");
                Otp sent;
                lock (s.Sync) sent = s.GenerateOtp(mobile);
                // The SMS: the code goes to the log, as a text message would carry it.
                log.LogInformation("SMS to {Mobile}: your FentaRia verification code is {Code}", mobile, sent.Code);
                return Api.Ok(new { otpGuid = sent.OtpGuid });
            });

            api.MapPost("/Otp/ConfirmOTP", async (HttpRequest req) =>
            {
                var b = await Body.Read(req);
                return Locked(() => s.ConfirmOtp(b.Str("otpGuid"), b.Str("otp"))
                    ? Api.Ok(true)
                    : Api.Envelope(400, false, "The one-time password is incorrect.", 400));
            });

            api.MapGet("/User/messagingSettings", (HttpRequest req) => Auth(req, u => Api.Ok(new { sendEmails = u.SendEmails, sendNotifications = u.SendNotifications })));

            api.MapPut("/User/messagingSettings", (HttpRequest req) => AuthBody(req, (u, b) =>
            {
                u.SendEmails = b.Bool("sendEmails");
                u.SendNotifications = b.Bool("sendNotifications");
                return Api.Ok(new { sendEmails = u.SendEmails, sendNotifications = u.SendNotifications });
            }));

            api.MapPost("/user/FcmToken", (HttpRequest req) => AuthBody(req, (u, b) =>
            {
                u.FcmToken = b.Str("fcmToken");
                return Api.Ok("Token saved");
            }));

            #endregion

            #region Consent per practice

            api.MapGet("/user/consentLocations", (HttpRequest req) => Auth(req, u =>
            {
                var ids = new[] { u.DefaultLocationID }.Concat(u.RegularLocations).Concat(s.Appointments.Where(a => a.UserId == u.Id).Select(a => a.LocationId)).Distinct();
                var locations = ids.Select(s.FindLocation).Where(l => l != null).Select(l => new { locationId = l.LocationID, name = l.Name, photoData = (string)null }).ToList();
                return Api.Ok(new { locations });
            }));

            api.MapGet("/user/patientConsent", (HttpRequest req) => Auth(req, u =>
                s.FindLocation(Api.QInt(req, "locationId")) == null ? Api.Error(404, "Medical centre not found") : Api.Ok(ConsentJson(u, Api.QInt(req, "locationId")))));

            api.MapPut("/user/patientConsent", (HttpRequest req) => AuthBody(req, (u, b) =>
            {
                var id = b.Int("locationId");
                if (s.FindLocation(id) == null) return Api.Error(404, "Medical centre not found");
                u.Consents[id] = new Consent
                {
                    AppointmentReminders = b.Bool("appointmentReminders"), ClinicalCommunication = b.Bool("clinicalCommunication"),
                    ClinicalReminders = b.Bool("clinicalReminders"), HealthAwareness = b.Bool("healthAwareness"),
                };
                return Api.Ok(new { StatusCode = 200, Message = "Consent updated", Data = new { statusCode = 200, statusReason = (string)null } });
            }));

            #endregion

            #region Family members

            api.MapGet("/user/related", (HttpRequest req) => Auth(req, u => Api.Ok(u.Family.Select(FamilyJson).ToList())));

            api.MapPost("/user/related", (HttpRequest req) => AuthBody(req, (u, b) =>
            {
                var p = b.Child("patientDetails");
                if (string.IsNullOrWhiteSpace(p.Str("firstName"))) return Api.Error(400, "The family member's details are missing");
                var f = new FamilyMemberRecord
                {
                    FamilyMemberId = s.NextId(), Relationship = b.Int("relationship"), FirstName = p.Str("firstName"), LastName = p.Str("lastName"),
                    DateOfBirth = p.Date("dateOfBirth") ?? default, Gender = p.Int("gender"),
                };
                u.Family.Add(f);
                return Api.Ok(new { familyMemberId = f.FamilyMemberId });
            }));

            api.MapDelete("/user/related/{id:int}", (HttpRequest req, int id) => Auth(req, u =>
                u.Family.RemoveAll(f => f.FamilyMemberId == id) > 0 ? Api.Ok("Family member removed") : Api.Error(404, "Family member not found")));

            #endregion

            #region Default practice and favourites

            api.MapGet("/user/defaultLocation", (HttpRequest req) => Auth(req, u => Api.Ok(LocationJson(s.FindLocation(u.DefaultLocationID)))));

            api.MapPut("/user/defaultLocation", (HttpRequest req) => AuthBody(req, (u, b) =>
            {
                var id = b.Int("locationID");
                if (s.FindLocation(id) == null) return Api.Error(404, "Medical centre not found");
                u.DefaultLocationID = id;
                return Api.Ok("Default location updated");
            }));

            api.MapGet("/user/RegularLocations", (HttpRequest req) => Auth(req, u =>
                Api.Ok(u.RegularLocations.Select(id => LocationJson(s.FindLocation(id))).Where(x => x != null).ToList())));

            api.MapPost("/user/RegularLocations", (HttpRequest req) => AuthBody(req, (u, b) =>
            {
                var id = b.Int("locationID");
                if (s.FindLocation(id) == null) return Api.Error(404, "Medical centre not found");
                if (!u.RegularLocations.Contains(id)) u.RegularLocations.Insert(0, id);
                return Api.Ok(u.RegularLocations.Select(x => LocationJson(s.FindLocation(x))).ToList());
            }));

            api.MapDelete("/user/RegularLocations", (HttpRequest req) => AuthBody(req, (u, b) =>
            {
                u.RegularLocations.Remove(b.Int("locationID"));
                return Api.Ok("Removed from regular locations");
            }));

            api.MapGet("/user/RegularResources", (HttpRequest req) => Auth(req, u =>
                Api.Ok(Store.Page(u.RegularResources, Api.QInt(req, "PageNumber"), Api.QInt(req, "PageSize"))
                    .Select(id => ResourceJson(s, s.FindResource(id))).Where(x => x != null).ToList())));

            api.MapPost("/user/RegularResources", (HttpRequest req) => AuthBody(req, (u, b) =>
            {
                var id = b.Int("resourceID");
                if (s.FindResource(id) == null) return Api.Error(404, "Doctor not found");
                if (!u.RegularResources.Contains(id)) u.RegularResources.Insert(0, id);
                return Api.Ok(u.RegularResources.Select(x => ResourceJson(s, s.FindResource(x))).ToList());
            }));

            api.MapDelete("/user/RegularResources", (HttpRequest req) => AuthBody(req, (u, b) =>
            {
                u.RegularResources.Remove(b.Int("resourceID"));
                return Api.Ok("Removed from regular resources");
            }));

            #endregion

            #region Locations and resources

            api.MapGet("/location", (HttpRequest req) => Locked(() =>
            {
                double lat = Api.QDouble(req, "Latitude"), lng = Api.QDouble(req, "Longitude");
                var max = Api.QDouble(req, "Distance");
                var test = Api.QBool(req, "IncludeTestClinics");
                var found = s.Seed.Locations.Where(l => test || !l.TestClinic)
                    .Select(l => (l, d: Store.DistanceKm(lat, lng, l.Latitude, l.Longitude)))
                    .Where(x => max <= 0 || x.d <= max).OrderBy(x => x.d);
                return Api.Ok(Store.Page(found, Api.QInt(req, "PageNumber"), Api.QInt(req, "PageSize")).Select(x => LocationJson(x.l, x.d)).ToList());
            }));

            api.MapGet("/location/searchlist", () => Api.Ok(s.Seed.Locations.Where(l => !l.TestClinic).Select(l => new { locationID = l.LocationID, name = l.Name }).ToList()));

            api.MapGet("/location/{locationId:int}", (int locationId) =>
                s.FindLocation(locationId) is Location l ? Api.Ok(LocationJson(l)) : Api.Error(404, "Medical centre not found"));

            api.MapGet("/location/{locationId:int}/resources", (int locationId) => Locked(() =>
                Api.Ok(s.ResourcesAt(locationId).Select(r => ResourceJson(s, r, locationId)).ToList())));

            api.MapGet("/location/{locationId:int}/appointmenttypes/{typeId:int}/resources", (int locationId, int typeId) => Locked(() =>
                Api.Ok(s.ResourcesAt(locationId)
                    .Where(r => typeId <= 0 || r.Practices.Any(p => p.LocationID == locationId && p.AppointmentTypes.Contains(typeId)))
                    .Select(r => ResourceJson(s, r, locationId)).ToList())));

            api.MapGet("/location/{locationId:int}/appointmenttypes", (int locationId) =>
                s.FindLocation(locationId) is Location l ? Api.Ok(l.AppointmentTypes.Select(TypeJson).ToList()) : Api.Error(404, "Medical centre not found"));

            api.MapGet("/resource/{resourceId:int}", (int resourceId) => Locked(() =>
                s.FindResource(resourceId) is Resource r ? Api.Ok(ResourceJson(s, r)) : Api.Error(404, "Doctor no longer exists")));

            api.MapGet("/resource/{resourceId:int}/appointmentTypes", (HttpRequest req, int resourceId) =>
                s.FindResource(resourceId) is Resource r ? Api.Ok(TypesOf(s, r, Api.QInt(req, "locationId")).Select(TypeJson).ToList()) : Api.Error(404, "Doctor no longer exists"));

            api.MapGet("/location/{locationId:int}/nextResource", (int locationId) => Locked(() =>
            {
                var next = s.ResourcesAt(locationId).Select(r => (r, slot: s.NextFreeSlot(r, locationId)))
                    .Where(x => x.slot != null).OrderBy(x => x.slot).Select(x => x.r).FirstOrDefault();
                return next == null ? Api.Envelope(404, null, "No doctor has a free appointment") : Api.Ok(ResourceJson(s, next, locationId));
            }));

            api.MapGet("/location/{locationId:int}/availableslots", (HttpRequest req, int locationId) => Locked(() =>
            {
                var from = Api.ParseDate(req.Query["FromDate"]) ?? s.Now.Date;
                var to = Api.ParseDate(req.Query["ToDate"]) ?? from.AddMonths(6);
                var days = s.FreeSlots(locationId, Api.QInt(req, "ResourceId"), Api.QInt(req, "ApptTypeID"), from, to)
                    .GroupBy(x => x.Slot.Date)
                    .Select(g => new { date = g.Key, slots = g.Select(x => new { resourceId = x.Resource.ResourceId, dateTime = x.Slot }).ToList() })
                    .ToList();
                return Api.Ok(days);
            }));

            #endregion

            #region Bookings

            api.MapPost("/booking/SlotLock", async (HttpRequest req) =>
            {
                var b = await Body.Read(req);
                return Locked(() =>
                {
                    var slot = b.Date("dateTime");
                    var l = slot == null ? null : s.Lock(b.Int("locationID"), b.Int("resourceID"), slot.Value);
                    return l == null
                        ? Api.Envelope(409, null, "Time slot already booked")
                        : Api.Envelope(201, new { lockID = l.LockID, ttl = s.LockMinutes });
                });
            });

            api.MapPost("/booking", (HttpRequest req) => AuthBody(req, (u, b) =>
            {
                var slot = b.Date("dateTime") ?? default;
                int locationId = b.Int("locationID"), resourceId = b.Int("resourceID"), typeId = b.Int("appointmentTypeId");
                var l = s.LiveLock(b.Int("lockId"), locationId, slot, resourceId);
                if (l == null) return Api.Error(409, "Your hold on this time slot has expired, please choose a time again");
                var practice = s.FindResource(resourceId)?.Practices.FirstOrDefault(p => p.LocationID == locationId);
                if (practice == null || (typeId > 0 && !practice.AppointmentTypes.Contains(typeId)))
                    return Api.Error(400, "This doctor does not offer that appointment type here");
                var memberId = b.IntOrNull("familyMemberId");
                var member = memberId > 0 ? u.Family.FirstOrDefault(f => f.FamilyMemberId == memberId) : null;
                if (memberId > 0 && member == null) return Api.Error(400, "Family member not found");
                var a = new Appointment
                {
                    AppointmentId = s.NextId(), UserId = u.Id, FamilyMemberId = member?.FamilyMemberId, LocationId = locationId, ResourceId = resourceId,
                    AppointmentTypeId = typeId, DateTime = slot, AdditionalInfo = b.Str("additionalInfo"),
                    PatientName = member != null ? $"{member.FirstName} {member.LastName}".Trim() : $"{u.FirstName} {u.LastName}".Trim(),
                };
                s.Appointments.Add(a);
                s.Locks.Remove(l);
                return Api.Envelope(201, new { appointmentId = a.AppointmentId, userId = u.Id, isUserStub = false, timeZoneId = s.FindLocation(locationId)?.TimeZoneId });
            }));

            api.MapPut("/booking", (HttpRequest req) => AuthBody(req, (u, b) =>
            {
                var a = s.Appointments.FirstOrDefault(x => x.AppointmentId == b.Int("oldAppointmentID") && x.UserId == u.Id && !x.Cancelled);
                if (a == null) return Api.Error(404, "Appointment not found");
                var slot = b.Date("dateTime") ?? default;
                var l = s.LiveLock(b.Int("lockId"), b.Int("locationId"), slot);
                if (l == null) return Api.Error(409, "Your hold on this time slot has expired, please choose a time again");
                a.DateTime = slot;
                a.LocationId = l.LocationID;
                a.ResourceId = l.ResourceID;
                a.CheckedIn = false;
                s.Locks.Remove(l);
                return Api.Envelope(201, new { appointmentId = a.AppointmentId, userId = u.Id, isUserStub = false, timeZoneId = s.FindLocation(a.LocationId)?.TimeZoneId });
            }));

            api.MapDelete("/booking", (HttpRequest req) => AuthBody(req, (u, b) =>
            {
                var a = s.Appointments.FirstOrDefault(x => x.AppointmentId == b.Int("appointmentID") && x.UserId == u.Id && !x.Cancelled);
                if (a == null || (b.Int("locationID") > 0 && a.LocationId != b.Int("locationID"))) return Api.Error(404, "Appointment not found");
                a.Cancelled = true;
                return Api.Ok("Appointment cancelled");
            }));

            api.MapGet("/booking", (HttpRequest req) => Auth(req, u =>
                Api.Ok(s.AppointmentsOf(u, Api.QBool(req, "IncludePastAppointments"), Api.QBool(req, "IncludeFutureAppointments"),
                        Api.QInt(req, "PageNumber"), Api.QInt(req, "PageSize"), Api.QBool(req, "OrderDesc"))
                    .Select(a => AppointmentJson(s, a)).ToList())));

            Appointment Own(User u, int id, int locationId) =>
                s.Appointments.FirstOrDefault(a => a.AppointmentId == id && a.UserId == u.Id && !a.Cancelled && (locationId <= 0 || a.LocationId == locationId));

            api.MapGet("/Booking/AllowCheckIn", (HttpRequest req) => Auth(req, u =>
            {
                var a = Own(u, Api.QInt(req, "AppointmentID"), Api.QInt(req, "LocationID"));
                if (a == null) return Api.Error(404, "Appointment not found");
                return Api.Ok(new { allowCheckIn = a.DateTime.Date == s.Now.Date && !a.CheckedIn });
            }));

            api.MapPut("/Booking/CheckIn", (HttpRequest req) => AuthBody(req, (u, b) =>
            {
                var a = Own(u, b.Int("appointmentID"), b.Int("locationID"));
                if (a == null) return Api.Error(404, "Appointment not found");
                var tz = s.FindLocation(a.LocationId)?.TimeZoneId;
                if (a.CheckedIn) return Api.Envelope(207, new { timeZoneId = tz, statusCode = 207 }, "You are already checked in for this appointment.");
                if (a.DateTime.Date != s.Now.Date) return Api.Envelope(400, null, "Check-in opens on the day of your appointment.");
                a.CheckedIn = true;
                return Api.Ok(new { timeZoneId = tz, statusCode = 200 },
                    $"You are checked in for your {a.DateTime:h:mmtt} appointment with {s.FindResource(a.ResourceId)?.Name}.");
            }));

            api.MapGet("/Booking/getWaiting/{appointmentId:int}", (HttpRequest req, int appointmentId) => Auth(req, u =>
            {
                var a = Own(u, appointmentId, 0);
                if (a == null) return Api.Error(404, "Appointment not found");
                var ahead = s.Appointments.Count(x => !x.Cancelled && x.ResourceId == a.ResourceId && x.DateTime.Date == a.DateTime.Date && x.DateTime < a.DateTime && !x.CheckedIn);
                return Api.Ok(new { appointmentId = a.AppointmentId, patientsWaiting = ahead });
            }));

            #endregion
        }
    }
}
