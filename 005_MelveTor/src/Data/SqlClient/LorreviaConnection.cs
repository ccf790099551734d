/*
 * Wraps an engine-specific IDbConnection chosen by DatabaseType and forwards the IDbConnection
 * members to it. bConnection is protected internal so LorreviaCommand and LorreviaDataAdapter can
 * hand the native connection to native commands and adapters. It also reads a numeric code from
 * the database name to pick an ApplicationType.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

namespace MelveTor.Data.SqlClient {
  public class LorreviaConnection : System.Data.IDbConnection, System.IDisposable {
    protected internal IDbConnection bConnection;
    protected LorreviaProvider provider;

    /// <summary>
    /// Stays Microsoft_SQL when a subclass uses the protected constructor, which sets neither
    /// provider nor bConnection.
    /// </summary>
    protected DatabaseType _DBType = DatabaseType.Microsoft_SQL;
    public DatabaseType DBType {
      get {
        return _DBType;
      }
    }

    public LorreviaProvider Provider {
      get {
        return this.provider;
      }
    }

    /// <summary>
    /// Leaves bConnection null; Dispose copes with that, but the forwarding members throw
    /// NullReferenceException until a subclass assigns it.
    /// </summary>
    protected LorreviaConnection() {

    }
    public LorreviaConnection(DatabaseType dbType) {
      _DBType = dbType;
      provider = LorreviaProviderFactory.GetProvider(dbType);
      this.bConnection = provider.CreateConnection();
    }
    public LorreviaConnection(DatabaseType dbType, string connectionString) {
      _DBType = dbType;
      provider = LorreviaProviderFactory.GetProvider(dbType);
      this.bConnection = provider.CreateConnection(connectionString);
    }

    /// <summary>
    /// Reads DBType and ConnectionString from the information object, so a null argument throws
    /// before any provider is made.
    /// </summary>
    public LorreviaConnection(DatabaseConnectionInformation connectionInformation):this(connectionInformation.DBType, connectionInformation.ConnectionString) {

    }

    public ApplicationType GetApplicationType(){
      // Names of four characters or fewer give None, so the three-character code always has at
      // least one character after it.
      if (Database.IsNullOrEmpty() || Database.Length <= 4){
        return ApplicationType.None;
      }
      // Takes the three characters after the first: for a database name X123Data, "123" is parsed
      // and 123 is converted. If those characters are not an integer, None is returned.
      string valueString = Database.Substring(1, 3);
      int value;
      if(int.TryParse(valueString, out value)){
        return value.ToType<ApplicationType>();
      }
      return ApplicationType.None;
    }

    public T GetNativeConnectionObject<T>() where T : IDbConnection {
      // Throws InvalidCastException when T does not match the engine's connection type.
      return (T)bConnection;
    }

    #region "Inherited Interface IDbConnection"
    public virtual System.Data.IDbTransaction BeginTransaction(System.Data.IsolationLevel il) {
      return bConnection.BeginTransaction(il);
    }
    public virtual System.Data.IDbTransaction BeginTransaction() {
      return bConnection.BeginTransaction();
    }
    public void ChangeDatabase(string databaseName) {
      bConnection.ChangeDatabase(databaseName);
    }
    public virtual void Close() {
      bConnection.Close();
    }
    public virtual string ConnectionString {
      get {
        return bConnection.ConnectionString;
      }
      set {
        bConnection.ConnectionString = value;
      }
    }
    public virtual int ConnectionTimeout {
      get {
        return bConnection.ConnectionTimeout;
      }
    }
    public virtual System.Data.IDbCommand CreateCommand() {
      return bConnection.CreateCommand();
    }
    public virtual string Database {
      get {
        return bConnection.Database;
      }
    }
    public virtual void Open() {
      bConnection.Open();
    }
    public virtual System.Data.ConnectionState State {
      get {
        return bConnection.State;
      }
    }
    #endregion
    #region "Inherited Interface IDisposable"
    public virtual void Dispose() {
      // Closes before disposing; a subclass that left bConnection null disposes without error.
      if(bConnection != null){
        bConnection.Close();
        bConnection.Dispose();
      }
    }
    #endregion
  }
}
