namespace FentaRia.Models
{
    /// <summary>
    /// One entry of the full practice list that search offers (GET /location/searchlist);
    /// SQLiteDB.SearchAllLocations caches these rows.
    /// </summary>
    public class SearchAllLocation
    {
        public int locationID { get; set; }
        public string name { get; set; }
    }
}
