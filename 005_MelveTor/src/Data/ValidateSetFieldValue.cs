/*
 * Delegate that checks a column name and proposed value against application database settings,
 * answering with an ErrorCode.
 */
namespace MelveTor.Data
{
    public delegate ErrorCode ValidateSetFieldValue(MelveTor.Settings.ApplicationDatabaseSettings appDBSettings, string setFieldColumn, object setFieldValue);
}
