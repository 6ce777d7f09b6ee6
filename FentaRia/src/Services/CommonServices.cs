/*
 * Static helpers shared across the app. They cover a lazily cached SQLite connection, a platform
 * SMS retriever hook, English name and number lookups, ordinal day suffixes, and two-way mappings
 * between gender or identity names and numeric IDs. They also cover billing-type text and a
 * per-user ID built from name and birth date. The methods do not call one another except the
 * suffix pair. The only shared state is the cached connection and a public flag.
 */
using FentaRia.APIServices;
using FentaRia.Models;
using FentaRia.UtilityClasses;
using System;
using System.Linq;
using Xamarin.Forms;

namespace FentaRia.Services
{
    public class CommonServices
    {
        #region Variables

        /// <summary>
        /// Stays null until a connection is created successfully; after that, every caller gets
        /// this same object.
        /// </summary>
        private static SQLite.SQLiteConnection conn;
        /// <summary>
        /// Public mutable flag that other code sets and reads; nothing in this class uses it.
        /// </summary>
        public static bool isLocationsNearMeDataLoaded = false;
        #endregion Variables
        #region Public Apis

        /// <summary>
        /// On first use, asks the platform's ISQLiteDb implementation for a connection. If that
        /// throws, it logs and returns null without caching, so the next call tries again; callers
        /// must handle null.
        /// </summary>
        public static SQLite.SQLiteConnection GetDBConnection()
        {
            try
            {
                if (conn == null)
                {
                    conn = DependencyService.Get<Persistence.ISQLiteDb>().CreateConnection();
                }
                return conn;
            }
            catch (System.Exception)
            {
                Logger.TraceLog("CommonServices - GetDbConnection");
                return null;
            }

        }
        /// <summary>
        /// Resolves the platform implementation through DependencyService on each call.
        /// </summary>
        public static void ListenToSmsRetriever()
        {
            DependencyService.Get<IListenToSmsRetriever>().ListenToSmsRetriever();
        }

        /// <summary>
        /// Implemented per platform and registered with DependencyService so the shared method
        /// above can reach it.
        /// </summary>
        public interface IListenToSmsRetriever
        {
            void ListenToSmsRetriever();
        }
        /// <summary>
        /// Matches full English month names exactly and case-sensitively. Anything else, such as
        /// "january" or null, returns an empty string.
        /// </summary>
        public static string GetMonthShortName(string monthName)
        {
            switch (monthName)
            {
                case "January":
                    return "Jan";
                case "February":
                    return "Feb";
                case "March":
                    return "Mar";
                case "April":
                    return "Apr";
                case "May":
                    return "May";
                case "June":
                    return "Jun";
                case "July":
                    return "Jul";
                case "August":
                    return "Aug";
                case "September":
                    return "Sep";
                case "October":
                    return "Oct";
                case "November":
                    return "Nov";
                case "December":
                    return "Dec";
                default:
                    return "";

            }
        }

