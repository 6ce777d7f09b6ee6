/*
 * Maps prescription rows of the SQLite table User_Prescription and also serves as a bindable view
 * model. Setting Date parses the text and fills display parts that are not stored (weekday, day,
 * month, two-digit year), plus a DateTime used for sorting. GetPrescriptions loads the table and
 * orders it by that DateTime.
 */
using SQLite;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using FentaRia.UtilityClasses;

namespace FentaRia.SQLiteDB
{
    [Table("User_Prescription")]
    public class User_Prescriptions : ViewModels.BaseViewModel
    {
        private readonly SQLiteConnection _database;
        public User_Prescriptions()
        {
            _database = Services.CommonServices.GetDBConnection();

        }

        [PrimaryKey, AutoIncrement]
        public int PrescriptionId { get; set; }
        public int DoctorID { get; set; }
        public int MPCID { get; set; }
        public int UserId { get; set; }
        public string MedicationName { get; set; }
        public string MedicationType { get; set; }
        public string Dosage { get; set; }
        public string DoctorName { get; set; }
        public int Quantity { get; set; }
        public string Description { get; set; }

        string _date;
        /// <summary>
        /// sqlite-net assigns the Date column of each loaded row through this setter, so the
        /// derived display fields are rebuilt on every read.
        /// </summary>
        public string Date
        {
            get
            {
                return _date;
            }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // If parsing fails, the exception is swallowed and the derived fields keep
                    // their earlier values (defaults on a new object), while the raw text is still
                    // stored. Day holds the day of the month without padding, and Year keeps only
                    // the last two digits.
                    try
                    {
                        DateTime = Convert.ToDateTime(value);
                        WeekDay = Services.CommonServices.GetDayShortName(DateTime.ToString("dddd"));
                        Day = DateTime.Day.ToString();
                        Month = Services.CommonServices.GetMonthShortName(DateTime.ToString("MMMM"));
                        Year = DateTime.ToString("yy");
                    }
                    catch (Exception)
                    {

                    }

                }

                _date = value;
                OnPropertyChanged(nameof(Date));
            }
        }
        /// <summary>
        /// Not a column; derived from Date by its setter.
        /// </summary>
        [Ignore]
        public DateTime DateTime { get; set; }
        [Ignore]
        public string WeekDay { get; set; }
        [Ignore]
        public string Day { get; set; }
        [Ignore]
        public string Month { get; set; }
        [Ignore]
        public string Year { get; set; }



        public ObservableCollection<User_Prescriptions> GetPrescriptions(int MPCID)
        {
            try
            {
                // Reads every row of the table. Rows whose Date did not parse keep the default
                // DateTime, so they sort first in the ascending order below.
                var prescriptions = _database.Table<User_Prescriptions>().ToList();
                if (prescriptions == null)
                {
                    return null;
                }
                else
                {
                    return new ObservableCollection<User_Prescriptions>(prescriptions.OrderBy(x => x.DateTime));
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("UserPrescription - GetPrescriptions " + ex.Message);
                return null;
            }
        }





    }
}
