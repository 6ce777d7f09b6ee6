/*
 * Contract that gives the database path and checks for or deletes an older file.
 */
namespace FentaRia.Interfaces
{
    public interface IDataBaseAccess
    {
        string DatabasePath();

        bool DeleteOlderDBFile();

        bool CheckOlderFileExists();
    }
}
