/*
 * Maps the User_Appointments table and handles the app's reads and writes on booked appointments.
 * Each appointment is tied to a user, medical centre and doctor, stores the booked time as text,
 * and stores cancellation as the text flag IsCancel. InsertUserAppointment stamps AddDateTime and
 * then uses it to find the new row's id. UpdateUserCancelAppointment writes the "True" flag that
 * GetMedicalCentreSpecificAppointments filters out. Most methods log errors and return null, -1 or
 * false, but the two update methods let exceptions reach the caller.
 */
using FentaRia.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace FentaRia.SQLiteDB
{
    [Table("User_Appointments")]
    public class UserAppointments
    {
        /// <summary>
        /// Provider for database operation using sqlite-net-pcl
        /// </summary>
        private readonly SQLiteConnection _database;

        [PrimaryKey, AutoIncrement]
        public int AppointmentID { get; set; }

        public int UserID { get; set; }
        public int MPCID { get; set; }
        public int DoctorID { get; set; }

        public string BookedFor { get; set; }
        public int AppointmentTypeID { get; set; }
        public string Appointment_DateTime { get; set; }
        public string IsCancel { get; set; }
        public DateTime AddDateTime { get; set; }

        public UserAppointments()
        {
            _database = CommonServices.GetDBConnection();
        }


        /// <summary>
        /// Filters by user in SQLite, then sorts in memory by Appointment_DateTime, descending. The
        /// sort compares the text itself, so the list comes out newest first only when the stored
        /// format puts year, month and day first.
        /// </summary>
        public List<UserAppointments> GetUserSpecificAppointments(int userID)
        {

            try
            {

                List<UserAppointments> pa = _database.Table<UserAppointments>().Where(x => x.UserID == userID).ToList().OrderByDescending(x => x.Appointment_DateTime).ToList();

                if (pa == null)
                {
                    return null;
                }
                else
                {
                    return pa;
                }

            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("UserAppointments - GetUserSpecificAppointments " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Primary-key lookup. Returns null when the id is absent or the query fails.
        /// </summary>
        public UserAppointments GetAppointmentByAppointmentID(int appointmentID)
        {

            try
            {

               UserAppointments app = _database.Table<UserAppointments>().Where(x => x.AppointmentID == appointmentID).FirstOrDefault();

                if (app == null)
                {
                    return null;
                }
                else
                {
                    return app;
                }

            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("UserAppointments - GetAppointmentByAppointmentID " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Loads a centre's appointments and drops cancelled ones in memory. Any IsCancel value
        /// containing "rue" counts as cancelled, so "True" and "true" are removed, while "False",
        /// null and empty are kept.
        /// </summary>
        public List<UserAppointments> GetMedicalCentreSpecificAppointments(int mPCID)
        {

            try
            {

               List<UserAppointments> appointments = _database.Table<UserAppointments>().Where(x => x.MPCID == mPCID).ToList();

                if (appointments == null)
                {
                    return null;
                }
                else
                {
                    appointments.RemoveAll(x => !string.IsNullOrEmpty(x.IsCancel) && x.IsCancel.Contains("rue"));
                    return appointments;
                }

            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("UserAppointments - GetAppointmentByAppointmentID " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Sets AddDateTime to the current time before inserting, so the row can be found again by
        /// user, booked time and that timestamp. Returns the matching row's AppointmentID, or -1
        /// when nothing matches or an error occurs.
        /// </summary>
        public int InsertUserAppointment(UserAppointments userAppointments)
        {
            try
            {
                userAppointments.AddDateTime = DateTime.Now;
                _database.Insert(userAppointments);
                UserAppointments appointment = _database.Table<UserAppointments>().Where(x =>x.UserID == userAppointments.UserID && x.Appointment_DateTime == userAppointments.Appointment_DateTime && x.AddDateTime == userAppointments.AddDateTime).FirstOrDefault();
                if (appointment == null)
                    return -1;
                else
                    return appointment.AppointmentID;
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("UserAppointments - InsertUserAppointment " + ex.Message);
                return -1;
            }
        }
        /// <summary>
        /// Single only confirms that exactly one row has this AppointmentID, and throws otherwise.
        /// The passed object is what gets written, replacing every column of that row. The return
        /// value is the count of rows updated.
        /// </summary>
        public int UpdateUserAppointment(UserAppointments User_Appointment)
        {

            var s = _database.Table<UserAppointments>().Where(values => values.AppointmentID == User_Appointment.AppointmentID).Single();
            s = User_Appointment;
            return _database.Update(s);

        }

        /// <summary>
        /// Marks the appointment cancelled with the text "True", the value
        /// GetMedicalCentreSpecificAppointments filters on. A missing id makes Single throw, and
        /// nothing here catches it.
        /// </summary>
        public int UpdateUserCancelAppointment(int AppointmentID)
        {
            var s = _database.Table<UserAppointments>().Where(values => values.AppointmentID == AppointmentID).Single();
            s.IsCancel = "True";
            return _database.Update(s);
        }

        /// <summary>
        /// Deletes by id. Returns true only when at least one row was removed.
        /// </summary>
        public bool DeleteUserAppointment(int appointmentID)
        {
            try
            {
                int item = _database.Table<UserAppointments>().Delete(x => x.AppointmentID == appointmentID);
                return item > 0;
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("UserAppointments - InsertUserAppointment " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Looks for an existing booking with the same user, booked time, doctor and centre, and
        /// returns its id or -1. As a side effect, the passed object's AddDateTime is set to the
        /// current time.
        /// </summary>
        public int CheckUserAppointment(UserAppointments userAppointments)
        {
            try
            {
                userAppointments.AddDateTime = DateTime.Now;
                UserAppointments appointment = _database.Table<UserAppointments>().Where(x => x.UserID == userAppointments.UserID && x.Appointment_DateTime == userAppointments.Appointment_DateTime && x.DoctorID == userAppointments.DoctorID && x.MPCID == userAppointments.MPCID).FirstOrDefault();
                if (appointment == null)
                    return -1;
                else
                    return appointment.AppointmentID;
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("UserAppointments - InsertUserAppointment " + ex.Message);
                return -1;
            }
        }

    }
}
