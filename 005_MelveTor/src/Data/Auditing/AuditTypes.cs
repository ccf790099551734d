using System.ComponentModel;

namespace MelveTor.Data.Auditing
{
    /// <summary>
    /// Kind of change an audit entry records; Other is for actions that are not an insert, update
    /// or delete.
    /// Numeric values double as indexes into AuditTypesStrings.Values; renumbering breaks that
    /// lookup.
    /// </summary>
    public enum AuditTypes
    {
        [Description("Record Inserted")]
        InsertRecord = 0,
        [Description("Record Updated")]
        UpdateRecord = 1,
        [Description("Record Deleted")]
        DeleteRecord = 2,
        [Description("Other")]
        Other=3,
        BackupAndRestore = 4,
        Custom = 5,
        NotSpecified = 6,
        Prompted = 7,
        SetField = 8
    }
}
