/*
 * Maps the TblUser SQLite table holding the app user's record, and also carries that table's data
 * access, so one class is both a row and a repository. Each instance gets its connection from
 * CommonServices.GetDBConnection. AddUser writes the new user's details into
 * UtilityClasses.SettingsImplementation, and GetCurrentUser and GetCurrentUserData later find the
 * user by the mobile number saved there. Insert, update, delete and existence checks log
 * exceptions through UtilityClasses.Logger and return false or nothing. The four read methods have
 * no such guard.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using SQLite;
using FentaRia.Services;
namespace FentaRia.SQLiteDB
{
    [Table("TblUser")]
    public class TblUser
    {
        private readonly SQLiteConnection _database;

        [PrimaryKey, AutoIncrement]
        public int UserId { get; set; }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DOB { get; set; }
        public string MobileNumber { get; set; }
        public string Email { get; set; }

        public string MedicareNumber { get; set; }
        public string RefNumber { get; set; }

        public string ExireDay { get; set; }
        public string ExireDate { get; set; }

        public bool isActive { get; set; }

        public int CreatedBy { get; set; }

        public string CreatedOn { get; set; }

        public int ModifiedBy { get; set; }

        public string ModifiedOn { get; set; }

        public TblUser()
        {
            // Rows read through Table<TblUser>() are built by this constructor as well, so every
            // loaded record also calls GetDBConnection.
            _database = CommonServices.GetDBConnection();

        }


        /// <summary>
        /// Inserts the row, then copies its mobile number, names, email, date of birth and id into
        /// the settings the current-user lookups read. Insert fills the auto-increment UserId on
        /// the passed object, which is why UserId is read only after it. If Insert throws, no
        /// setting changes and the result is false.
        /// </summary>
        public bool AddUser(TblUser user)
        {
            try
            {
                _database.Insert(user);
                UtilityClasses.SettingsImplementation.LoggedInUserMobileNumber = user.MobileNumber;
                UtilityClasses.SettingsImplementation.UserName = user.FirstName;
                UtilityClasses.SettingsImplementation.UserEmail = user.Email;
                UtilityClasses.SettingsImplementation.DateOfBirth = user.DOB;
                UtilityClasses.SettingsImplementation.LastName = user.LastName;
                UtilityClasses.SettingsImplementation.UserId = user.UserId;

                return true;
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("Error TblUser - AddUser " + ex.Message.ToString() + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Same insert as AddUser, but the settings are left alone, so the new row does not become
        /// the current user.
        /// </summary>
        public bool AddTestUser(TblUser user)
        {
            try
            {
                _database.Insert(user);
                return true;
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("Error TblUser - AddUser " + ex.Message.ToString() + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Matches on MobileNumber only. An exception is also reported as false, so false means
        /// either no such user or a failed query.
        /// </summary>
        public bool CheckIfUserExists(TblUser user)
        {

            try
            {
                var item = _database.Table<TblUser>().Where(x => x.MobileNumber == user.MobileNumber).FirstOrDefault();
                if (item == null)
                {

                    return false;
                }
                else
                {

                    return true;
                }
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("TblUser - CheckIfUserExists " + ex.Message.ToString() + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// A null or empty saved mobile number, or the word Skip in any letter case, returns null
        /// before any query. Otherwise the result is the first row with exactly that number, or
        /// null. Query errors are not caught here.
        /// </summary>
        public TblUser GetCurrentUser()
        {
            var mobile = UtilityClasses.SettingsImplementation.LoggedInUserMobileNumber;

            if (string.IsNullOrEmpty(mobile) || UtilityClasses.SettingsImplementation.LoggedInUserMobileNumber.Equals("Skip", StringComparison.CurrentCultureIgnoreCase))
            {
                return null;
            }

            var User = _database.Table<TblUser>().Where(x => x.MobileNumber == mobile).FirstOrDefault();
            if (User == null)
            {
                return null;
            }
            else
            {
                return User;
            }

        }

        /// <summary>
        /// Ignores settings and returns the first row whose FirstName is not null, or null if the
        /// table has none.
        /// </summary>
        public TblUser GetDefaultCurrentUser()
        {
            var User = _database.Table<TblUser>().Where(x => x.FirstName != null).FirstOrDefault();
            if (User == null)
            {
                return null;
            }
            else
            {
                return User;
            }
        }

        /// <summary>
        /// Exact-match lookup by the given mobile number. The result is null when no row matches.
        /// </summary>
        public TblUser GetUserData(string mobileNumber)
        {
            var User = _database.Table<TblUser>().Where(x => x.MobileNumber == mobileNumber).FirstOrDefault();
            if (User == null)
            {
                return null;
            }
            else
            {
                return User;
            }
        }

        /// <summary>
        /// Applies the same rules as GetCurrentUser: a null, empty or Skip setting gives null, and
        /// otherwise the row with that mobile number is returned.
        /// </summary>
        public TblUser GetCurrentUserData()
        {
            var mobile = UtilityClasses.SettingsImplementation.LoggedInUserMobileNumber;

            if (string.IsNullOrEmpty(mobile) || UtilityClasses.SettingsImplementation.LoggedInUserMobileNumber.Equals("Skip", StringComparison.CurrentCultureIgnoreCase))
            {
                return null;
            }

            var table = _database.Table<TblUser>();
            var user = table.Where(x => x.UserId > 0).FirstOrDefault();
            var User = table.Where(x => x.MobileNumber == mobile).FirstOrDefault();
            if (User == null)
            {
                return null;
            }
            else
            {
                return User;
            }

        }


        /// <summary>
        /// Deletes the row whose primary key matches UserId. Failures are only logged, so the
        /// caller gets no signal.
        /// </summary>
        public void DeleteUser(TblUser tblUser)
        {
            try
            {
                _database.Delete(tblUser);
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("TblUser - DeleteUser " + ex.Message);
            }
        }

        /// <summary>
        /// Removes every row from TblUser. Errors are logged only.
        /// </summary>
        public void DeleteUser()
        {
            try
            {
                _database.DeleteAll<TblUser>();
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("TblUser - DeleteUser " + ex.Message);
            }
        }

        /// <summary>
        /// Copies the names, DOB, email, Medicare and reference numbers and both expiry fields onto
        /// the stored row. MobileNumber, isActive and the created/modified fields keep their stored
        /// values. Single throws when no row has that UserId, and that becomes false. True means
        /// Update wrote at least one row.
        /// </summary>
        public bool UpdateUser(TblUser tblUser)
        {

            try
            {
                var s = _database.Table<TblUser>().Where(values => values.UserId == tblUser.UserId).Single();
                s.FirstName = tblUser.FirstName;
                s.LastName = tblUser.LastName;
                s.DOB = tblUser.DOB;
                s.Email = tblUser.Email;
                s.MedicareNumber = tblUser.MedicareNumber;
                s.RefNumber = tblUser.RefNumber;
                s.ExireDay = tblUser.ExireDay;
                s.ExireDate = tblUser.ExireDate;

                int res = _database.Update(s);
                return res > 0;
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("Error TblUser - AddUser " + ex.Message.ToString() + ex.StackTrace);
                return false;
            }


        }

        /// <summary>
        /// Changes only MobileNumber. LoggedInUserMobileNumber is not touched, so GetCurrentUser
        /// keeps searching for the old number until that setting changes. An unknown userId makes
        /// Single throw, which returns false.
        /// </summary>
        public bool UpdateUserMobileNumber(int userId, string mobileNumber)
        {
            try
            {
                var s = _database.Table<TblUser>().Where(values => values.UserId == userId).Single();
                s.MobileNumber = mobileNumber;

                int res = _database.Update(s);
                return res > 0;
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("Error TblUser - UpdateUser " + ex.Message.ToString() + ex.StackTrace);
                return false;
            }
        }
    }
}
