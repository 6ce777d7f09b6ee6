/*
 * Maps the User_FamilyMembers table, the relatives a user adds, and provides listing, lookup,
 * insert, update and delete on it. Insert and update save the affected member's id into
 * UtilityClasses.SettingsImplementation.UserFamilyMemberID. Errors are logged and surface as null
 * or false.
 */
using FentaRia.Services;
using System;
using System.Collections.Generic;
using SQLite;
using System.Linq;

namespace FentaRia.SQLiteDB
{
    [Table("User_FamilyMembers")]
    public class UserFamilyMember
    {
        private readonly SQLiteConnection _database;
        [PrimaryKey, AutoIncrement]
        public int UserFamilyMemberID { get; set; }
        public int UserID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        [Ignore]
        public string FullName { get { return FirstName + " " + LastName; } }
        public string Gender { get; set; }
        public string Relation { get; set; }
        public string DOB { get; set; }
        public string IdentifyAs { get; set; }

        
        [Ignore]
        public bool IsArrow { get; set; }

        public UserFamilyMember()
        {
            _database = CommonServices.GetDBConnection();

        }


        /// <summary>
        /// Reads one user's members and returns them by descending UserFamilyMemberID, so with
        /// auto-increment ids the most recently added come first. For example, ids 3, 7, 5 come
        /// back as 7, 5, 3.
        /// </summary>
        public List<UserFamilyMember> GetUserSpecificFamilyMembers(int userID)
        {

            try
            {
                List<UserFamilyMember> pa = new List<UserFamilyMember>();
                pa = _database.Table<UserFamilyMember>().Where(x => x.UserID == userID).ToList();

                if (pa == null)
                {
                    return null;
                }
                else
                {
                     return pa.OrderByDescending(x => x.UserFamilyMemberID).ToList();
                }

            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("UserFamilyMember - GetUserSpecificFamilyMembers " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Matches the argument against UserFamilyMemberID, so it takes a member's own id rather
        /// than a UserID value. Returns null when nothing matches or on error.
        /// </summary>
        public UserFamilyMember GetSpecificFamilyMembers(int userID)
        {

            try
            {
                UserFamilyMember pa = _database.Table<UserFamilyMember>().Where(x => x.UserFamilyMemberID == userID).ToList().FirstOrDefault();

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
                UtilityClasses.Logger.TraceLog("UserFamilyMember - GetUserSpecificFamilyMembers " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Checks by UserFamilyMemberID only. A query error also gives false.
        /// </summary>
        public bool CheckIfUserExists(UserFamilyMember userFamily)
        {

            try
            {
                var item = _database.Table<UserFamilyMember>().Where(x => x.UserFamilyMemberID == userFamily.UserFamilyMemberID).FirstOrDefault();
                if (item == null)
                {

                    return false;
                }
                else
                {

                    return true;
                }
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("TblUser - CheckIfUserExists " + ex.Message.ToString() + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Insert sets the auto-increment UserFamilyMemberID on the passed object, so the id saved
        /// to settings is the new row's. Returns true when a row was inserted.
        /// </summary>
        public  bool AddFamilyMember(UserFamilyMember userFamilyMember)
        {
            try
            {
                
                var res = _database.Insert(userFamilyMember);
                UtilityClasses.SettingsImplementation.UserFamilyMemberID = userFamilyMember.UserFamilyMemberID;
                return res > 0;
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("Error TblUser - AddUser " + ex.Message.ToString() + ex.StackTrace);
                return false;
            }
        }


        /// <summary>
        /// Copies relation, names, DOB and gender onto the stored row, while UserID and IdentifyAs
        /// keep their stored values. If the id matches no row, Single throws before the setting is
        /// written, so the result is false and the setting is unchanged.
        /// </summary>
        public bool UpdateUser(UserFamilyMember userFamilyMember)
        {

            try
            {
                var s = _database.Table<UserFamilyMember>().Where(values => values.UserFamilyMemberID == userFamilyMember.UserFamilyMemberID).Single();
                s.Relation = userFamilyMember?.Relation;
                s.LastName = userFamilyMember?.LastName;
                s.FirstName = userFamilyMember?.FirstName;
                s.DOB = userFamilyMember?.DOB;
                s.Gender = userFamilyMember?.Gender;


                int res = _database.Update(s);
                UtilityClasses.SettingsImplementation.UserFamilyMemberID = userFamilyMember.UserFamilyMemberID;
                return res > 0;
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("Error TblUser - AddUser " + ex.Message.ToString() + ex.StackTrace);
                return false;
            }


        }


        /// <summary>
        /// Deletes by the primary key UserFamilyMemberID. Returns false when no row matched or on
        /// error.
        /// </summary>
        public bool DeleteMember(UserFamilyMember userFamilyMember)
        {
            try
            {

                var res = _database.Delete(userFamilyMember);
                return res > 0;
            }
            catch (Exception ex)
            {
                UtilityClasses.Logger.TraceLog("Error TblUser - AddUser " + ex.Message.ToString() + ex.StackTrace);
                return false;
            }
        }



    }
}
