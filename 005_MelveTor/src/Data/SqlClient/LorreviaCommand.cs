/*
 * Wraps one engine-specific command behind IDbCommand so callers can run SQL without naming the
 * engine. Each constructor asks LorreviaProviderFactory for a provider matching the DatabaseType
 * and has it build the native command kept in bCommand. From then on, every member simply forwards
 * to that command. A LorreviaConnection handed in, whether to a constructor or to Connection, is
 * replaced by its inner bConnection. Everything read back (Connection, Parameters, readers,
 * created parameters) is the native object, not a wrapper.
 */
using System;
using System.Data;

namespace MelveTor.Data.SqlClient {
  public class LorreviaCommand : IDbCommand, IDisposable {
    /// <summary>
    /// Internal so that LorreviaDataAdapter can pull out the native command when a LorreviaCommand
    /// is assigned to it.
    /// </summary>
    internal System.Data.IDbCommand bCommand;
    private LorreviaProvider _Provider;
    public LorreviaProvider Provider {
      get {
        return _Provider;
      }
    }
    public LorreviaCommand(DatabaseType dbType) {
      // The provider only serves to build bCommand here; the factory returns a fresh provider on
      // each call.
      _Provider = LorreviaProviderFactory.GetProvider(dbType);
      this.bCommand = _Provider.CreateCommand();
    }
    public LorreviaCommand(DatabaseType dbType, string cmdText) {
      _Provider = LorreviaProviderFactory.GetProvider(dbType);
      this.bCommand = _Provider.CreateCommand(cmdText);
    }
    /// <summary>
    /// A null connection fails with NullReferenceException when bConnection is read, before any
    /// command exists.
    /// </summary>
    public LorreviaCommand(DatabaseType dbType, string cmdText, LorreviaConnection connection) {
      _Provider = LorreviaProviderFactory.GetProvider(dbType);
      // Passes the native connection, since an engine command cannot take a LorreviaConnection
      // wrapper.
      this.bCommand = _Provider.CreateCommand(cmdText, connection.bConnection);
    }
    public LorreviaCommand(DatabaseType dbType, string cmdText, LorreviaConnection connection, System.Data.IDbTransaction transaction) {
      _Provider = LorreviaProviderFactory.GetProvider(dbType);
      // The transaction passes through unchanged, so it must already be the engine's own
      // transaction, such as one returned by LorreviaConnection.BeginTransaction.
      this.bCommand = _Provider.CreateCommand(cmdText, connection.bConnection, transaction);
    }
    #region "Inherited Interface IDbCommand"
    public void Cancel() {
      bCommand.Cancel();
    }
    public string CommandText {
      get {
        return bCommand.CommandText;
      }
      set {
        bCommand.CommandText = value;
      }
    }
    public int CommandTimeout {
      get {
        return bCommand.CommandTimeout;
      }
      set {
        bCommand.CommandTimeout = value;
      }
    }
    public System.Data.CommandType CommandType {
      get {
        return bCommand.CommandType;
      }
      set {
        bCommand.CommandType = value;
      }
    }
    public System.Data.IDbConnection Connection {
      get {
        // Returns the native connection, so a LorreviaConnection assigned earlier does not come
        // back from this getter.
        return bCommand.Connection;
      }
      set {
        // Only a LorreviaConnection is unwrapped; any other IDbConnection, including null, goes
        // straight to the native command.
        if (value as MelveTor.Data.SqlClient.LorreviaConnection != null) {
          bCommand.Connection = ((MelveTor.Data.SqlClient.LorreviaConnection)value).bConnection;
        } else {
          bCommand.Connection = value;
        }
      }
    }
    /// <summary>
    /// Returns a native parameter, not a LorreviaParameter.
    /// </summary>
    public IDbDataParameter CreateParameter() {
      return bCommand.CreateParameter();
    }
    public int ExecuteNonQuery() {
      return bCommand.ExecuteNonQuery();
    }
    public System.Data.IDataReader ExecuteReader(System.Data.CommandBehavior behavior) {
      return bCommand.ExecuteReader(behavior);
    }
    public System.Data.IDataReader ExecuteReader() {
      return bCommand.ExecuteReader();
    }
    public object ExecuteScalar() {
      return bCommand.ExecuteScalar();
    }
    public System.Data.IDataParameterCollection Parameters {
      get {
        return bCommand.Parameters;
      }
    }
    public void Prepare() {
      bCommand.Prepare();
    }
    public System.Data.IDbTransaction Transaction {
      get {
        return bCommand.Transaction;
      }
      set {
        bCommand.Transaction = value;
      }
    }
    public System.Data.UpdateRowSource UpdatedRowSource {
      get {
        return bCommand.UpdatedRowSource;
      }
      set {
        bCommand.UpdatedRowSource = value;
      }
    }
    #endregion
    #region "Inherited Interface IDisposable"
    /// <summary>
    /// Disposes only the native command; the LorreviaConnection is not touched and needs its own
    /// Dispose.
    /// </summary>
    public void Dispose() {
      bCommand.Dispose();
    }
    #endregion
  }
}
