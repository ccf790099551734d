/*
 * Gives callers a MelveTor provider without passing configuration. Both GetProvider overloads
 * forward to the MelveTor factory and fill the missing arguments from ApplicationGlobal.
 */
namespace LanbeLia.Data.SqlClient
{
    using System.Data.SqlClient;
    using LanbeLia.Settings;
    using MelveTor.Data.SqlClient;

    public static class LorreviaProviderFactory
    {

        public static MelveTor.Data.SqlClient.LorreviaProvider GetProvider()
        {
            return MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(
                ApplicationGlobal.DatabaseSettings.DatabaseType,
                ApplicationGlobal.ApplicationConstants.ApplicationType);
        }

        /// <summary>
        /// Only the database type comes from the caller; the application type still comes from
        /// ApplicationGlobal.
        /// </summary>
        public static MelveTor.Data.SqlClient.LorreviaProvider GetProvider(DatabaseType dbType)
        {
            return MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(dbType, ApplicationGlobal.ApplicationConstants.ApplicationType);
        }
    }

    public static class LorreviaSettings
    {
        /// <summary>
        /// Nothing is cached here; each get reads ApplicationGlobal.DatabaseSettings again.
        /// </summary>
        public static MelveTor.Data.SqlClient.DatabaseType dbType
        {
            get
            {
                return ApplicationGlobal.DatabaseSettings.DatabaseType;
            }
        }
    }


}
