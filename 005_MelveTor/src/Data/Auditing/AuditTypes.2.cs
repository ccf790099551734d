namespace MelveTor.Data.Auditing
{
    /// <summary>
    /// Kind of change an audit entry records; Other is for actions that are not an insert, update
    /// or delete.
    /// </summary>
    public enum AuditTypes
    {
        InsertRecord,
        UpdateRecord,
        DeleteRecord,
        Other,
    }
}
