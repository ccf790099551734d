using System.ComponentModel;

namespace MelveTor.Data.Auditing
{
    /// <summary>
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
