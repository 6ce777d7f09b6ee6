/*
 * Wraps one LiteDB collection of T with create, read, update, upsert and delete calls. The
 * constructor opens the database file whose path the platform's IDataBaseAccess service supplies,
 * so a service must be registered first. Every instance holds its own open LiteDatabase until
 * Dispose is called, so use each instance inside a using block.
 */
using System;
using System.Collections.Generic;
using LiteDB;
using FentaRia.Interfaces;
using Xamarin.Forms;

namespace FentaRia.Helpers
{
    public class LiteDBHelper<T> : IDisposable
    {

        protected ILiteCollection<T> collection;
        public  LiteDatabase db;

        public LiteDBHelper()
        {
            string connectionString = @"password=abc;filename=" + DependencyService.Get<IDataBaseAccess >().DatabasePath();
            db = new LiteDatabase(connectionString);
            // With no name given, LiteDB names the collection after the type T.
            collection = db.GetCollection<T>();
        }

        public virtual T CreateItem(T item)
        {
            collection.Insert(item);
            return item;
        }

        public virtual T UpdateItem(T item)
        {
            // Update's found-or-not result is discarded, so the item is returned even when no
            // document matched.
            collection.Update(item);
            return item;
        }
        public virtual void UpsertItem(T item)
        {
            collection.Upsert(item);
        }

        /// <summary>
        /// A missing id is not an error.
        /// </summary>
        public void DeleteItem(long id)
        {
            collection.Delete(id);
        }
        public void DeleteCollection()
        {
            collection.DeleteAll();
        }

        public virtual IEnumerable<T> ReadAllItems()
        {
            try
            {
                // Copying into a List runs the whole query inside the try, so a read failure
                // yields an empty list instead of an exception.
                return new List<T>(collection.FindAll());
            }
            catch
            {
                return new List<T>();
            }
        }

        public virtual T ReadItem(int id)
        {
            // When no document has this id, the result is default(T).
            return collection.FindById(id);
        }

        public void Dispose()
        {
            db.Dispose();
        }
    }
}
