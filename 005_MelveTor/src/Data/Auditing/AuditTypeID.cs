namespace MelveTor.Data.Auditing
{
    /// <summary>
    /// Audit type ids of the actions that have no record of their own; they are stored as AuditTypes.
    /// A tech support utility run is a Custom audit, as ApplicationStartup records it.
    /// </summary>
    public enum AuditTypeID
    {
        TechSupportUtility = AuditTypes.Custom,
    }
}
