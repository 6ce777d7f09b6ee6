/*
 * Contract whose CreateConnection returns a synchronous sqlite-net SQLiteConnection.
 */
using SQLite;

namespace FentaRia.Persistence
{
   public interface ISQLiteDb
    {
        SQLiteConnection CreateConnection();
    }
}
