/*
 * Holds per-practice alert preferences (appointments, clinical reminders, clinical communication,
 * health awareness) in the SQLite table User_SettingsAlertsAndMessages. It also serves as a
 * bindable view model for a settings list. IsExpand and ExpandArrowRotaion are UI state only and
 * are kept out of the table by [Ignore]; changing IsExpand also turns the arrow. Reads return all
 * rows as an ObservableCollection, and write methods swallow errors, some after logging them.
 */
using FentaRia.ViewModels;
using FentaRia.UtilityClasses;
using SQLite;
using System;
using System.Collections.ObjectModel;

namespace FentaRia.SQLiteDB
{
    [Table("User_SettingsAlertsAndMessages")]
    public class User_SettingsAlertsAndMessages : BaseViewModel
    {
        private readonly SQLiteConnection _database;
        public User_SettingsAlertsAndMessages()
        {
            _database = FentaRia.Services.CommonServices.GetDBConnection();

        }

        [PrimaryKey, AutoIncrement]
        public int SettingsId { get; set; }
        /// <summary>
        /// The practice this row belongs to; InsertUser_MedicalPractice creates one such row when a
        /// default practice is added.
        /// </summary>
        public int MedicalCenterId { get; set; }
        public string MedicalCenterName { get; set; }
        public bool Appoinments { get; set; }
        public bool ClinicalReminders { get; set; }
        public bool ClinicalCommunication { get; set; }
        public bool HealthAwareness { get; set; }
        bool _isExpand;
        [Ignore]
        public bool IsExpand
        {
            get
            {

                return _isExpand;
            }
            set
            {
                // Setting IsExpand also sets the arrow to 180 when expanded and 0 when collapsed.
                // The arrow's change notification is raised before IsExpand's own.
                if (value)
                {
                    ExpandArrowRotaion = 180;
                }
                else
                {
                    ExpandArrowRotaion = 0;
                }
                _isExpand = value;
                OnPropertyChanged(nameof(IsExpand));

            }
        }
        int _expandArrowRotaion;
        [Ignore]
        public int ExpandArrowRotaion
        {
            get
            {
                return _expandArrowRotaion;

            }
            set
            {
                _expandArrowRotaion = value;
                OnPropertyChanged(nameof(ExpandArrowRotaion));
            }
        }



        public ObservableCollection<User_SettingsAlertsAndMessages> GetRegularPractices()
        {
            try
            {
                // Reads every settings row, with no filter by user or practice.
                var prescriptions = _database.Table<User_SettingsAlertsAndMessages>().ToList();
                if (prescriptions == null)
                {
                    return null;
                }
                else
                {
                    return new ObservableCollection<User_SettingsAlertsAndMessages>(prescriptions);
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("UserPrescription - GetPrescriptions " + ex.Message);
                return null;
            }
        }

        public bool InsertUser_RegularPractice(User_SettingsAlertsAndMessages user_SettingsAlertsAndMessages)
        {
            try
            {
                // Returns true when a row is written, and SettingsId is filled on the object
                // passed in. Errors return false without logging.
                if (_database.Insert(user_SettingsAlertsAndMessages) > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void DeleteUserRegularPractice(User_SettingsAlertsAndMessages user_SettingsAlertsAndMessages)
        {
            try
            {
                _database.Delete(user_SettingsAlertsAndMessages);
            }
            catch (Exception ex)
            {
                Logger.TraceLog("User_SettingsAlertsAndMessages - DeleteUserRegularPractice " + ex.Message);
            }
        }

        public void DeleteAllUserRegularPractices()
        {
            try
            {
                // Removes every row of the table, across all practices.
                _database.DeleteAll<User_SettingsAlertsAndMessages>();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("User_SettingsAlertsAndMessages - DeleteAllUserRegularPractices " + ex.Message);
            }
        }

        public void UpdateUser_RegularPractice(User_SettingsAlertsAndMessages user_SettingsAlertsAndMessages)
        {
            try
            {
                // Writes all columns of the row found by SettingsId; failures are ignored without
                // logging.
                _database.Update(user_SettingsAlertsAndMessages);
            }
            catch (Exception)
            {

            }
        }

    }
}
