/*
 * Handles the app's database files in the documents folder: DatabasePath makes sure
 * FentaRiaLite_v5.db exists and returns its path, while CheckOlderFileExists and DeleteOlderDBFile
 * find and remove FentaRia.db. Both FentaRia.db methods go through OlderFileExists, so they agree
 * on what counts as present.
 */
using System;
using System.IO;
using FentaRia.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(FentaRia.Droid.Persistence.DatabaseAccess))]
namespace FentaRia.Droid.Persistence
{
    public class DatabaseAccess : IDataBaseAccess
    {
        public string DatabasePath()
        {
           string dbpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "FentaRiaLite_v5.db");
           if (!File.Exists(dbpath))
           {
               // File.Create returns an open stream; disposing it at once leaves an empty file and
               // releases the handle, so later opens of the path are not blocked.
               File.Create(dbpath).Dispose();
           }
           return dbpath;
        }

        public bool DeleteOlderDBFile()
        {
            try
            {
                // Only FentaRia.db is removed; FentaRiaLite_v5.db is not touched.
                string dbPathOlder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "FentaRia.db");
                if (OlderFileExists(dbPathOlder))
                {
                    File.Delete(dbPathOlder);
                }
                // True also when there was nothing to delete; false only when an exception, such
                // as an I/O or permission error, is caught.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool CheckOlderFileExists()
        {
            string dbPathOlder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "FentaRia.db");
            if (OlderFileExists(dbPathOlder))
            {
                return true;
            }
            return false;
        }

        // The name must match exactly: where file names ignore case, File.Exists would also find
        // the app's current database, fentaria.db.
        static bool OlderFileExists(string path) =>
            File.Exists(path) && Array.Exists(Directory.GetFiles(Path.GetDirectoryName(path)), f => Path.GetFileName(f) == Path.GetFileName(path));
    }
}
