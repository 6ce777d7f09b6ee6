/*
 * Keeps per-user, per-location records in the SQLite table User_Port. Each instance holds a
 * connection and offers insert, filtered and full reads, and delete. Errors are swallowed, with
 * writes reporting 0 and reads returning an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FentaRia.Services;
using SQLite;

namespace FentaRia.SQLiteDB
{
    [Table("User_Port")]
    public class UserPortRequest
    {
        private readonly SQLiteConnection _database;

        [PrimaryKey, AutoIncrement]

        public int PortId { get; set; }
        public int LocationId { get; set; }
        public int UserId { get; set; }

        public UserPortRequest()
        {
            _database = CommonServices.GetDBConnection();
        }

        public int SavePortRequest(UserPortRequest userPortRequest)
        {
            try
            {
                // Returns the number of rows inserted (1 on success) and sets PortId on the object
                // passed in; an error gives 0.
                return _database.Insert(userPortRequest);
            }
            catch (Exception)
            {
                return 0;
            }
        }
        public List<UserPortRequest> GetPortRequest(int locationId,int userid)
        {
            try
            {
                // Returns all requests matching both the location and the user, or an empty list
                // when none match.
                return _database.Table<UserPortRequest>().Where(x => x.LocationId == locationId && x.UserId == userid).ToList();
            }
            catch (Exception)
            {
                return new List<UserPortRequest>();
            }
        }
        public List<UserPortRequest> GetAllPortRequest()
        {
            try
            {
                return _database.Table<UserPortRequest>().ToList();
            }
            catch (Exception)
            {
                return new List<UserPortRequest>();
            }
        }

        public int DeletPortRequest(UserPortRequest userPortRequest)
        {
            try
            {
                // Deletes by the object's PortId and returns the number of rows removed.
                return _database.Delete(userPortRequest);
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
