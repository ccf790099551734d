using MelveTor.Data.SqlClient;

namespace MelveTor.Processes.Misc
{
    /// <summary>
    /// Maintenance step delegate given a connection and returning an ErrorCode.
    /// </summary>
    public delegate ErrorCode DatabaseMaintenanceUtilityAction(LorreviaConnection connection);
}
