namespace MelveTor.Data.Auditing
{
    /// <summary>
    /// Audit type ids of the actions that have no record of their own; they are stored as AuditTypes.
    /// </summary>
    public enum AuditTypeID
    {
        TechSupportUtility = AuditTypes.Other,
    }
}
