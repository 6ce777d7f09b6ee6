/*
 * Records a per-user IsNewPatient text value in the SQLite table User_Appointment_Appointment. It
 * offers an insert and a lookup of the first row for a user, and both methods log errors and
 * return false or null.
 */
using SQLite;
using System;
using System.Linq;
using FentaRia.UtilityClasses;

namespace FentaRia.SQLiteDB
{
    [Table("User_Appointment_Appointment")]
    public class User_NewPatients
    {

        private readonly SQLiteConnection _database;
        [PrimaryKey, AutoIncrement]
        public int UserAppId { get; set; }

        public int UserId { get; set; }
        public string IsNewPatient { get; set; }

        public User_NewPatients()
        {
            _database = Services.CommonServices.GetDBConnection();
        }

        public bool InsertUser_NewPatients(User_NewPatients user_NewPatients)
        {
            try
            {
                // Returns true when Insert reports at least one row written; UserAppId is filled
                // on the object passed in.
                if (_database.Insert(user_NewPatients) > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("User_MedicalPractices - InsertUser_MedicalPractice " + ex.Message);
                return false;
            }
        }

        public User_NewPatients GetNewPatients(int userid)
        {
            try
            {
                User_NewPatients user_NewPatients = new User_NewPatients();
                // Returns the first row for the user, or null when there is none. When the user
                // has several rows, the row returned is not chosen by any ordering.
                return _database.Table<User_NewPatients>().Where(x => x.UserId == userid).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("User_MedicalPractices - InsertUser_MedicalPractice " + ex.Message);
                return null;
            }
        }

    }
}
