/*
 * Maps the User_HealthDetail table, one health item per row with its unit of measurement and a
 * note for a user, doctor and centre, and reads it back. IsFrame, IsSeeMore and the Xamarin.Forms
 * ImageBg carry Ignore, so they hold display state only and are never stored.
 */
using FentaRia.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Xamarin.Forms;

namespace FentaRia.SQLiteDB
{
    [Table("User_HealthDetail")]
    public class UserHealthDetail
    {
        private readonly SQLiteConnection _database;

        [PrimaryKey, AutoIncrement]
        public int HealthDetailId { get; set; }
        public int DoctorID { get; set; }
        public int MPCID { get; set; }
        public int UserId { get; set; }
        public string HealthDetailName { get; set; }
        public string UnitOfMesurement { get; set; }
        public string Note { get; set; }

        [Ignore]
        public bool IsFrame { get; set; }

        [Ignore]
        public bool IsSeeMore { get; set; }
        /// <summary>
        /// 0 - default / 1 - Warning / 2 - Alert
        /// </summary>
        public int IsSerious { get; set; }
        [Ignore]
        public ImageSource ImageBg { get; set; }
        public UserHealthDetail()
        {
            _database = CommonServices.GetDBConnection();

        }

        /// <summary>
        /// Returns all rows with no filter or ordering. A query error is logged and gives null
        /// rather than an empty list, so callers must check for both.
        /// </summary>
        public List<UserHealthDetail> GetHealthDetail()
        {
            try
            {
                var item = _database.Table<UserHealthDetail>().ToList();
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
