/*
 * Links users to medical practices in the SQLite table User_MedicalPractices. Adding a default
 * practice also writes a User_SettingsAlertsAndMessages row with all four alert flags on. It then
 * clears the default flag on the user's existing practices before inserting the new row. Lookups
 * return null on errors, and GetUserSpecificMedicalPractices also returns null for an empty
 * result, so callers test for null.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using FentaRia.UtilityClasses;

namespace FentaRia.SQLiteDB
{
    [Table("User_MedicalPractices")]
    public class User_MedicalPractices
    {
        private readonly SQLiteConnection _database;

        [PrimaryKey, AutoIncrement]
        public int User_MedicalPracticeID { get; set; }
        public int UserID { get; set; }
        public int MPCID { get; set; }
        /// <summary>
        /// ChangeUserDefaultMedicalPractice sets this to false on all of a user's rows.
        /// </summary>
        public bool IsDefaultPractice { get; set; }
        public bool IsUserRegistered { get; set; }
        /// <summary>
        /// InsertUser_MedicalPractice stamps this with the local time, overwriting any value the
        /// caller set.
        /// </summary>
        public DateTime AddDateTime { get; set; }

        public User_MedicalPractices()
        {
            _database = Services.CommonServices.GetDBConnection();
        }

        public bool InsertUser_MedicalPractice(User_MedicalPractices user_MedicalPractices)
        {
            try
            {
                // The settings row is written first, before the practice row is inserted, and its
                // insert result is not checked.
                if (user_MedicalPractices.IsDefaultPractice)
                {
                    TblLocation medicalCenter = new TblLocation();
                    // When this lookup returns null, the settings row is still written, with an
                    // empty MedicalCenterName.
                    medicalCenter = medicalCenter.GetMedicalPracticeCenterData(user_MedicalPractices.MPCID);
                    User_SettingsAlertsAndMessages user_SettingsAlertsAndMessages =
                        new User_SettingsAlertsAndMessages
                        {
                            MedicalCenterId = user_MedicalPractices.MPCID,
                            MedicalCenterName = medicalCenter != null ? medicalCenter.LocationName : "",
                            Appoinments = true,
                            ClinicalReminders = true,
                            ClinicalCommunication = true,
                            HealthAwareness = true
                        };

                    user_SettingsAlertsAndMessages.InsertUser_RegularPractice(user_SettingsAlertsAndMessages);
                }
                user_MedicalPractices.AddDateTime = DateTime.Now;
                List<User_MedicalPractices> user_MedicalPracticesList =
                    GetUserSpecificMedicalPractices(user_MedicalPractices.UserID);
                // A user's first practice is inserted as is, so its IsDefaultPractice value is
                // kept and nothing is cleared.
                if (user_MedicalPracticesList == null || user_MedicalPracticesList.Count == 0)
                {
                    return _database.Insert(user_MedicalPractices) > 0;
                }
                // For later practices, a new default first clears the flag on every existing row.
                // For example, with practices A (default) and B, adding C as default leaves A and
                // B false and C true.
                if (user_MedicalPractices.IsDefaultPractice)
                {
                    ChangeUserDefaultMedicalPractice(user_MedicalPractices.UserID);
                }
                return _database.Insert(user_MedicalPractices) > 0;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("User_MedicalPractices - InsertUser_MedicalPractice " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets IsDefaultPractice to false on every practice of the user and writes them back in
        /// one UpdateAll. It returns silently when the user has no practices or when anything
        /// throws.
        /// </summary>
        public void ChangeUserDefaultMedicalPractice(int userID)
        {
            try
            {
                var user_MedicalPracticesList = GetUserSpecificMedicalPractices(userID);
                if (user_MedicalPracticesList == null || user_MedicalPracticesList.Count == 0)
                    return;
                foreach (User_MedicalPractices user_MedicalPractices in user_MedicalPracticesList)
                {
                    if (user_MedicalPractices != null)
                        user_MedicalPractices.IsDefaultPractice = false;
                }
                _database.UpdateAll(user_MedicalPracticesList);
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Returns null instead of an empty list when the user has no practices, and also returns
        /// null on error.
        /// </summary>
        public List<User_MedicalPractices> GetUserSpecificMedicalPractices(int userID)
        {
            try
            {
                List<User_MedicalPractices> user_MedicalPracticesList = new List<User_MedicalPractices>();
                user_MedicalPracticesList = _database.Table<User_MedicalPractices>().Where(x => x.UserID == userID).ToList();

                if (user_MedicalPracticesList == null || user_MedicalPracticesList.Count == 0)
                    return null;
                else
                    return user_MedicalPracticesList;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("User_MedicalPractices - GetUserSpecificMedicalPractices " + ex.Message);
                return null;
            }
        }

        public User_MedicalPractices GetUserDefaultMedicalPractice(int userID)
        {
            try
            {
                User_MedicalPractices user_MedicalPracticesList = new User_MedicalPractices();
                user_MedicalPracticesList = _database.Table<User_MedicalPractices>().Where(x => x.UserID == userID && x.IsDefaultPractice == true).FirstOrDefault();

                if (user_MedicalPracticesList == null)
                    return null;
                else
                    return user_MedicalPracticesList;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("User_MedicalPractices - GetUserDefaultMedicalPractice " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the link for this practice and user, or null when none exists or on error.
        /// </summary>
        public User_MedicalPractices CheckUserSpecificMedicalPracticeExists(int mPCID, int userID)
        {
            try
            {
                return _database.Table<User_MedicalPractices>().Where(x => x.MPCID == mPCID && x.UserID == userID).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("User_MedicalPractices - CheckUserSpecificMedicalPracticeExists " + ex.Message);
                return null;
            }
        }
                /// <summary>
                /// Overload that filters by user only. Unlike GetUserSpecificMedicalPractices, it
                /// returns an empty list when nothing matches and returns null only on error.
                /// </summary>
                public List<User_MedicalPractices> CheckUserSpecificMedicalPracticeExists(int userID)
        {
            try
            {
                return _database.Table<User_MedicalPractices>().Where(x =>  x.UserID == userID).ToList();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("User_MedicalPractices - CheckUserSpecificMedicalPracticeExists " + ex.Message);
                return null;
            }
        }

        public void DeleteUserMedicalPractice(User_MedicalPractices user_MedicalPractices)
        {
            try
            {
                // Deletes by primary key; errors are logged and not rethrown.
                _database.Delete(user_MedicalPractices);
            }
            catch (Exception ex)
            {
                Logger.TraceLog("User_MedicalPractices - DeleteUserMedicalPractice " + ex.Message);
            }
        }
    }
}
