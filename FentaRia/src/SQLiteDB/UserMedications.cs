/*
 * Maps the User_Medications table, each row a medication with type, name, quantity and time for a
 * user, doctor and centre, and reads it back. IsSeeMore and IsFrame carry Ignore, so they hold
 * display state and are never stored.
 */
using FentaRia.Services;
using System;
using System.Collections.Generic;
using SQLite;
using System.Linq;

namespace FentaRia.SQLiteDB
{
    [Table("User_Medications")]
    public class UserMedications
    {
        private readonly SQLiteConnection _database;

        [PrimaryKey, AutoIncrement]
        public int MedicationId { get; set; }
        public int DoctorID { get; set; }
        public int MPCID { get; set; }
        public int UserId { get; set; }
        public string MedicationType { get; set; }
        public string MedicationName { get; set; }
        public string MedicationQuantity { get; set; }
        public string MedicationTime { get; set; }

        /// <summary>
        /// 0 - default / 1 - Warning / 2 - Alert
        /// </summary>
        public int IsSerious { get; set; }

        [Ignore]
        public bool IsSeeMore { get; set; }

        [Ignore]
        public bool IsFrame { get; set; }

        public UserMedications()
        {
            _database = CommonServices.GetDBConnection();

        }

        /// <summary>
        /// Returns the whole table as a list, unfiltered and unordered. Errors are logged and give
        /// null, so callers must check for null as well as an empty list.
        /// </summary>
        public List<UserMedications> GetUserMedications(int NotificationID)
        {

            try
            {
                var item = _database.Table<UserMedications>().ToList();
                if (item == null)
                {
                    return null;
                }
                else
                {
                    return item;
                }

            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("UserNotification - GetNotification " + ex.Message);
                return null;
            }
        }





    }


}
