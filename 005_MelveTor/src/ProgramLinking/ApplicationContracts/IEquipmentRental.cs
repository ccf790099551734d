/*
 * Equipment contract: code changes and deletion run on a caller's connection and transaction and
 * return an ErrorCode, while inactivate and delete checks take the equipment code, id and
 * connection information and return a StatusList.
 */
using MelveTor.Data.SqlClient;

namespace MelveTor.ProgramLinking.ApplicationContracts
{
    public interface IEquipmentRental
    {
        ErrorCode ChangeEquipmentCode(LorreviaConnection connection, System.Data.IDbTransaction transaction, long equipmentId, string oldEquipmentCode, string newEquipmentCode);
        /// <summary>
        /// deleteMainRecord chooses whether the equipment record itself is deleted.
        /// </summary>
        ErrorCode DeleteEquipment(LorreviaConnection connection, System.Data.IDbTransaction transaction, long equipmentId, string equipmentCode, bool deleteMainRecord);
        StatusList IsOkToInactivateEquipment(string equipmentCode, long equipmentId, MelveTor.Data.DatabaseConnectionInformation dbInfo);
        StatusList IsOkToDeleteEquipment(string equipmentCode, long equipmentId, MelveTor.Data.DatabaseConnectionInformation dbInfo);
    }
}
