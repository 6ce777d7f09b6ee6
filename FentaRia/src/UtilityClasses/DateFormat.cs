/*
 * Converts dates between the API's midnight timestamp text and Medicare-style month/year text.
 */
using System;

namespace FentaRia.UtilityClasses
{
    public static class DateFormat
    {
        /// <summary>
        /// Month and day are padded to two digits and the time is fixed at midnight, so month 3,
        /// day 7 gives yyyy-03-07T00:00:00. Null input gives null.
        /// </summary>
        public static string GetDateString(DateTime? datetime)
        {
            if (datetime != null)
                return string.Format("{0}-{1}-{2}T00:00:00", datetime.Value.Year, datetime.Value.Month.ToString("D2"), datetime.Value.Day.ToString("D2"));
            else
                return null;
        }

        /// <summary>
        /// DateTime.MinValue means no date and yields an empty string; otherwise the result is
        /// MM/yyyy with the month padded to two digits.
        /// </summary>
        public static string GetMedicareExpiryDateString(DateTime Date)
        {
            string ExpiryDate = "";
            if(!Date.Equals(DateTime.MinValue))
                 ExpiryDate = string.Format("{0}/{1}", Date.Month.ToString("D2"),Date.Year );

            return ExpiryDate;
        }
        /// <summary>
        /// Accepts month/year or day/month/year, and month/year input uses day 1. A part that fails
        /// TryParse becomes 0, which makes the DateTime constructor throw; the error is logged and
        /// the result stays empty. Any other number of parts also gives an empty result.
        /// </summary>
        public static string GetMedicareExpiryDateString(string strExpiryDate)
        {
            string ExpiryDate = "";
            try
            {
                if (!string.IsNullOrEmpty(strExpiryDate))
                {
                    DateTime dateTime = new DateTime();
                    string[] strExpDt = strExpiryDate.Split('/');
                    if (strExpDt.Length == 2)
                    {
                        int Month;
                        int.TryParse(strExpDt[0], out Month);
                        int Year;
                        int.TryParse(strExpDt[1], out Year);
                        dateTime = new DateTime(Year, Month, 1);
                    }
                    else if (strExpDt.Length == 3)
                    {
                        int Day;
                        int.TryParse(strExpDt[0], out Day);
                        int Month;
                        int.TryParse(strExpDt[1], out Month);
                        int Year;
                        int.TryParse(strExpDt[2], out Year);
                        dateTime = new DateTime(Year, Month, Day);
                    }
                    if (!dateTime.Equals(DateTime.MinValue))
                        ExpiryDate = GetDateString( dateTime);
                }
            }
            catch (Exception x)
            {
                Logger.TraceLog(x.Message + " " + x.StackTrace);
            }
            return ExpiryDate;
        }
        /// <summary>
        /// Reads month/year text as the first of that month. With no slash, indexing throws;
        /// non-numeric parts make Convert.ToInt32 throw FormatException.
        /// </summary>
        public static DateTime GetDate(string text)
        {
            string[] DateSplits = text.Split('/');
            return new DateTime(Convert.ToInt32(DateSplits[1]), Convert.ToInt32(DateSplits[0]), 1);
        }
    }
}