        /// <summary>
        /// Same exact-match rule as the month lookup; unmatched input gives an empty string.
        /// </summary>
        public static string GetDayShortName(string dayName)
        {
            switch (dayName)
            {
                case "Monday":
                    return "Mon";
                case "Tuesday":
                    return "Tue";
                case "Wednesday":
                    return "Wed";
                case "Thursday":
                    return "Thu";
                case "Friday":
                    return "Fri";
                case "Saturday":
                    return "Sat";
                case "Sunday":
                    return "Sun";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Only 1 to 10 are mapped to uppercase words. Zero, negatives and values above 10 give an
        /// empty string.
        /// </summary>
        public static string GetNumberInString(int number)
        {
            switch (number)
            {
                case 1:
                    return "ONE";
                case 2:
                    return "TWO";
                case 3:
                    return "THREE";
                case 4:
                    return "FOUR";
                case 5:
                    return "FIVE";
                case 6:
                    return "SIX";
                case 7:
                    return "SEVEN";
                case 8:
                    return "EIGHT";
                case 9:
                    return "NINE";
                case 10:
                    return "TEN";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Only a two-character input is widened. For example, if the current year starts with
        /// "20", then "31" becomes "2031". Other lengths are parsed as they are, so non-numeric
        /// text throws.
        /// </summary>
        public static int ConvertTwoDigitYearToFourDigit(string year)
        {
            if (year.Length == 2)
            {
                // Holds the full current year; only its first two characters are used below.
                var twofirstDigitsOfCurrentYear = DateTime.Now.Year;
                year = twofirstDigitsOfCurrentYear.ToString().Substring(0, 2) + year;
            }
            return int.Parse(year);
        }

        /// <summary>
        /// Ends in 1, 2 or 3 gives st, nd or rd, except 11, 12 and 13, which fall to "th". For
        /// example, 21 gives "st", 12 gives "th" and 23 gives "rd".
        /// </summary>
        public static string GetDateSuffix(int number)
        {
            if (number % 10 == 1 && number != 11)
            {
                return "st";
            }
            else if (number % 10 == 2 && number != 12)
            {
                return "nd";
            }
            else if (number % 10 == 3 && number != 13)
            {
                return "rd";
            }
            else
            {
                return "th";
            }
        }

        /// <summary>
        /// Text that is not an integer falls back to "th" instead of throwing.
        /// </summary>
        public static string GetDateSuffic(string number)
        {
            if (int.TryParse(number, out int day))
            {
                return GetDateSuffix(day);
            }
            return "th";
        }

        public static string GetNotificationPage(int monthName)
        {
            switch (monthName)
            {
                case 1:
                    return "";
                case 2:
                    return "";
                case 3:
                    return "";
                case 4:
                    return "";
                case 5:
                    return "";
                default:
                    return "";

            }
        }
        /// <summary>
        /// Concatenates the first two letters of the first name, the first two of the last name,
        /// and the two-digit birth day and month, all lowercased. For example, "Anna" "Lee" born on
        /// the 5th of March gives "anle0503". Not logged in, no user, or any exception gives an
        /// empty string.
        /// </summary>
        public static string GetUserSpecificID()
        {
            try
            {
                string userSpecialID = "";
                if (!UserService.Instance.IsUserLoggedIn())
                    return userSpecialID;

                var user = UserService.Instance.GetUser();
                if (user == null)
                    return userSpecialID;

                DateTime dob = user.dateOfBirth;
                string[] dobSplitter;
                // In a custom format, "/" is the culture's date separator, so the text may use "-"
                // or another character. Only "/" and "-" are split on here.
                if (dob.ToString("dd/MM/yyyy").Contains("/"))
                {
                    dobSplitter = dob.ToString("dd/MM/yyyy").Split("/");
                }
                else
                {
                    dobSplitter = dob.ToString("dd/MM/yyyy").Split("-");
                }

                // Kept when splitting yields fewer than two parts, such as with a separator other
                // than "/" or "-".
                var dateOfBirth = "01";
                var monthOfBirth = "01";
                if (dobSplitter != null && dobSplitter.Count() > 1)
                {
                    dateOfBirth = dobSplitter[0];
                    monthOfBirth = dobSplitter[1];
                }
                // Names shorter than two characters are used whole. A null or empty name reaches
                // Substring, which throws, and the catch returns an empty string.
                var firstTwoLettersOfFirstName = !string.IsNullOrEmpty(user.firstName) && user.firstName.Length < 2 ? user.firstName.ToLower() : (user.firstName).Substring(0, 2).ToLower();
                var lastTwoLetterOfLastName = !string.IsNullOrEmpty(user.lastName) && user.lastName.Length < 2 ? user.lastName.ToLower() : (user.lastName).Substring(0, 2).ToLower();
                userSpecialID = string.Format("{0}{1}{2}{3}", firstTwoLettersOfFirstName, lastTwoLetterOfLastName, dateOfBirth, monthOfBirth);

                return userSpecialID;
            }
            catch (System.Exception ex)
            {
                Logger.TraceLog($"CommonServices : GetUserSpecificID" + ex.Message);
                return "";
            }

        }
        /// <summary>
        /// Unmatched names map to 0, the same ID as "Male". GetGenderNameFromID maps these IDs
        /// back.
        /// </summary>
        public static int GetGenderIDFromGenderName(string gender)
        {
            switch (gender)
            {
                case "Male":
                    return 0; //0; Male
                case "Female":
                    return 1;//1 - Female
                case "Other":
                    return 2;//2 - Other
                case "Unknown":
                    return 3;//3 - Unknow
                default:
                    return 0; //0; Male
            }
        }

        /// <summary>
        /// This scale starts at 1 and puts "Male" at 2, unlike the gender IDs above. Unmatched
        /// names map to 1, the same as "Female".
        /// </summary>
        public static int GetIdentifiedAsIDFromName(string identifiedAs)
        {
            switch (identifiedAs)
            {
                case "Female":
                    return 1; //Female;
                case "Male":
                    return 2;
                case "Non-binary":
                    return 3; //3 - Non-binary ;
                case "Gender diverse"://4- Gender diverse
                    return 4; //4- Gender diverse
                case "Transgender":  //5 - Transgender ;
                    return 5; //5 - Transgender ;
                case "Different identify": //6 - Different identify 
                    return 6; //6 - Different identify 
                default:
                    return 1;
            }
        }
        /// <summary>
        /// Unknown IDs return "Male", so unmatched names and unknown IDs both round-trip to "Male".
        /// </summary>
        public static string GetGenderNameFromID(int genderID)
        {
            switch (genderID)
            {
                case 0:
                    return "Male"; //0; Male
                case 1:
                    return "Female";//1 - Female
                case 2:
                    return "Other";//2 - Other
                case 3:
                    return "Unknown";//3 - Unknow
                default:
                    return "Male"; //0; Male
            }
        }

        /// <summary>
        /// Unknown IDs return "Female", matching the default of GetIdentifiedAsIDFromName.
        /// </summary>
        public static string GetIdentifiedAsNameFromID(int identifiedAsID)
        {
            switch (identifiedAsID)
            {
                case 1:
                    return "Female"; //Female;
                case 2:
                    return "Male";
                case 3:
                    return "Non-binary"; //3 - Non-binary ;
                case 4://4- Gender diverse
                    return "Gender diverse"; //4- Gender diverse
                case 5:  //5 - Transgender ;
                    return "Transgender"; //5 - Transgender ;
                case 6: //6 - Different identify 
                    return "Different identify"; //6 - Different identify 
                default:
                    return "Female";
            }
        }

        /// <summary>
        /// Only 0, 1 and 2 get their own text; every other value, negatives included, is reported
        /// as mixed billing.
        /// </summary>
        public static string GetBillingTypeString(int BillingType)
        {
            var billingString = string.Empty;

            if (BillingType == 0)
            {
                billingString = "Billing Flags not defined";
            }
            else if (BillingType == 1)
            {
                billingString = "Private Billing";
            }
            else if (BillingType == 2)
            {
                billingString = "Bulk Billing";
            }
            else
            {
                billingString = "Mixed Billing";
            }

            return billingString;
        }
        #endregion Public Apis



    }
}
