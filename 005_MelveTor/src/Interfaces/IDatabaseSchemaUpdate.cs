/*
 * Schema-update contract: check whether a database needs updating, get a reason message, and run
 * the update; check and run take connection information.
 */
using MelveTor.Data;

namespace MelveTor.Interfaces
{
    public interface IDatabaseSchemaUpdate
    {
        bool NeedsDatabaseSchemaUpdate(DatabaseConnectionInformation connectionInformation);
        string GetSchemaUpdateReasonMessage();
        ErrorCode RunDatabaseSchemaUpdate(DatabaseConnectionInformation connectionInformation);
    }
}
