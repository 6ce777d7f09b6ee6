/*
 * Stores app notifications in the local SQLite table User_Notification. Each instance stands for a
 * row and also carries its own connection, which it uses to query and change the table. Read
 * methods filter by user, appointment, fire time or notification type, and GetAllNotification puts
 * a user's unread items ahead of read ones. Read state is kept in ReadUnreadStatus as the text
 * "true" or "false", and the Update methods change that text or the IsSend and IsCheck flags on a
 * single row found by id. Most methods catch errors, log them and return null, 0 or false, but the
 * three Update methods let errors reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FentaRia.Models;
using FentaRia.Persistence;
using FentaRia.Services;
using FentaRia.UtilityClasses;
using LiteDB;
using SQLite;
using Xamarin.Forms;

namespace FentaRia.SQLiteDB
{
    [Table("User_Notification")]
    public class UserNotification
    {
        /// <summary>
        /// Connection obtained from CommonServices when the instance is built and used by every
        /// query method on that instance.
        /// </summary>
        private readonly SQLiteConnection _database;

        /// <summary>
        /// Primary key for the SQLite table, filled by the database on insert; BsonId also makes it
        /// the document id for LiteDB serialization.
        /// </summary>
        [PrimaryKey, AutoIncrement, BsonId]

        public int NotificationID { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Read state as text: the queries here match exactly "true" (read) and "false" (unread),
        /// so a row holding any other value appears in neither part of GetAllNotification.
        /// </summary>
        public string ReadUnreadStatus { get; set; }

        public int Time { get; set; }

        /// <summary>
        /// Not stored as a column; nothing in this class sets it.
        /// </summary>
        [Ignore]
        public bool IsUnRead { get; set; }

        [Ignore]
        public bool IsRead { get; set; }

        /// <summary>
        /// Fire time stored as text. GetAllNotification and GetUnreadCount parse it with
        /// Convert.ToDateTime, GetAllNotificationByDate sorts the raw text, and
        /// GetAllTitleNotification matches it exactly.
        /// </summary>
        public string DateTime { get; set; }

        public int NotificationType { get; set; }

        public int UserId { get; set; }

        public int LocationId { get; set; }

        public int DoctorId { get; set; }

        public int AppointmentId { get; set; }

        /// <summary>
        /// Set to "true" by UpdateSendStatusNotification and UpdateCheckNotification.
        /// </summary>
        public string IsSend { get; set; }

        /// <summary>
        /// Set to 1 by UpdateCheckNotification.
        /// </summary>
        public int IsCheck { get; set; }

        /// <summary>
        /// Not persisted; nothing in this class reads or sets it.
        /// </summary>
        [Ignore]
        public AppointmentDetails appointmentDetailsModel { get; set; }

        /// <summary>
        /// Rows read through Table&lt;UserNotification&gt;() are created with this parameterless
        /// constructor, so each returned record also obtains a connection.
        /// </summary>
        public UserNotification()
        {
            _database = CommonServices.GetDBConnection();
        }
        /// <summary>
        /// Gets its connection the same way as the parameterless constructor.
        /// </summary>
        public UserNotification(string path)
        {
            _database = CommonServices.GetDBConnection();
        }

        /// <summary>
        /// Looks up one notification by primary key and returns null when it is absent or when the
        /// query throws, logging the error in that case.
        /// </summary>
        public UserNotification GetNotification(int NotificationID)
        {
            try
            {
                UserNotification notification = _database.Table<UserNotification>().Where(x => x.NotificationID == NotificationID).FirstOrDefault();
                if (notification == null)
                {
                    return null;
                }
                else
                {
                    return notification;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("UserNotification - GetNotification " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns every notification of the user. The list is empty when none match, and the
        /// result is null if the query throws.
        /// </summary>
        public List<UserNotification> GetNotificationByUserId(int UserId)
        {
            try
            {
                List<UserNotification> notification = _database.Table<UserNotification>().Where(x => x.UserId == UserId).ToList();
                if (notification == null)
                {
                    return null;
                }
                else
                {
                    return notification;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("UserNotification - GetNotification " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns every row of the table with no user filter; the result is null only on error.
        /// </summary>
        public List<UserNotification> GetNotificationByUserId1()
        {
            try
            {
                List<UserNotification> notification = _database.Table<UserNotification>().ToList();
                if (notification == null)
                {
                    return null;
                }
                else
                {
                    return notification;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("UserNotification - GetNotification " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns all rows of the table as they stand, or null after logging if the read fails.
        /// </summary>
        public List<UserNotification> GetAllUnSendNotification()
        {
            try
            {
                List<UserNotification> notification = _database.Table<UserNotification>().ToList();
                if (notification == null)
                {
                    return null;
                }
                else
                {
                    return notification;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("UserNotification - GetNotification " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the first notification linked to the appointment, or null. When several rows
        /// share the AppointmentId, the one returned is whichever the database yields first, since
        /// no ordering is applied.
        /// </summary>
        public UserNotification GetNotificationByAppointmentID(int AppointmentID)
        {
            try
            {
                UserNotification notification = _database.Table<UserNotification>().Where(x => x.AppointmentId == AppointmentID).FirstOrDefault();
                if (notification == null)
                {
                    return null;
                }
                else
                {
                    return notification;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("UserNotification - GetNotification " + ex.Message);
                return null;
            }
        }

        public UserNotification GetNotificationByNotitfation(int AppointmentID)
        {
            try
            {
                // The appointment filter runs in SQL and the type filter runs in memory after
                // ToList. The result is the first CheckInGo notification of that appointment.
                var notification = _database.Table<UserNotification>().Where(x => x.AppointmentId == AppointmentID).ToList().Where(x => x.NotificationType == (int)Enums.NotificationType.CheckInGo).FirstOrDefault();
                if (notification == null)
                {
                    return null;
                }
                else
                {
                    return notification;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("UserNotification - GetNotification " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns every notification of the appointment with no date filtering or ordering; the
        /// list is empty if none match.
        /// </summary>
        public List<UserNotification> GetNotificationByDate(int AppointmentID)
        {
            try
            {
                var notification = _database.Table<UserNotification>().Where(x => x.AppointmentId == AppointmentID).ToList();
                if (notification == null)
                {
                    return null;
                }
                else
                {
                    return notification;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("UserNotification - GetNotification " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Insert fills NotificationID on the object passed in. Any failure is logged with its
        /// stack trace and reported as false.
        /// </summary>
        public bool SaveNotification(UserNotification userNotification)
        {
            try
            {
                _database.Insert(userNotification);
                return true;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error UserNotification - SaveNotification " + ex.Message.ToString() + ex.StackTrace);
                return false;
            }
        }

        public List<UserNotification> GetAllNotification(int _userId)
        {
            try
            {
                var all = _database.Table<UserNotification>().Where(x => x.UserId == _userId).ToList();
                // The read and unread sets are each sorted newest first by parsed DateTime. If
                // Convert.ToDateTime cannot parse a value it throws, and the whole call then
                // returns null.
                List<UserNotification> readMessage = all.ToList().Where(x => x.ReadUnreadStatus == "true").OrderByDescending(s => Convert.ToDateTime(s.DateTime)).ToList();
                List<UserNotification> unReadMessage = all.ToList().Where(x => x.ReadUnreadStatus == "false").OrderByDescending(s => Convert.ToDateTime(s.DateTime)).ToList();

                // Unread items are appended before read ones. For example, unread items at 10:00
                // and 12:00 and a read one at 11:00 come out as 12:00 unread, 10:00 unread, 11:00
                // read.
                List<UserNotification> list1s = new List<UserNotification>();
                foreach (UserNotification item in unReadMessage)
                {

                    list1s.Add(item);
                }
                foreach (UserNotification item in readMessage)
                {
                    list1s.Add(item);
                }


                if (list1s == null)
                {
                    return null;
                }
                else
                {
                    return list1s;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("UserNotification - GetAllNotification " + ex.Message.ToString() + ex.StackTrace);
                return null;
            }
        }

        public List<UserNotification> GetAllNotificationByDate()
        {
            try
            {

                var all = _database.Table<UserNotification>().ToList();
                // Keeps only the unread rows of all users and sorts them descending on the
                // DateTime text itself, so the order follows string comparison rather than
                // calendar order.
                List<UserNotification> list1s = all.ToList().Where(x => x.ReadUnreadStatus == "false").OrderByDescending(s => s.DateTime).ToList();

                if (list1s == null)
                {
                    return null;
                }
                else
                {
                    return list1s;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("UserNotification - GetAllNotification " + ex.Message.ToString() + ex.StackTrace);
                return null;
            }
        }

        public int GetUnreadCount()
        {
            try
            {
                int unreadCount = 0;
                // Reads through LocalDBManager instead of the SQLite connection, then keeps the
                // rows whose status is "false".
                var all = LocalDBManager<UserNotification>.Instance.ReadListOfData().ToList().Where(x => x.ReadUnreadStatus == "false").ToList();
                foreach (UserNotification item in all)
                {
                    // Only notifications whose fire time has already arrived are counted. For
                    // example, three unread items with one due tomorrow give 2. A single
                    // unparsable date throws, and the method then returns 0.
                    if (Convert.ToDateTime(item.DateTime) <= System.DateTime.Now)
                    {
                        unreadCount = unreadCount + 1;
                    }
                }
                return unreadCount;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("UserNotification - GetUnreadCount " + ex.Message.ToString() + ex.StackTrace);
                return 0;
            }
        }

        public int DeleteNotification(int NotificationID)
        {
            try
            {
                // Deletes by primary key and returns the number of rows removed. It returns 0 when
                // the id is absent or when an error occurs.
                return _database.Delete<UserNotification>(NotificationID);
            }
            catch (Exception ex)
            {
                Logger.TraceLog("UserNotification - DeleteNotification " + ex.Message.ToString() + ex.StackTrace);
                return 0;
            }

        }

        public int UpdateNotification(int NotificationID)
        {
            // Single throws when no row or more than one row matches; this method has no catch, so
            // the exception reaches the caller.
            var existing = _database.Table<UserNotification>().Where(values => (values.NotificationID == NotificationID)).Single();

            // Marks the row as read; Update returns the number of rows changed.
            existing.ReadUnreadStatus = "true";

            return _database.Update(existing);
        }

        public int UpdateSendStatusNotification(int NotificationID)
        {
            var existing = _database.Table<UserNotification>().Where(values => (values.NotificationID == NotificationID)).Single();

            // Resets the row to unread and marks it as sent.
            existing.ReadUnreadStatus = "false";
            existing.IsSend = "true";

            return _database.Update(existing);
        }

        public int UpdateCheckNotification(int NotificationID)
        {
            // Uses the same lookup rule as UpdateNotification. It sets IsCheck and IsSend and
            // leaves the read status unchanged.
            var existing = _database.Table<UserNotification>().Where(values => (values.NotificationID == NotificationID)).Single();

            existing.IsCheck = 1;
            existing.IsSend = "true";

            return _database.Update(existing);
        }

        public UserNotification GetAllTitleNotification(string fireTime)
        {
            try
            {
                // Compares the stored DateTime text exactly, so the caller must pass the same
                // format that was saved.
                var notification = _database.Table<UserNotification>().Where(x => x.DateTime == fireTime)
              .FirstOrDefault();

                if (notification == null)
                {
                    return null;
                }
                else
                {
                    return notification;
                }
            }
            catch (Exception ex)
            {
                // On failure an alert is shown on the current main page before the error is
                // logged; this needs Application.Current.MainPage to be set.
                Application.Current.MainPage.DisplayAlert("Alert In body", "", "ok");
                Logger.TraceLog("UserNotification - GetNotification " + ex.Message);
                return null;
            }
        }
    }
}
