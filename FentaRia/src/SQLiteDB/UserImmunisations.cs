/*
 * Maps the User_Immunisations table, recording each vaccine with its vaccination date, next dose
 * due and doctor name for a user, and reads it back. Dates are kept as text. IsFrame, IsSeeMore
 * and ImageBg carry Ignore, so they serve display only and are not stored.
 */
using FentaRia.Services;
using System;
using System.Collections.Generic;
using SQLite;
using System.Linq;
using Xamarin.Forms;

namespace FentaRia.SQLiteDB
{
    [Table("User_Immunisations")]
    public class UserImmunisations
    {
        private readonly SQLiteConnection _database;

        [PrimaryKey, AutoIncrement]
        public int UserImmunisationsId { get; set; }
        public int DoctorID { get; set; }
        public int MPCID { get; set; }
        public int UserId { get; set; }
        public string ImmunisationsName { get; set; }
        public string VaccinatedDate { get; set; }
        public string NextDoseDue { get; set; }
        public string DoctorName { get; set; }

        /// <summary>
        /// 0 - default / 1 - Warning / 2 - Alert
        /// </summary>
        public int IsSerious { get; set; }
        [Ignore]
        public bool IsFrame { get; set; }
        [Ignore]
        public bool IsSeeMore { get; set; }
        [Ignore]
        public ImageSource ImageBg { get; set; }
        public UserImmunisations()
        {
            _database = CommonServices.GetDBConnection();

        }

        /// <summary>
        /// Returns every immunisation row, unfiltered and unordered. On a query error it logs and
        /// returns null, so callers must handle null as well as an empty list.
        /// </summary>
        public List<UserImmunisations> GetUserAllergy(int NotificationID)
        {

            try
            {
                var item = _database.Table<UserImmunisations>().ToList();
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
