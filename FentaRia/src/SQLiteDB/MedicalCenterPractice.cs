/*
 * Maps one row of the Medical_Practice_Centre table for sqlite-net, where each public property is
 * a column, MPCID is assigned by the database on insert, and every other column is stored as text.
 */
using FentaRia.UtilityClasses;
using SQLite;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FentaRia.SQLiteDB
{
    [Table("Medical_Practice_Centre")]
    public class MedicalCenterPractice
    {
        /// <summary>
        /// The constructor fills this connection, and because it is a field rather than a property,
        /// sqlite-net does not map it to a column.
        /// </summary>
        readonly SQLiteConnection _database;
        [PrimaryKey,AutoIncrement]
        public int MPCID { get; set; }
        public string Name { get; set; }
        public string About { get; set; }
        public string Address { get; set; }
        public string Suburb { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string PhoneNumber { get; set; }
        public string IsActive { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedOn { get; set; }

        public MedicalCenterPractice()
        {
            _database = Services.CommonServices.GetDBConnection();
        }
    }
}
