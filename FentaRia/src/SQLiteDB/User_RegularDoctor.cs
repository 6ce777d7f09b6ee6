/*
 * Stores a user's chosen doctors in the SQLite table User_RegularDoctor, each tied to a medical
 * practice. Inserts stamp the local time, and lookups run per user or per practice, doctor and
 * user. Every method logs errors instead of throwing and returns false or null where it has a
 * result.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using FentaRia.UtilityClasses;

namespace FentaRia.SQLiteDB
{
    [Table("User_RegularDoctor")]
    public class User_RegularDoctor
    {

        private readonly SQLiteConnection _database;
        [PrimaryKey, AutoIncrement]
        public int User_RegularDoctorID { get; set; }
        public int UserID { get; set; }
        public int DoctorID { get; set; }
        public int MPCID { get; set; }
        public DateTime AddDateTime { get; set; }

        public User_RegularDoctor()
        {
            _database = Services.CommonServices.GetDBConnection();
        }

        public bool InsertUser_RegularDoctor(User_RegularDoctor user_RegularDoctor)
        {
            try
            {
                // Overwrites any AddDateTime the caller set.
                user_RegularDoctor.AddDateTime = DateTime.Now;
                return _database.Insert(user_RegularDoctor) > 0;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("User_RegularDoctor - InsertUser_RegularDoctor " + ex.Message);
                return false;
            }
        }

        public List<User_RegularDoctor> GetUserSpecificDoctors(int userID)
        {
            try
            {
                List<User_RegularDoctor> user_RegularDoctorList = new List<User_RegularDoctor>();
                user_RegularDoctorList = _database.Table<User_RegularDoctor>().Where(x => x.UserID == userID).ToList();

                // Returns null rather than an empty list when the user has no doctors, so callers
                // must test for null.
                if (user_RegularDoctorList == null || user_RegularDoctorList.Count == 0)
                    return null;
                else
                    return user_RegularDoctorList;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("User_RegularDoctor - GetUserSpecificDoctors " + ex.Message);
                return null;
            }
        }

        public User_RegularDoctor CheckUserSpecificMedicalCenterDoctorExists(int mPCID, int doctorID, int userID)
        {
            try
            {
                // Returns the first row matching all three ids, or null; this class does not stop
                // duplicate rows for the same three ids.
                return _database.Table<User_RegularDoctor>().Where(x => x.MPCID == mPCID && x.DoctorID == doctorID && x.UserID == userID).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("User_RegularDoctor - CheckUserSpecificMedicalCenterDoctorExists " + ex.Message);
                return null;
            }
        }

        public void DeleteUserSpecificMedicalCenterDoctor(User_RegularDoctor user_RegularDoctor)
        {
            try
            {
                // Deletes by User_RegularDoctorID; an error is logged and not rethrown.
                _database.Delete(user_RegularDoctor);
            }
            catch (Exception ex)
            {
                Logger.TraceLog("User_RegularDoctor - DeleteUserSpecificMedicalCenterDoctor " + ex.Message);
            }
        }
    }
}
