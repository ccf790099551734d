/*
 * Subclasses the MelveTor parameter so that every constructor passes the database type from
 * ApplicationGlobal settings as the first base argument, so callers never have to name it. Each
 * overload hands its remaining arguments to the matching base constructor unchanged and adds no
 * behaviour of its own.
 */
using MelveTor.Data.SqlClient;
using LanbeLia.Settings;

namespace LanbeLia.Data.SqlClient
{
    public class LorreviaParameter : MelveTor.Data.SqlClient.LorreviaParameter
    {
        public LorreviaParameter()
            : base(ApplicationGlobal.DatabaseSettings.DatabaseType)
        {

        }

        public LorreviaParameter(string parameterName, object value)
            : base(ApplicationGlobal.DatabaseSettings.DatabaseType, parameterName, value)
        {
        }


        public LorreviaParameter(string parameterName, System.Data.DbType type)
            : base(ApplicationGlobal.DatabaseSettings.DatabaseType, parameterName, type)
        {
        }


        public LorreviaParameter(string parameterName, System.Data.DbType type, int size)
            : base(ApplicationGlobal.DatabaseSettings.DatabaseType, parameterName, type, size)
        { 
        }

        /// <summary>
        /// sourceColumn follows the ADO.NET convention of naming the DataTable column that a data
        /// adapter binds this parameter to.
        /// </summary>
        public LorreviaParameter(string parameterName, System.Data.DbType type, int size, string sourceColumn)
            : base(ApplicationGlobal.DatabaseSettings.DatabaseType, parameterName, type, size, sourceColumn)
        {
        }

        /// <summary>
        /// This overload takes every parameter setting. After the leading database type, its
        /// arguments go to the base in the same order they are declared here, so any reordering
        /// must match the base signature.
        /// </summary>
        public LorreviaParameter(
            string parameterName, 
            System.Data.DbType type, 
            int size, 
            System.Data.ParameterDirection direction, 
            bool isNullable,
            byte precision, 
            byte scale, 
            string sourceColumn, 
            System.Data.DataRowVersion sourceVersion, 
            object value)
            : base(
                ApplicationGlobal.DatabaseSettings.DatabaseType,
                parameterName, 
                type, 
                size, 
                direction,
                isNullable,
                precision,
                scale,
                sourceColumn,
                sourceVersion,
                value)
        {
        }
    }
}
