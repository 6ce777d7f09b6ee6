/*
 * Returns a SQLite connection to fentaria.db in the documents folder, first copying the bundled
 * asset of that name there if no file exists yet. The second constructor argument, true, makes
 * sqlite-net store DateTime values as ticks.
 */
using System;
using System.IO;
using FentaRia.Persistence;
using SQLite;

using Xamarin.Forms;

[assembly: Dependency(typeof(FentaRia.Droid.Persistence.SQLiteDb))]
namespace FentaRia.Droid.Persistence
{
    /// <summary>
    /// Copies the bundled fentaria.db asset into private storage on first use, then opens it
    /// there.
    /// </summary>
    public class SQLiteDb : ISQLiteDb
    {
        public SQLiteConnection CreateConnection()
        {
            var fileName = "fentaria.db";
            var docsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            var path = Path.Combine(docsPath, fileName);

            // Only existence is checked, so a file already at this path is opened as it is and the
            // asset is never copied over it.
            if (!File.Exists(path))
            {
                using (BinaryReader reader = new BinaryReader(Android.App.Application.Context.Assets.Open(fileName)))
                {
                    using (BinaryWriter writer = new BinaryWriter(new FileStream(path, FileMode.Create)))
                    {
                        byte[] bytes = new byte[2048];
                        int length = 0;
                        // Read returns up to 2048 bytes, and 0 at the end; a 5000-byte asset is
                        // written as 2048, 2048 and 904 bytes.
                        while ((length = reader.Read(bytes, 0, bytes.Length)) > 0)
                        {
                            writer.Write(bytes, 0, length);
                        }
                    }
                }
            }
            return new SQLiteConnection(path, true);
        }

        private void ReadWriteStream(Stream readStream, Stream writeStream)
        {
            int Length = 256;
            Byte[] buffer = new Byte[Length];
            int bytesRead = readStream.Read(buffer, 0, Length);
            while (bytesRead > 0)
            {
                writeStream.Write(buffer, 0, bytesRead);
                bytesRead = readStream.Read(buffer, 0, Length);
            }
            readStream.Close();
            writeStream.Close();
        }
    }
}
