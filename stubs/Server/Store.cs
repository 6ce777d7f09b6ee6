// Stand-in server: the in-memory store behind the stand-in API, seeded from seed.json.
// Tests reach it through ServerHost.StoreOf(app) to add a user, read bookings or read OTP codes.
using System.Globalization;
using System.Text.Json;

namespace FentaRia.Server
{
    public class AppointmentType
    {
        public int ApptTypeID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int TelehealthType { get; set; }
        public bool CriteriaWebPageRequired { get; set; }
        public string CriteriaWebPageUrl { get; set; }
        public int Duration { get; set; }
    }

    public class Location
    {
        public int LocationID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Address { get; set; }
        public string Suburb { get; set; }
        public string State { get; set; }
        public string Postcode { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Website { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int BillingFlags { get; set; }
        public string BillingInfo { get; set; }
        public string TimeZoneId { get; set; }
        public bool TestClinic { get; set; }
        public string DisabledAccess { get; set; }
        public string ParkingAccess { get; set; }
        public double? RepeatPrescriptionFee { get; set; }
        public double? RepeatReferralFee { get; set; }
        public int CancellationMinimumNotice { get; set; }
        public double CancellationFee { get; set; }
        /// <summary>Day name ("Monday") to "HH:mm-HH:mm" or "Closed".</summary>
        public Dictionary<string, string> OpeningHours { get; set; } = new();
        public List<AppointmentType> AppointmentTypes { get; set; } = new();
    }

    public class Practice
    {
        public int LocationID { get; set; }
        public List<int> AppointmentTypes { get; set; } = new();
        /// <summary>Day name to "HH:mm-HH:mm" ranges, comma separated; a missing day is not worked.</summary>
        public Dictionary<string, string> WorkingHours { get; set; } = new();
    }

    public class Resource
    {
        public int ResourceId { get; set; }
        public string Name { get; set; }
        public int Gender { get; set; }
        public int BillingFlags { get; set; }
        public string BillingInfo { get; set; }
        public string Bio { get; set; }
        public string NotesForPatients { get; set; }
        public int AppointmentLength { get; set; } = 15;
        public List<Dictionary<string, object>> Specialties { get; set; } = new();
        public List<Dictionary<string, object>> Languages { get; set; } = new();
        public List<Practice> Practices { get; set; } = new();
    }

    public class Suburb
    {
        public string Name { get; set; }
        public string State { get; set; }
        public string Postcode { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class FamilyMemberRecord
    {
        public int FamilyMemberId { get; set; }
        public int Relationship { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime DateOfBirth { get; set; }
        public int Gender { get; set; }
    }

    public class Consent
    {
        public bool AppointmentReminders { get; set; } = true;
        public bool ClinicalCommunication { get; set; } = true;
        public bool ClinicalReminders { get; set; } = true;
        public bool HealthAwareness { get; set; } = true;
    }

    public class User
    {
        public int Id { get; set; }
        public string Guid { get; set; } = System.Guid.NewGuid().ToString();
        public string Email { get; set; }
        public string SecondaryEmail { get; set; }
        public string Password { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Mobile { get; set; }
        public bool MobileVerified { get; set; } = true;
        public bool EmailVerified { get; set; }
        public DateTime DateOfBirth { get; set; }
        public int Gender { get; set; }
        public int IdentifiesAsGender { get; set; }
        public int Pronoun { get; set; }
        public string DifferentIdentity { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Suburb { get; set; }
        public string PostCode { get; set; }
        public string MedicareNumber { get; set; }
        public string MedicareIRN { get; set; }
        public DateTime? MedicareExpiry { get; set; }
        public int DefaultLocationID { get; set; }
        public int? DefaultResourceID { get; set; }
        public bool OptOutOfHealthHub { get; set; }
        public bool SendEmails { get; set; } = true;
        public bool SendNotifications { get; set; } = true;
        public string FcmToken { get; set; }
        public List<int> RegularLocations { get; set; } = new();
        public List<int> RegularResources { get; set; } = new();
        public List<FamilyMemberRecord> Family { get; set; } = new();
        public Dictionary<int, Consent> Consents { get; set; } = new();
    }

    public class Appointment
    {
        public int AppointmentId { get; set; }
        public int UserId { get; set; }
        public int? FamilyMemberId { get; set; }
        public int LocationId { get; set; }
        public int ResourceId { get; set; }
        public int AppointmentTypeId { get; set; }
        public DateTime DateTime { get; set; }
        public string PatientName { get; set; }
        public string AdditionalInfo { get; set; }
        public bool Cancelled { get; set; }
        public bool CheckedIn { get; set; }
    }

    public class SlotLock
    {
        public int LockID { get; set; }
        public int LocationID { get; set; }
        public int ResourceID { get; set; }
        public DateTime DateTime { get; set; }
        public DateTime Expires { get; set; }
    }

    public class Otp
    {
        public string OtpGuid { get; set; }
        public string Mobile { get; set; }
        public string Code { get; set; }
        public DateTime Expires { get; set; }
        public bool Confirmed { get; set; }
    }

    public class Client
    {
        public string ClientId { get; set; }
        public List<string> RedirectUris { get; set; } = new();
    }

    public class Seed
    {
        public string Disclaimer { get; set; }
        public string BeaconUUID { get; set; }
        public string MinimumAppVersion { get; set; }
        public double IpLatitude { get; set; }
        public double IpLongitude { get; set; }
        public List<Client> Clients { get; set; } = new();
        public List<Location> Locations { get; set; } = new();
        public List<Resource> Resources { get; set; } = new();
        public List<Suburb> Suburbs { get; set; } = new();
        public List<User> Users { get; set; } = new();
    }

    /// <summary>
    /// All state of the stand-in server. Every route takes <see cref="Sync"/> while it reads or
    /// changes it; a test doing the same from outside takes it too.
    /// </summary>
    public class Store
    {
        public static readonly string[] Days = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };

        public object Sync { get; } = new object();
        public Seed Seed { get; }
        public List<User> Users => Seed.Users;
        public List<Appointment> Appointments { get; } = new();
        public List<SlotLock> Locks { get; } = new();
        public List<Otp> Otps { get; } = new();
        /// <summary>Local wall-clock time; a test may move it.</summary>
        public Func<DateTime> Clock { get; set; } = () => DateTime.Now;
        public int LockMinutes { get; set; } = 5;
        public int OtpMinutes { get; set; } = 10;
        public int AccessTokenSeconds { get; set; } = 3600;

        internal readonly Dictionary<string, (int UserId, DateTime Expires)> AccessTokens = new();
        internal readonly Dictionary<string, int> RefreshTokens = new();
        internal readonly Dictionary<string, (int UserId, string ClientId, string RedirectUri, string Challenge, string Method, string Nonce, DateTime Expires)> Codes = new();
        readonly Random random = new();
        int nextId = 1000;

        public Store(Seed seed)
        {
            Seed = seed;
            foreach (var u in Users.Where(u => u.Id == 0)) u.Id = NextId();
        }

        public static Store Load(string seedPath)
        {
            var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
            return new Store(JsonSerializer.Deserialize<Seed>(File.ReadAllText(seedPath), options));
        }

        public DateTime Now => DateTime.SpecifyKind(Clock(), DateTimeKind.Unspecified);
        public int NextId() => Interlocked.Increment(ref nextId);

        #region Users and OTP

        public User AddUser(User user)
        {
            lock (Sync)
            {
                if (user.Id == 0) user.Id = NextId();
                Users.Add(user);
                return user;
            }
        }

        public User FindUserByEmail(string email) =>
            Users.FirstOrDefault(u => string.Equals(u.Email?.Trim(), email?.Trim(), StringComparison.OrdinalIgnoreCase));

        public User FindUser(int id) => Users.FirstOrDefault(u => u.Id == id);

        public static string Digits(string mobile) => new string((mobile ?? "").Where(char.IsDigit).ToArray());

        /// <summary>Makes a five-digit code for a mobile; the caller writes it to the log as the SMS.</summary>
        public Otp GenerateOtp(string mobile)
        {
            var otp = new Otp { OtpGuid = System.Guid.NewGuid().ToString(), Mobile = mobile, Code = random.Next(0, 100000).ToString("D5"), Expires = Now.AddMinutes(OtpMinutes) };
            Otps.Add(otp);
            return otp;
        }

        /// <summary>The last code sent to a mobile, as the SMS would carry it; null if none.</summary>
        public string LatestOtpCode(string mobile)
        {
            lock (Sync)
                return Otps.LastOrDefault(o => Digits(o.Mobile) == Digits(mobile))?.Code;
        }

        public bool ConfirmOtp(string otpGuid, string code)
        {
            var otp = Otps.FirstOrDefault(o => o.OtpGuid == otpGuid);
            if (otp == null || otp.Expires < Now || otp.Code != code?.Trim()) return false;
            otp.Confirmed = true;
            return true;
        }

        public bool IsConfirmedFor(string otpGuid, string mobile) =>
            Otps.Any(o => o.OtpGuid == otpGuid && o.Confirmed && Digits(o.Mobile) == Digits(mobile));

        #endregion

        #region Tokens

        public string NewToken() => Convert.ToBase64String(System.Security.Cryptography.RandomNumberGenerator.GetBytes(32)).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        public string IssueAccessToken(int userId)
        {
            var token = NewToken();
            AccessTokens[token] = (userId, Now.AddSeconds(AccessTokenSeconds));
            return token;
        }

        /// <summary>The user an Authorization header names: "Bearer x", extra spaces allowed.</summary>
        public User UserFromHeader(string header)
        {
            var value = (header ?? "").Trim();
            if (value.StartsWith("Bearer", StringComparison.OrdinalIgnoreCase)) value = value.Substring(6).Trim();
            if (value.Length == 0 || !AccessTokens.TryGetValue(value, out var t) || t.Expires < Now) return null;
            return FindUser(t.UserId);
        }

        #endregion

        #region Locations and resources

        public Location FindLocation(int id) => Seed.Locations.FirstOrDefault(l => l.LocationID == id);
        public Resource FindResource(int id) => Seed.Resources.FirstOrDefault(r => r.ResourceId == id);
        public IEnumerable<Resource> ResourcesAt(int locationId) => Seed.Resources.Where(r => r.Practices.Any(p => p.LocationID == locationId));

        /// <summary>Great-circle distance in km.</summary>
        public static double DistanceKm(double lat1, double lon1, double lat2, double lon2)
        {
            double rad(double d) => d * Math.PI / 180;
            var a = Math.Pow(Math.Sin(rad(lat2 - lat1) / 2), 2) + Math.Cos(rad(lat1)) * Math.Cos(rad(lat2)) * Math.Pow(Math.Sin(rad(lon2 - lon1) / 2), 2);
            return 6371 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        static IEnumerable<(TimeSpan From, TimeSpan To)> Ranges(string text)
        {
            if (string.IsNullOrWhiteSpace(text) || text.Trim().Equals("Closed", StringComparison.OrdinalIgnoreCase)) yield break;
            foreach (var part in text.Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                var ends = part.Split('-');
                if (ends.Length == 2 && TimeSpan.TryParse(ends[0].Trim(), CultureInfo.InvariantCulture, out var from) && TimeSpan.TryParse(ends[1].Trim(), CultureInfo.InvariantCulture, out var to))
                    yield return (from, to);
            }
        }

        /// <summary>"08:00AM - 05:00PM" or "Closed", as the app parses it.</summary>
        public static string OpeningDetail(string text)
        {
            var range = Ranges(text).ToList();
            if (range.Count == 0) return "Closed";
            string f(TimeSpan t) => DateTime.Today.Add(t).ToString("hh:mmtt", CultureInfo.InvariantCulture);
            return f(range.First().From) + " - " + f(range.Last().To);
        }

        bool Taken(int resourceId, DateTime slot, int ignoreLockId)
        {
            var now = Now;
            return Appointments.Any(a => !a.Cancelled && a.ResourceId == resourceId && a.DateTime == slot)
                || Locks.Any(l => l.LockID != ignoreLockId && l.Expires > now && l.ResourceID == resourceId && l.DateTime == slot);
        }

        /// <summary>
        /// Free slots from the working hours of each matching resource at a location, less
        /// bookings and live locks, from <paramref name="from"/> to the end of <paramref name="to"/>'s day.
        /// A resource or type id of zero or less matches all.
        /// </summary>
        public IEnumerable<(Resource Resource, DateTime Slot)> FreeSlots(int locationId, int resourceId, int typeId, DateTime from, DateTime to, int ignoreLockId = 0)
        {
            var now = Now;
            if (from < now) from = now;
            if (to > now.AddDays(200)) to = now.AddDays(200);
            for (var day = from.Date; day <= to.Date; day = day.AddDays(1))
            {
                foreach (var r in Seed.Resources.Where(r => resourceId <= 0 || r.ResourceId == resourceId).OrderBy(r => r.ResourceId))
                {
                    var practice = r.Practices.FirstOrDefault(p => p.LocationID == locationId);
                    if (practice == null || (typeId > 0 && !practice.AppointmentTypes.Contains(typeId))) continue;
                    practice.WorkingHours.TryGetValue(day.DayOfWeek.ToString(), out var hours);
                    var step = TimeSpan.FromMinutes(r.AppointmentLength > 0 ? r.AppointmentLength : 15);
                    foreach (var (start, end) in Ranges(hours))
                        for (var t = start; t + step <= end; t += step)
                        {
                            var slot = DateTime.SpecifyKind(day.Add(t), DateTimeKind.Unspecified);
                            if (slot >= from && slot <= to.Date.AddDays(1) && !Taken(r.ResourceId, slot, ignoreLockId))
                                yield return (r, slot);
                        }
                }
            }
        }

        public bool IsFreeSlot(int locationId, int resourceId, DateTime slot, int ignoreLockId = 0) =>
            FreeSlots(locationId, resourceId, 0, slot.Date, slot.Date, ignoreLockId).Any(s => s.Resource.ResourceId == resourceId && s.Slot == slot);

        public DateTime? NextFreeSlot(Resource r, int locationId = 0)
        {
            var now = Now;
            return r.Practices.Where(p => locationId <= 0 || p.LocationID == locationId)
                .Select(p => FreeSlots(p.LocationID, r.ResourceId, 0, now, now.AddDays(60)).Select(s => (DateTime?)s.Slot).FirstOrDefault())
                .Where(s => s != null).OrderBy(s => s).FirstOrDefault();
        }

        #endregion

        #region Locks and bookings

        public SlotLock Lock(int locationId, int resourceId, DateTime slot)
        {
            Locks.RemoveAll(l => l.Expires <= Now);
            if (!IsFreeSlot(locationId, resourceId, slot)) return null;
            var l = new SlotLock { LockID = NextId(), LocationID = locationId, ResourceID = resourceId, DateTime = slot, Expires = Now.AddMinutes(LockMinutes) };
            Locks.Add(l);
            return l;
        }

        /// <summary>A live lock for exactly this slot, or null.</summary>
        public SlotLock LiveLock(int lockId, int locationId, DateTime slot, int resourceId = 0) =>
            Locks.FirstOrDefault(l => l.LockID == lockId && l.Expires > Now && l.LocationID == locationId && l.DateTime == slot && (resourceId <= 0 || l.ResourceID == resourceId));

        /// <summary>Bookings of a user that are not cancelled: past or future, sorted, one page (1-based; 0 counts as 1).</summary>
        public List<Appointment> AppointmentsOf(User user, bool past, bool future, int page, int size, bool desc)
        {
            var now = Now;
            var list = Appointments.Where(a => a.UserId == user.Id && !a.Cancelled && ((past && a.DateTime < now) || (future && a.DateTime >= now)));
            list = desc ? list.OrderByDescending(a => a.DateTime) : list.OrderBy(a => a.DateTime);
            return Page(list, page, size).ToList();
        }

        public static IEnumerable<T> Page<T>(IEnumerable<T> items, int page, int size) =>
            size <= 0 ? items : items.Skip((Math.Max(page, 1) - 1) * size).Take(size);

        #endregion
    }
}
