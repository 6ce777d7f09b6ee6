/*
 * Gives one shared accessor per entity type T over LiteDBHelper<T>, where each call opens a fresh
 * helper, does one operation and disposes it before returning. No database handle is kept between
 * calls.
 */
using FentaRia.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace FentaRia.Persistence
{
    public class LocalDBManager<T>
    {
        /// <summary>
        /// Static fields of a generic class are separate for each closed type, so
        /// LocalDBManager&lt;A&gt; and LocalDBManager&lt;B&gt; each get their own instance.
        /// </summary>
        private static LocalDBManager<T> _instance;
        public static LocalDBManager<T> Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LocalDBManager<T>();
                }
                return _instance;
            }
        }


        public void UpdateData(T data)
        {
            using (var updateHelper = new LiteDBHelper<T>())
            {
                updateHelper.UpdateItem(data);
            }
        }

        public void SaveData(T data)
        {
            using (var saveHelper = new LiteDBHelper<T>())
            {
                saveHelper.UpsertItem(data);
            }
        }

        public void DeleteData(long id)
        {
            using (var saveHelper = new LiteDBHelper<T>())
            {
                saveHelper.DeleteItem(id);
            }
        }

        public void DeleteCollection()
        {
            using (var saveHelper = new LiteDBHelper<T>())
            {
                saveHelper.DeleteCollection();
            }
        }

        public List<T> ReadListOfData()
        {
            using (var readHelper = new LiteDBHelper<T>())
            {
                // ToList enumerates every item while the helper is still open, so callers get a
                // list that does not depend on the disposed helper.
                return readHelper.ReadAllItems().ToList();
            }
        }

        public T ReadData(int id)
        {
            using (var readHelper = new LiteDBHelper<T>())
            {
                return readHelper.ReadItem(id);
            }
        }
    }
}
