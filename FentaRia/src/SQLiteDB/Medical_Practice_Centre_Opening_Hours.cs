/*
 * Stores each practice centre's weekly opening hours as one row, with an open flag and start and
 * end time strings for each weekday, and turns those hours into display text and bookable times.
 * Queries use the connection fetched in the constructor and take the first row whose MPCID
 * matches. GetCurrentMedicalPracticeStatus works from a separate list of named day entries rather
 * than the table, and reports either today's opening or closing time, through
 * GetMedicalPracticeOpenCloseTime, or the short name of the next open day.
 * GetMedicalPracticeDaySpecificTimeSlots picks the row's hours for one date's weekday and hands
 * them to GetMedicalPracticeTimeSlots, which builds evenly spaced slots through GetDateTime.
 */
using FentaRia.Models;
using FentaRia.UtilityClasses;
using SQLite;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FentaRia.SQLiteDB
{
    [Table("Medical_Practice_Centre_Opening_Hours")]
    public class Medical_Practice_Centre_Opening_Hours
    {
        /// <summary>
        /// The constructor fills this connection, and as a field rather than a property it is not
        /// mapped to a column, so it also serves the rows that sqlite-net materializes through the
        /// parameterless constructor.
        /// </summary>
        readonly SQLiteConnection _database;
        [PrimaryKey, AutoIncrement]
        public int MPCCOHID { get; set; }
        /// <summary>
        /// Links the row to a practice centre, and lookups return only the first row that matches,
        /// so any further rows for the same centre are never read.
        /// </summary>
        public int MPCID { get; set; }
        public bool SunOpen { get; set; }
        /// <summary>
        /// Start and end times are plain text, and GetDateTime reads them with the pattern h:mmtt,
        /// such as 9:00AM. A value it cannot parse makes that day yield no slots.
        /// </summary>
        public string SunStartTime { get; set; }
        public string SunEndTime { get; set; }
        public bool MonOpen { get; set; }
        public string MonStartTime { get; set; }
        public string MonEndTime { get; set; }
        public bool TuesOpen { get; set; }
        public string TuesStartTime { get; set; }
        public string TuesEndTime { get; set; }
        public bool WedOpen { get; set; }
        public string WedStartTime { get; set; }
        public string WedEndTime { get; set; }
        public bool ThursOpen { get; set; }
        public string ThursStartTime { get; set; }
        public string ThursEndTime { get; set; }
        public bool FriOpen { get; set; }
        public string FriStartTime { get; set; }
        public string FriEndTime { get; set; }
        public bool SatOpen { get; set; }
        public string SatStartTime { get; set; }
        public string SatEndTime { get; set; }
        public string created_by { get; set; }
        public string created_date { get; set; }
        public string updated_at { get; set; }
        public string updated_by { get; set; }
        public Medical_Practice_Centre_Opening_Hours()
        {
            _database = Services.CommonServices.GetDBConnection();
        }

        

        //GetMedicalPracticeCentreOpeningHours
        public Medical_Practice_Centre_Opening_Hours GetMedicalPracticeCentreOpeningHours(int MPCID)
        {
            // Returns the first opening-hours row for the centre, or null when there is none or
            // when the query throws, in which case the error is only logged.
            try
            {
                var lstMedicalCentreOpeningHours= _database.Table<Medical_Practice_Centre_Opening_Hours>().Where(x => x.MPCID == MPCID).FirstOrDefault();
                if (lstMedicalCentreOpeningHours == null)
                {
                    return null;
                }
                else
                {
                    return lstMedicalCentreOpeningHours;
                }

            }
            catch (Exception ex)
            {
                Logger.TraceLog("MedicalCentreOpeningHours: GetMedicalPracticeCentreOpeningHours" + ex.Message);
                return null;
            } 
        }

        /// <summary>
        /// Entries are matched by name against the English weekday names that DayOfWeek gives, such
        /// as "Monday", and a detail of "Closed" marks a closed day. Any other detail has to look
        /// like "09:00AM - 05:00PM". The method returns today's opening or closing time with the
        /// status OpenToday or Open, or else the first three letters of the next open day with the
        /// status Closed. It returns null for a null or empty list or on any exception.
        /// </summary>
        public string GetCurrentMedicalPracticeStatus(List<OpeningHour> medicalCenterData, out CustomLabel.CurrentMedicalPracticeTimeStatus currentMedicalPracticeTimeStatus)
        {
            currentMedicalPracticeTimeStatus = CustomLabel.CurrentMedicalPracticeTimeStatus.Closed;
            try
            {
                if (medicalCenterData == null || medicalCenterData.Count() == 0)
                {
                    return null;
                }
                //Current Day of week.
                var currentDay = DateTime.Now.DayOfWeek.ToString();


                var openingStatus = medicalCenterData.Where(s => s.name == currentDay).FirstOrDefault();
                if (openingStatus != null && openingStatus.detail != "Closed")
                {
                    // Splitting on '-' and removing the spaces gives the two times, and a detail
                    // with no '-' fails on locationTiming[1], so the catch returns null.
                    var locationTiming = openingStatus.detail.Split('-');
                    var timeTillMedicalPracticeCentreOpenClose = GetMedicalPracticeOpenCloseTime(locationTiming[0].Replace(" ", ""), locationTiming[1].Replace(" ", ""), out currentMedicalPracticeTimeStatus);

                    // Null means the current time is not before opening and not inside today's
                    // hours, so the code goes on to look for the next open day.
                    if (timeTillMedicalPracticeCentreOpenClose != null)
                    {
                        // The helper returns two-digit hours, so a leading zero is dropped and
                        // "09:00am" becomes "9:00am".
                        return timeTillMedicalPracticeCentreOpenClose.StartsWith('0') ? timeTillMedicalPracticeCentreOpenClose.Substring(1, timeTillMedicalPracticeCentreOpenClose.Length - 1) : timeTillMedicalPracticeCentreOpenClose;
                    }
                }

                // Scenario if Medical Practice is closed today then take next open day.
                currentMedicalPracticeTimeStatus = CustomLabel.CurrentMedicalPracticeTimeStatus.Closed;
                // index runs from 1 to 7, so the seventh step checks today's weekday again a week
                // later. If only today is open and it has already closed, the result is today's
                // own short name, such as "Wed".
                var index = 1;
                string nextDay = string.Empty;
                do
                {
                   // A day ends the loop only if it has an entry whose detail is not "Closed". If
                   // no such day is found within a week, nextDay stays null and the catch returns null.
                   nextDay = medicalCenterData.Where(s => s.name == DateTime.Now.AddDays(index).DayOfWeek.ToString() && s.detail != "Closed").FirstOrDefault()?.name;
                    index++;
                }
                while (string.IsNullOrEmpty(nextDay) && index <= 7);

                // Takes the first three letters of the English day name, so "Thursday" gives
                // "Thu".
                return nextDay.Substring(0,3);
            }
            catch (Exception ex)
            {
                Logger.TraceLog("MedicalCentreOpeningHours - GetCurrentMedicalPracticeStatus" + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Compares the current time with today's start and close times. Before opening it sets
        /// OpenToday and returns the opening time, and between the two it sets Open and returns the
        /// closing time, both lower-cased like "05:00pm". Otherwise it leaves the status as Closed
        /// and returns null, which also happens when the current time equals the start time
        /// exactly.
        /// </summary>
        private string GetMedicalPracticeOpenCloseTime(string paramStartTime, string paramCloseTime, out CustomLabel.CurrentMedicalPracticeTimeStatus currentMedicalPracticeTimeStatus)
        {
            currentMedicalPracticeTimeStatus = CustomLabel.CurrentMedicalPracticeTimeStatus.Closed;
            string startTime = paramStartTime;
            string closeTime = paramCloseTime;
            // The pattern needs two-digit hours and no space, for example "09:00AM". The am/pm
            // designator is read with the invariant culture, which expects "AM"/"PM".
            DateTime iFrom = DateTime.ParseExact(startTime, "hh:mmtt", System.Globalization.CultureInfo.InvariantCulture);
            // Parsing a time with no date gives a DateTime on the current date, so both
            // comparisons run against today's clock. A string that does not fit the pattern throws
            // a FormatException, which reaches the catch in GetCurrentMedicalPracticeStatus.
            DateTime iTo = DateTime.ParseExact(closeTime, "hh:mmtt", System.Globalization.CultureInfo.InvariantCulture);
           
            if (DateTime.Now < iFrom)
            {
               

                currentMedicalPracticeTimeStatus = CustomLabel.CurrentMedicalPracticeTimeStatus.OpenToday;
                return iFrom.ToString("hh:mmtt").ToLower();
            }
            else if (DateTime.Now > iFrom && DateTime.Now < iTo)
            {
                currentMedicalPracticeTimeStatus = CustomLabel.CurrentMedicalPracticeTimeStatus.Open;
                return iTo.ToString("hh:mmtt").ToLower();
            }
            return null;
        }

        /// <summary>
        /// GetNextOpenDay
        /// </summary>
        private string GetNextOpenDay(OpeningHours medicalCenterData, string currentDay)
        {
            // Walks the days after currentDay in week order and returns the first one whose flag
            // is set, as a three-letter name. If none of the next five days is open, it returns
            // the sixth without checking its flag, so for "Monday" with Tuesday to Saturday closed
            // it returns "Sun". The flags come from the OpeningHours model, not from this table's
            // columns.
            if (currentDay.Equals("Monday"))
            {
                if (medicalCenterData.tuesOpen)
                {
                    return "Tue";
                }
                else if (medicalCenterData.wedOpen)
                {
                    return "Wed";
                }
                else if (medicalCenterData.thursOpen)
                {
                    return "Thu";
                }
                else if (medicalCenterData.friOpen)
                {
                    return "Fri";
                }
                else if (medicalCenterData.satOpen)
                {
                    return "Sat";
                }
                else
                {
                    return "Sun";
                }
            }
            else if (currentDay.Equals("Tuesday"))
            {
                if (medicalCenterData.wedOpen)
                {
                    return "Wed";
                }
                else if (medicalCenterData.thursOpen)
                {
                    return "Thu";
                }
                else if (medicalCenterData.friOpen)
                {
                    return "Fri";
                }
                else if (medicalCenterData.satOpen)
                {
                    return "Sat";
                }
                else if (medicalCenterData.sunOpen)
                {
                    return "Sun";
                }
                else
                {
                    return "Mon";
                }
            }
            else if (currentDay.Equals("Wednesday"))
            {
                if (medicalCenterData.thursOpen)
                {
                    return "Thu";
                }
                else if (medicalCenterData.friOpen)
                {
                    return "Fri";
                }
                else if (medicalCenterData.satOpen)
                {
                    return "Sat";
                }
                else if (medicalCenterData.sunOpen)
                {
                    return "Sun";
                }
                else if (medicalCenterData.monOpen)
                {
                    return "Mon";
                }
                else
                {
                    return "Tue";
                }
            }
            else if (currentDay.Equals("Thursday"))
            {
                if (medicalCenterData.friOpen)
                {
                    return "Fri";
                }
                else if (medicalCenterData.satOpen)
                {
                    return "Sat";
                }
                else if (medicalCenterData.sunOpen)
                {
                    return "Sun";
                }
                else if (medicalCenterData.monOpen)
                {
                    return "Mon";
                }
                else if (medicalCenterData.tuesOpen)
                {
                    return "Tue";
                }
                else
                {
                    return "Wed";
                }
            }
            else if (currentDay.Equals("Friday"))
            {
                if (medicalCenterData.satOpen)
                {
                    return "Sat";
                }
                else if (medicalCenterData.sunOpen)
                {
                    return "Sun";
                }
                else if (medicalCenterData.monOpen)
                {
                    return "Mon";
                }
                else if (medicalCenterData.tuesOpen)
                {
                    return "Tue";
                }
                else if (medicalCenterData.wedOpen)
                {
                    return "Wed";
                }
                else
                {
                    return "Thu";
                }
            }
            else if (currentDay.Equals("Saturday"))
            {
                if (medicalCenterData.sunOpen)
                {
                    return "Sun";
                }
                else if (medicalCenterData.monOpen)
                {
                    return "Mon";
                }
                else if (medicalCenterData.tuesOpen)
                {
                    return "Tue";
                }
                else if (medicalCenterData.wedOpen)
                {
                    return "Wed";
                }
                else if (medicalCenterData.thursOpen)
                {
                    return "Thu";
                }
                else
                {
                    return "Fri";
                }
            }
            else
            {
                // This branch handles "Sunday" and any other name not matched above: it checks
                // Monday to Friday and otherwise falls back to "Sat".
                if (medicalCenterData.monOpen)
                {
                    return "Mon";
                }
                else if (medicalCenterData.tuesOpen)
                {
                    return "Tue";
                }
                else if (medicalCenterData.wedOpen)
                {
                    return "Wed";
                }
                else if (medicalCenterData.thursOpen)
                {
                    return "Thu";
                }
                else if (medicalCenterData.friOpen)
                {
                    return "Fri";
                }
                else
                {
                    return "Sat";
                }
            }
        }


        /// <summary>
        /// Returns the upcoming slots, timeDuration minutes apart, for the weekday of
        /// timeSlotRequiredDate. It returns null when the centre has no row, is closed that day, or
        /// has times that cannot be parsed, and also on any exception, such as a timeDuration of
        /// zero causing a division by zero in GetMedicalPracticeTimeSlots.
        /// </summary>
        public List<DateTime> GetMedicalPracticeDaySpecificTimeSlots(int mPCID, DateTime timeSlotRequiredDate, int timeDuration)
        {
            try
            {
                List<DateTime> lstTimeSlots = new List<DateTime>();
                var medicalCentreOpeningHours = _database.Table<Medical_Practice_Centre_Opening_Hours>().Where(x => x.MPCID == mPCID).FirstOrDefault();

                if (medicalCentreOpeningHours == null)
                {
                    return null;
                }

                // DayOfWeek names are English whatever the culture, so the seven string cases
                // cover every value and the default is never reached.
                switch (timeSlotRequiredDate.DayOfWeek.ToString())
                {
                    case "Monday":
                        if (medicalCentreOpeningHours.MonOpen)
                        {
                            return GetMedicalPracticeTimeSlots(timeSlotRequiredDate, medicalCentreOpeningHours.MonStartTime, medicalCentreOpeningHours.MonEndTime, timeDuration);
                        }
                        else
                        {
                            return null;
                        }

                    case "Tuesday":
                        if (medicalCentreOpeningHours.TuesOpen)
                        {
                            return GetMedicalPracticeTimeSlots(timeSlotRequiredDate, medicalCentreOpeningHours.TuesStartTime, medicalCentreOpeningHours.TuesEndTime, timeDuration);
                        }
                        else
                        {
                            return null;
                        }

                    case "Wednesday":
                        if (medicalCentreOpeningHours.WedOpen)
                        {
                            return GetMedicalPracticeTimeSlots(timeSlotRequiredDate, medicalCentreOpeningHours.WedStartTime, medicalCentreOpeningHours.WedEndTime, timeDuration);
                        }
                        else
                        {
                            return null;
                        }

                    case "Thursday":
                        if (medicalCentreOpeningHours.ThursOpen)
                        {
                            return GetMedicalPracticeTimeSlots(timeSlotRequiredDate, medicalCentreOpeningHours.ThursStartTime, medicalCentreOpeningHours.ThursEndTime, timeDuration);
                        }
                        else
                        {
                            return null;
                        }

                    case "Friday":
                        if (medicalCentreOpeningHours.FriOpen)
                        {
                            return GetMedicalPracticeTimeSlots(timeSlotRequiredDate, medicalCentreOpeningHours.FriStartTime, medicalCentreOpeningHours.FriEndTime, timeDuration);
                        }
                        else
                        {
                            return null;
                        }
                    case "Saturday":
                        if (medicalCentreOpeningHours.SatOpen)
                        {
                            return GetMedicalPracticeTimeSlots(timeSlotRequiredDate, medicalCentreOpeningHours.SatStartTime, medicalCentreOpeningHours.SatEndTime, timeDuration);
                        }
                        else
                        {
                            return null;
                        }
                    case "Sunday":
                        if (medicalCentreOpeningHours.SunOpen)
                        {
                            return GetMedicalPracticeTimeSlots(timeSlotRequiredDate, medicalCentreOpeningHours.SunStartTime, medicalCentreOpeningHours.SunEndTime, timeDuration);
                        }
                        else
                        {
                            return null;
                        }

                    default:
                        break;
                }

                return null;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("MedicalCentreOpeningHours - GetMedicalPracticeDaySpecificTimeSlots" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Joins the date's year, month and day with the time text and parses the result with
        /// yyyy-M-d h:mmtt, so a time of "9:30AM" or "09:30AM" lands at that hour on the given
        /// date. DateTime.MinValue is returned when parsing fails, and GetMedicalPracticeTimeSlots
        /// treats it as the failure signal.
        /// </summary>
        private DateTime GetDateTime(DateTime date, string time)
        {
            DateTime dateTime = DateTime.MinValue;
            try
            {
                string dateString = string.Format("{0}-{1}-{2} {3}", date.Year, date.Month, date.Day, time);
                dateTime = DateTime.ParseExact(dateString, "yyyy-M-d h:mmtt", System.Globalization.CultureInfo.InvariantCulture);
                return dateTime;
            }
            catch (Exception)
            {
                return dateTime;
            }
        }

        /// <summary>
        /// Produces the start time and then each later step of timeDuration minutes, up to
        /// stepCount steps, keeping only times after the current moment. For example, 9:00AM to
        /// 5:00PM with 30 minutes gives 480 minutes and 16 steps, so the slots run from 9:00AM
        /// through 5:00PM inclusive, 17 in all, minus any that have already passed.
        /// </summary>
        private List<DateTime> GetMedicalPracticeTimeSlots(DateTime timeSlotRequiredDate, string paramStartTime, string paramCloseTime, int timeDuration)
        {
            DateTime dateTimeMinime = GetDateTime(timeSlotRequiredDate, paramStartTime);
            DateTime dateTimeMaximum = GetDateTime(timeSlotRequiredDate, paramCloseTime);
            if (dateTimeMinime == DateTime.MinValue || dateTimeMaximum == DateTime.MinValue)
            {
                return null;
            }

            List<DateTime> lstTimes = new List<DateTime>();
            int timeDif = (int)(dateTimeMaximum - dateTimeMinime).TotalMinutes;
            // Integer division drops any remainder, so 9:00AM to 5:10PM with 30 minutes gives 490
            // / 30 = 16 steps and still ends at 5:00PM. If the end is before the start, the count
            // is zero or negative and only the start slot can be added.
            int stepCount = timeDif / timeDuration;

            DateTime slotTime = dateTimeMinime;
            // Slots at or before the current moment are skipped, so for today only the rest of the
            // day remains and a past date gives an empty list.
            if (slotTime > DateTime.Now) //FIND OUT DATE TIME TIMESLOT FOR TODAY/TOMORROW WHEN APPLICABLE
            {
                lstTimes.Add(slotTime);
            }

            for (int i = 0; i < stepCount; i++)  //Populate Appointment Time Slot .
            {
                slotTime = slotTime.AddMinutes(timeDuration);
                if (slotTime > DateTime.Now) //FIND OUT DATE TIME TIMESLOT FOR TODAY/TOMORROW WHEN APPLICABLE
                {
                    lstTimes.Add(slotTime);
                }
            }
            return lstTimes;
        }
    }
}
