/*
 * Maps practice locations to a SQLite table through SQLite-net and adds query helpers that use a
 * connection taken from CommonServices when each instance is built. Name and ID lookups return the
 * first matching row or null, and the name search turns matching rows into strings. Every helper
 * catches any exception, logs the method name and message through Logger.TraceLog and returns
 * null, so callers test for null instead of catching.
 */
using FentaRia.UtilityClasses;
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace FentaRia.SQLiteDB
{
    /// <summary>
    /// Saved practice locations. LocationID is the key used where other code passes an MPCID.
    /// </summary>
    [Table("TblLocation")]
    public class TblLocation
    {
        /// <summary>
        /// A field rather than a property, so SQLite-net does not map it as a column; it is the
        /// only state the query methods share.
        /// </summary>
        readonly SQLiteConnection _database;
        /// <summary>
        /// SQLite assigns this on insert, so it is left at its default when a row is being added.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int LocationID { get; set; }
        public int ClinicID { get; set; }
        public bool ClinicOnline { get; set; }
        public string Department { get; set; }
        public int PMSLocationID { get; set; }
        public string LocationName { get; set; }
        public string Address { get; set; }
        public string Suburb { get; set; }
        public string State { get; set; }
        public string Postcode { get; set; }
        public bool Active { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string AboutUs { get; set; }
        public string WebURL { get; set; }
        public string PhoneNumber { get; set; }
        public int BillingFlags { get; set; }
        public DateTime CreatedAt { get; set; }
        public string CreatedBy { get; set; }
        public DateTime UpdatedAt { get; set; }
        public string UpdatedBy { get; set; }
        public double Distance { get; set; }             
        public TblLocation()
        {
            // Runs for every instance made with new, including the temporary ones the lookup
            // methods create, so each of those also asks CommonServices for a connection.
            _database = Services.CommonServices.GetDBConnection();
        }

        //Get all medical practice  centre
        public List<TblLocation> GetAllMedicalCentreDetails()
        {
            try
            {
                
                // An empty table gives an empty list; null comes back only when the query throws.
                return _database.Table<TblLocation>().ToList();
               
            }
            catch (Exception ex)
            {
                Logger.TraceLog("TblLocation: GetAllMedicalCentreDetails" + ex.Message);
                return null;
            }
        }

        //Get medical practice  centre
        public TblLocation GetClinicData(string name)
        {
            try
            {
                TblLocation tblLocation = new TblLocation();

                // Exact name match. If several rows share a name, the first one is returned.
                tblLocation = _database.Table<TblLocation>().Where(x => x.LocationName == name).FirstOrDefault();
                
                if (tblLocation == null)
                {
                    return null;
                }
                else
                {
                    return tblLocation;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("TblLocation: GetClinicData" + ex.Message);
                return null;
            }
        }
        //GetMedicalPracticeCentreData
        public TblLocation GetMedicalPracticeCenterData(int MPCID)
        {
            try
            {
                TblLocation tblLocation = new TblLocation();

                // LocationID is the primary key, so at most one row can match. A missing ID and a
                // failed query both give null, so callers cannot tell them apart.
                tblLocation = _database.Table<TblLocation>().Where(x => x.LocationID == MPCID).FirstOrDefault();

                if (tblLocation == null)
                {
                    return null;
                }
                else
                {
                    return tblLocation;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("TblLocation: GetMedicalPracticeCentreData" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs the same query as GetClinicData. The overloads differ in spelling: the int version
        /// is GetMedicalPracticeCenterData and this string version is GetMedicalPracticeCentreData.
        /// </summary>
        public TblLocation GetMedicalPracticeCentreData(string medicalCentreName)
        {
            try
            {
                TblLocation tblLocation = new TblLocation();

                tblLocation = _database.Table<TblLocation>().Where(x => x.LocationName == medicalCentreName).FirstOrDefault();

                if (tblLocation == null)
                {
                    return null;
                }
                else
                {
                    return tblLocation;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("TblLocation: GetMedicalPracticeCentreData" + ex.Message);
                return null;
            }
        }

        public List<string> GetMedicalPracticeCentreDataForSearchByMedicalName(string medicalCentreName)
        {
            try
            {
                List<TblLocation> tblLocation = new List<TblLocation>();

                // Substring match on LocationName, translated to SQL by SQLite-net. Each result
                // has ",Australia" appended to form a search string.
                tblLocation = _database.Table<TblLocation>().Where(x => x.LocationName.Contains(medicalCentreName)).ToList();

                if (tblLocation == null)
                {
                    return null;
                }
                else
                {
                    var lstMedicalCentreName = new List<string>();
                    // Keeps the order the query returned. For example, a search for "North" that
                    // matches "North Clinic" and "Northside" yields "North Clinic,Australia" and
                    // "Northside,Australia", with no space after the comma.
                    for (int i=0; i < tblLocation.Count; i++)
                    {
                        lstMedicalCentreName.Add($"{tblLocation[i].LocationName},Australia");
                    }
                    return lstMedicalCentreName;
                }
            }
            catch (Exception ex)
            {
                // The message is appended straight after the method name with no separator, so log
                // lines read as one run of text.
                Logger.TraceLog("TblLocation: GetMedicalPracticeCentreDataForSearchByMedicalName" + ex.Message);
                return null;
            }
        }
    }
}
