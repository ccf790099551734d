/*
 * Holds one changed column of an audited record: table, column, old and new values, and an
 * optional record identifier.
 */
namespace MelveTor.Web
{
    public class NordevexAuditDetail
    {
        public string TableName { get; set; }
        public string RecordIdentifier { get; set; }
        public string ColumnName { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }

        /// <summary>
        /// The record identifier comes last and defaults to null, so callers can leave it out.
        /// </summary>
        public NordevexAuditDetail(string tableName, string columnName, string oldValue, string newValue, string recordIdentifier = null)
        {
            TableName = tableName;
            ColumnName = columnName;
            OldValue = oldValue;
            NewValue = newValue;
            RecordIdentifier = recordIdentifier;
        }
    }
}
