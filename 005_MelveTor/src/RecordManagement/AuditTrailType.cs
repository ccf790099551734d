/*
 * Audit trail kinds, numbered by position from RecordTrail at zero through Master.
 */
namespace MelveTor.RecordManagement
{
    public enum AuditTrailType
    {
        RecordTrail,
        ObjectTrail,
        ControlledChange,
        DocumentAudit,
        General,
        NonRecordTable,
        RecordAudit,
        RecordAuditing,
        RecordTable,
        All,
        Master
    }
}
