/*
 * Maps the User_Allergy table, one allergy and its reactions per row, linked to a user, doctor and
 * medical centre, and reads it back through its own connection. IsSeeMore and IsFrame carry
 * Ignore, so they hold display state only and are never stored.
 */
using FentaRia.Services;
using System;
using System.Collections.Generic;
using SQLite;
using System.Linq;

namespace FentaRia.SQLiteDB
{
    [Table("User_Allergy")]
    public class UserAllergy
    {
        private readonly SQLiteConnection _database;

        [PrimaryKey, AutoIncrement]
        public int UserAllergyId { get; set; }
        public int DoctorID { get; set; }
        public int MPCID { get; set; }
        public int UserId { get; set; }
        public string AllergyName { get; set; }
        public string Reactions { get; set; }

        [Ignore]
        public bool IsSeeMore { get; set; }
        [Ignore]
        public bool IsFrame { get; set; }

        /// <summary>
        /// 0 - default / 1 - Warning / 2 - Alert
        /// </summary>
        public int IsSerious { get; set; }

        public UserAllergy()
        {
            _database = CommonServices.GetDBConnection();

        }

        /// <summary>
        /// Returns every User_Allergy row as a list, unfiltered and unordered. On a query error it
        /// logs and returns null, so callers must handle null as well as an empty list.
        /// </summary>
        public List<UserAllergy> GetUserAllergy(int NotificationID)
        {

            try
            {
                var item = _database.Table<UserAllergy>().ToList();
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
