/*
 * Settings for a column whose values come from a related table: the table name, its key and
 * display columns, and connection information.
 */
using MelveTor.Data;
using MelveTor.ExcelNPOI.Settings;

namespace MelveTor.ExcelNPOI.Interfaces
{
    public interface ILookupSettings
    {
        #region Properties

        string RelatedTableName { get; }
        string ForeignKeyDisplayValueColumnName { get; }
        string ForeignKeyColumnName { get; }
        DatabaseConnectionInformation DatabaseConnectionInfo { get; }
        /// <summary>
        /// The only settable member; the delegate receives forward and reverse lookup dictionaries.
        /// </summary>
        CustomizeLookupCaches CustomizeLookup { get; set; }

        #endregion
    }
}
