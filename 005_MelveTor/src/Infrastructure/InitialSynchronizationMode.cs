/*
 * Chooses the initial sync direction between data row and business object, or none.
 */
namespace MelveTor.Infrastructure
{
    public enum InitialSynchronizationMode
    {
        None,
        DataRowToBusinessObject,
        BusinessObjectToDataRow
    }
}
