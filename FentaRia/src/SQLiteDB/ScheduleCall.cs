/*
 * Maps a Schedule_Call row for sqlite-net and provides insert, lookup, timestamp update and delete
 * through a connection fetched in the constructor. CallId is assigned by the database on insert
 * and is the key used by UpdateScheduleCall and DeleteScheduleCall.
 */
using FentaRia.UtilityClasses;
using SQLite;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FentaRia.SQLiteDB
{
    [Table("Schedule_Call")]
    public class ScheduleCall
    {
        readonly SQLiteConnection _database;
        [PrimaryKey, AutoIncrement]
        public int CallId { get; set; }
        public int AppointmentID { get; set; }
        public int DoctorID { get; set; }
        public int LocationId { get; set; }
        public int UserId { get; set; }
        public int DoctorId { get; set; }
        public int NotificationId { get; set; }
        public string CallDate { get; set; }

        public ScheduleCall()
        {
            _database = Services.CommonServices.GetDBConnection();
        }

        /// <summary>
        /// Returns true once the row is inserted, and false if Insert throws, after logging the
        /// message and stack trace.
        /// </summary>
        public bool AddScheduleCall(ScheduleCall schedulecall)
        {

            try
            {

                _ = _database.Insert(schedulecall);
                return true;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error DoctorAppointment - AddDoctorAppointment " + ex.Message.ToString() + ex.StackTrace);

                return false;
            }
        }

        /// <summary>
        /// Matches on DoctorID, LocationId and AppointmentID and returns the first match, or null
        /// when there is none or when the query fails, which is logged.
        /// </summary>
        public ScheduleCall GetScheduleCall(int doctorID, int mPCID, int AppointmentID)
        {
            try
            {
                ScheduleCall scheduleCall = new ScheduleCall();
                scheduleCall = _database.Table<ScheduleCall>().Where(x => x.DoctorID == doctorID && x.LocationId == mPCID && x.AppointmentID == AppointmentID).ToList().FirstOrDefault();               

                if (scheduleCall == null)
                {
                    return null;
                }
                else
                {
                    return scheduleCall;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("DoctorAppointment: GetDoctorSpecificAllAppointments" + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Stamps CallDate with the current time in the current culture's default format and
        /// returns the number of rows updated. Single throws when no row has this CallId, and with
        /// no try here the exception reaches the caller.
        /// </summary>
        public int UpdateScheduleCall(int CallId)
        {
           
                ScheduleCall schedule = _database.Table<ScheduleCall>().Where(values => values.CallId == CallId).Single();
                schedule.CallDate = DateTime.Now.ToString();
                return _database.Update(schedule);            
        }
        public int DeleteScheduleCall(int CallId)
        {
            try
            {
                _database.Table<ScheduleCall>();
                // Deletes by primary key and returns the number of rows removed, which is 0 when
                // none matched or when the call throws.
                return _database.Delete<ScheduleCall>(CallId);
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
