/*
 * Thin subclasses of the MelveTor SqlClient types that take the database type, and for connections
 * the connection string, from ApplicationGlobal.DatabaseSettings, so callers can build commands,
 * connections, adapters and command builders without passing them. Each constructor only forwards
 * to its base constructor. An overload that takes an explicit DatabaseType or connection string
 * passes that value through in place of the global one. ApplicationGlobal.DatabaseSettings must be
 * assigned before any constructor that reads it runs, because member access on a null settings
 * object throws.
 */
using LanbeLia.Settings;
using MelveTor.Data.SqlClient;
using System.Data;

namespace LanbeLia.Data.SqlClient
{
    public class LorreviaCTWrapper : MelveTor.Data.SqlClient.LorreviaCTWrapper
    {
        /// <summary>
        /// Forwards ConnectionInformation rather than the ConnectionString that LorreviaConnection
        /// uses.
        /// </summary>
        public LorreviaCTWrapper()
            : base(ApplicationGlobal.DatabaseSettings.ConnectionInformation)
        {
        }
    }

    public class LorreviaCommandBuilder : MelveTor.Data.SqlClient.LorreviaCommandBuilder
    {
        #region CTOR

        public LorreviaCommandBuilder()
            : base(ApplicationGlobal.DatabaseSettings.DatabaseType)
        {
        }

        /// <summary>
        /// Accepts only this namespace's adapter type, not the MelveTor base adapter.
        /// </summary>
        public LorreviaCommandBuilder(LorreviaDataAdapter adapter)
            : base(ApplicationGlobal.DatabaseSettings.DatabaseType, adapter)
        {
        }

        #endregion
    }

    public class LorreviaCommand : MelveTor.Data.SqlClient.LorreviaCommand
    {
        #region CTOR

        public LorreviaCommand()
            : base(ApplicationGlobal.DatabaseSettings.DatabaseType)
        {
        }

        public LorreviaCommand(string cmdText)
            : base(ApplicationGlobal.DatabaseSettings.DatabaseType, cmdText)
        {
        }

        public LorreviaCommand(string cmdText, LorreviaConnection connection)
            : base(ApplicationGlobal.DatabaseSettings.DatabaseType, cmdText, connection)
        {
        }

        /// <summary>
        /// The base constructor takes the database type first, so this overload reorders its
        /// arguments. Passing dbType here overrides the global setting for this command only.
        /// </summary>
        public LorreviaCommand(string cmdText, LorreviaConnection connection, DatabaseType dbType)
            : base(dbType, cmdText, connection)
        {
        }

        public LorreviaCommand(string cmdText, LorreviaConnection connection, IDbTransaction transaction)
            : base(ApplicationGlobal.DatabaseSettings.DatabaseType, cmdText, connection, transaction)
        {
        }

        /// <summary>
        /// Uses the same argument order as the base constructor and forwards the transaction
        /// unchanged.
        /// </summary>
        public LorreviaCommand(DatabaseType dbType, string cmdText, LorreviaConnection connection, IDbTransaction transaction)
            : base(dbType, cmdText, connection, transaction)
        {
        }

        #endregion
    }

    public class LorreviaConnection : MelveTor.Data.SqlClient.LorreviaConnection
    {
        #region CTOR

        /// <summary>
        /// Both the database type and the connection string are read from the global settings at
        /// the moment of construction.
        /// </summary>
        public LorreviaConnection()
            : base(ApplicationGlobal.DatabaseSettings.DatabaseType, ApplicationGlobal.DatabaseSettings.ConnectionString)
        {
        }

        public LorreviaConnection(string connectionString)
            : base(ApplicationGlobal.DatabaseSettings.DatabaseType, connectionString)
        {
        }

        public LorreviaConnection(DatabaseType dbType, string connectionString)
            : base(dbType, connectionString)
        {
        }

        #endregion
    }

    public class LorreviaDataAdapter : MelveTor.Data.SqlClient.LorreviaDataAdapter
    {
        #region CTOR

        public LorreviaDataAdapter()
            : base(ApplicationGlobal.DatabaseSettings.DatabaseType)
        {
        }

        public LorreviaDataAdapter(DatabaseType dbType)
            : base(dbType)
        {
        }

        /// <summary>
        /// The parameter is the MelveTor base command type, so either a wrapper LorreviaCommand or
        /// a base command can be passed.
        /// </summary>
        public LorreviaDataAdapter(MelveTor.Data.SqlClient.LorreviaCommand selectCommand)
            : base(ApplicationGlobal.DatabaseSettings.DatabaseType, selectCommand)
        {
        }

        public LorreviaDataAdapter(MelveTor.Data.SqlClient.LorreviaCommand selectCommand, DatabaseType dbType)
            : base(dbType, selectCommand)
        {
        }

        public LorreviaDataAdapter(string selectCommandText, LorreviaConnection selectConnection)
            : base(ApplicationGlobal.DatabaseSettings.DatabaseType, selectCommandText, selectConnection)
        {
        }

        public LorreviaDataAdapter(string selectCommandText, LorreviaConnection selectConnection, DatabaseType dbType)
            : base(dbType, selectCommandText, selectConnection)
        {
        }

        /// <summary>
        /// Takes a raw connection string in place of a connection object and hands it to the base
        /// together with the global database type.
        /// </summary>
        public LorreviaDataAdapter(string selectCommandText, string selectConnectionString)
            : base(ApplicationGlobal.DatabaseSettings.DatabaseType, selectCommandText, selectConnectionString)
        {
        }

        public LorreviaDataAdapter(string selectCommandText, string selectConnectionString, DatabaseType dbType)
            : base(dbType, selectCommandText, selectConnectionString)
        {
        }

        #endregion
    }
}
