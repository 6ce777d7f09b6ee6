/*
 * Caches location ids and names in the SearchLocations table and converts between those rows and
 * SearchAllLocation models. Each public data method first checks for the table through
 * GetTableInfo and creates it if it is missing, so callers need no setup step. Reads and writes
 * skip null entries and negative ids. Errors are logged and swallowed, so a read returns null and
 * a write stops where it failed.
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
    [Table("SearchLocations")]
    public class SearchAllLocations
    {
        readonly SQLiteConnection _database;
        /// <summary>
        /// The key is not auto-incremented: it is copied from the model, so it has to be unique
        /// among the saved rows.
        /// </summary>
        [PrimaryKey]
        public int locationID { get; set; }
        public string name { get; set; }

        public SearchAllLocations()
        {           
            _database = Services.CommonServices.GetDBConnection();
        }

        public SearchAllLocations(SearchAllLocation model)
        {
            _database = Services.CommonServices.GetDBConnection();
            locationID = model.locationID;
            name = model.name;
        }

        /// <summary>
        /// GetTableInfo lists the table's columns, and an empty list means the table does not
        /// exist.
        /// </summary>
        public bool CheckifTableExists()
        {
            // Checking If This Table Is Already Exist Or Not OR Might Be Deleted . If Its Not Exist Than We Will Create The 
            // Table For You.
            var checkTblExist = _database.GetTableInfo("SearchLocations");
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
            _database.CreateTable<SearchAllLocations>();
        }

        public List<SearchAllLocation> GetAllLocations()
        {
            try
            {
                if (!CheckifTableExists())
                {
                    CreateTable();
                }

                // A table that was just created is empty, so the result is an empty list rather
                // than null.
                var lstAllLocationsDetails = _database.Table<SearchAllLocations>().ToList();

                if (lstAllLocationsDetails == null)
                {

                    return null;
                }
                else
                {
                    List<SearchAllLocation> lstLocationsDetails = new List<SearchAllLocation>();

                    for (int i = 0; i < lstAllLocationsDetails.Count; i++)
                    {
                        var locationSummaryDetails = lstAllLocationsDetails[i];

                        // Rows with a negative locationID are left out of the returned models.
                        if (locationSummaryDetails != null && locationSummaryDetails.locationID >= 0)
                        {
                            lstLocationsDetails.Add(new SearchAllLocation()
                            {
                                locationID = locationSummaryDetails.locationID,
                                name = locationSummaryDetails.name,                                      
                            });
                        }
                    }
                    return lstLocationsDetails;

                }

            }
            catch (Exception ex)
            {
                Logger.TraceLog("SearchAllLocations: GetAllLocations" + ex.Message);
                return null;
            }
        }

        public void SaveAllLocations(List<SearchAllLocation> listLocations)
        {
            try
            {
                
                if (!CheckifTableExists())
                {
                    CreateTable();
                }

                if (listLocations == null || listLocations.Count == 0)
                {
                    return;
                }

                List<SearchAllLocations> lstSearchAllLocations = new List<SearchAllLocations>();

                for (int i = 0; i < listLocations.Count; i++)
                {
                    var location = listLocations[i];
                    if (location != null && location.locationID >= 0)
                    {
                        // Each row is inserted on its own. A locationID already in the table
                        // breaks the primary key, the exception ends the loop, and the rows
                        // inserted before it stay.
                        _ = _database.Insert(new SearchAllLocations(location));
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("SearchAllLocations: SaveAllLocations" + ex.Message);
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

                // Removes every row, and the table itself remains in place, empty.
                _ = _database.DeleteAll<SearchAllLocations>();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("SearchAllLocations: DeleteAllLocations" + ex.Message);
            }
        }

    }

}
