using System;
using System.IO;
using FentaRia.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(FentaRia.Droid.Persistence.DatabaseAccess))]
namespace FentaRia.Droid.Persistence
{
    public class DatabaseAccess : IDataBaseAccess
    {
        /// <summary>
        /// Creates an empty file if none exists, so callers always get a path to an existing file.
        /// </summary>
        public string DatabasePath()
        {
           string dbpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "FentaRiaLite_v5.db");
           if (!File.Exists(dbpath))
           {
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
                if (File.Exists(dbPathOlder))
                {
                    File.Delete(dbPathOlder);
                }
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
            if (File.Exists(dbPathOlder))
            {
                return true;
            }
            return false;
        }
    }
}
