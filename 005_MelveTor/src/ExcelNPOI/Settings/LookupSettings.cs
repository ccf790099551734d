/*
 * Plain holder describing how a column's foreign key maps to display text in a related table;
 * TableViewExcelColumn uses it to build its lookup query and caches.
 */
using MelveTor.Data;
using MelveTor.ExcelNPOI.Interfaces;

namespace MelveTor.ExcelNPOI.Settings
{
    public class LookupSettings : ILookupSettings
    {
        public string RelatedTableName { get; set; }

        public string ForeignKeyDisplayValueColumnName { get; set; }

        public string ForeignKeyColumnName { get; set; }

        public DatabaseConnectionInformation DatabaseConnectionInfo { get; set; }

        public CustomizeLookupCaches CustomizeLookup { get; set; }
    }
}
