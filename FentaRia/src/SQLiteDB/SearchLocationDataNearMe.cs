/*
 * Caches nearby-location search results in the SearchLocationDataNearMe table, where the row class
 * is also the model that callers read and save. Every public data method checks for the table with
 * GetTableInfo and creates it if needed before doing its work. GetAllLocations returns the stored
 * rows themselves, dropping negative ids, SaveAllLocations inserts the given objects one at a
 * time, and DeleteAllLocations empties the table. Failures are logged and swallowed, so a read
 * returns null and a write stops partway through.
 */
using FentaRia.Models;
using FentaRia.UtilityClasses;
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FentaRia.SQLiteDB
{
    [Table("SearchLocationDataNearMe")]
    public class SearchLocationDataNearMe
    {
        readonly SQLiteConnection _database;
        /// <summary>
        /// The key is taken from the source data rather than generated, so saving a list that
        /// repeats an id, or saving over rows already stored, fails on the duplicate.
        /// </summary>
        [PrimaryKey]
        public int locationID { get; set; }
        public string code { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string address { get; set; }
        public string suburb { get; set; }
        public string state { get; set; }
        public string postcode { get; set; }
        public string country { get; set; }
        public double latitude { get; set; }
        public double longitude { get; set; }
        public string phone { get; set; }
        public string fax { get; set; }
        public string disabledAccess { get; set; }
        public string parkingAccess { get; set; }
        public bool tempClosed { get; set; }
        public string tempClosedNote { get; set; }
        public string website { get; set; }
        public string billingInfo { get; set; }
        public int billingFlags { get; set; }
        public bool active { get; set; }
        public bool hasPhoto { get; set; }
        /// <summary>
        /// The fee is nullable, so a missing fee is stored as NULL rather than 0.
        /// </summary>
        public double? repeatPrescriptionFee { get; set; }
        public double? repeatReferralFee { get; set; }
        public string timeZoneId { get; set; }
        public double distance { get; set; }
        public string photoData { get; set; }

        public SearchLocationDataNearMe()
        {
            _database = Services.CommonServices.GetDBConnection();
        }

        /// <summary>
        /// Copies only locationID, name, distance and photoData from the LocationData model, and
        /// every other column keeps its default: null text, 0 coordinates and false flags.
        /// </summary>
        public SearchLocationDataNearMe(LocationData model)
        {
            _database = Services.CommonServices.GetDBConnection();
            locationID = model.locationID;
            name = model.name;
            distance = model.distance;
            photoData = model.photoData;

        }
        /// <summary>
        /// Returns true when GetTableInfo reports at least one column, and false when the table is
        /// absent.
        /// </summary>
        public bool CheckifTableExists()
        {
            // Checking If This Table Is Already Exist Or Not OR Might Be Deleted . If Its Not Exist Than We Will Create The 
            // Table For You.
            var checkTblExist = _database.GetTableInfo("SearchLocationDataNearMe");
            if (checkTblExist == null || checkTblExist.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public void CreateTable()
        {
            // Creating The Table For You
            _database.CreateTable<SearchLocationDataNearMe>();
        }

        public List<SearchLocationDataNearMe> GetAllLocations()
        {
            try
            {
                if (!CheckifTableExists())
                {
                    CreateTable();
                }

                // A freshly created table yields an empty list, so the null branch only guards the
                // query result.
                var lstAllLocationsDetails = _database.Table<SearchLocationDataNearMe>().ToList();

                if (lstAllLocationsDetails == null)
                {
                    return null;
                }
                else
                {
                    List<SearchLocationDataNearMe> lstLocationsDetails = new List<SearchLocationDataNearMe>();

                    for (int i = 0; i < lstAllLocationsDetails.Count; i++)
                    {
                        var locationSummaryDetails = lstAllLocationsDetails[i];

                        // Stored rows with a negative locationID are left out of the returned
                        // list.
                        if (locationSummaryDetails != null && locationSummaryDetails.locationID >= 0)
                        {
                            lstLocationsDetails.Add(locationSummaryDetails);
                        }
                    }
                    return lstLocationsDetails;

                }

            }
            catch (Exception ex)
            {
                Logger.TraceLog("SearchLocationDataNearMe: GetAllLocations" + ex.Message);
                return null;
            }
        }

        public void SaveAllLocations(List<SearchLocationDataNearMe> listLocations)
        {
            try
            {
                int result = 0;
                if (!CheckifTableExists())
                {
                    CreateTable();
                }

                if (listLocations == null || listLocations.Count == 0)
                {
                    return;
                }

                List<SearchLocationDataNearMe> lstSearchLocationLocations = new List<SearchLocationDataNearMe>();

                for (int i = 0; i < listLocations.Count; i++)
                {
                    var location = listLocations[i];
                    if (location != null && location.locationID >= 0)
                    {
                        // The caller's objects are inserted as they are. The first one that
                        // throws, for example on a duplicate locationID, ends the loop and leaves
                        // the earlier inserts in place.
                        result = result + this._database.Insert(location);
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("SearchLocationDataNearMe: SaveAllLocations" + ex.Message);
            }
        }

        public void DeleteAllLocations()
        {
            try
            {
                if (!CheckifTableExists())
                {
                    CreateTable();
                }

                // Removes every row and leaves the empty table in place.
                _ = _database.DeleteAll<SearchLocationDataNearMe>();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("SearchLocationDataNearMe: DeleteAllLocations" + ex.Message);
            }
        }

    }

}
