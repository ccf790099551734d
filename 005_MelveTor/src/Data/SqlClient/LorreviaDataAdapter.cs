/*
 * Wraps an engine-specific data adapter so DataSets can be filled and saved through IDbDataAdapter
 * without naming the engine. Each constructor gets a provider for the DatabaseType and lets it
 * build the native adapter in bAdapter. It builds that adapter from nothing, from a
 * LorreviaCommand's inner command, or from SQL text plus either a LorreviaConnection's inner
 * connection or a connection string. The four command setters unwrap LorreviaCommand objects so
 * the native adapter only holds native commands, while Fill, Update and the mapping members
 * forward directly. LorreviaCommandBuilder reads bAdapter to attach its native builder.
 */
using System.Data;

namespace MelveTor.Data.SqlClient {
  public class LorreviaDataAdapter : IDbDataAdapter {

    #region "Public Properties"
    /// <summary>
    /// This is the Inner Database provider adapter
    /// </summary>
    /// <remarks>Does not follow .Net naming conventions for public properties.</remarks>
    public IDbDataAdapter InternalAdapter {
      // Same object as bAdapter, made reachable from outside this assembly.
      get { return this.bAdapter; }
    }
    #endregion


    #region "Inherited Methods"
    /// <summary>
    /// This is the Inner Database provider adapter
    /// </summary>
    /// <remarks>Does not follow naming conventions with the _ at the beginning</remarks>
    protected internal IDbDataAdapter bAdapter;
    /// <summary>
    /// Used only by the constructors to build bAdapter.
    /// </summary>
    private LorreviaProvider provider;
    public LorreviaDataAdapter(DatabaseType dbType) {
      provider = LorreviaProviderFactory.GetProvider(dbType);
      bAdapter = provider.CreateDataAdapter();
    }
    public LorreviaDataAdapter(DatabaseType dbType, LorreviaCommand selectCommand) {
      provider = LorreviaProviderFactory.GetProvider(dbType);
      // A null selectCommand fails here with NullReferenceException.
      bAdapter = provider.CreateDataAdapter(selectCommand.bCommand);
    }
    public LorreviaDataAdapter(DatabaseType dbType, string selectCommandText, LorreviaConnection selectConnection) {
      provider = LorreviaProviderFactory.GetProvider(dbType);
      // The native connection is passed, so the adapter and the wrapper share one connection and
      // its open or closed state.
      bAdapter = provider.CreateDataAdapter(selectCommandText, selectConnection.bConnection);
    }
    public LorreviaDataAdapter(DatabaseType dbType, string selectCommandText, string selectConnectionString) {
      provider = LorreviaProviderFactory.GetProvider(dbType);
      // Here the connection is described only by this string; no LorreviaConnection exists for it.
      bAdapter = provider.CreateDataAdapter(selectCommandText, selectConnectionString);
    }
    #endregion
    #region "Inherited Properties"
    /// <summary>
    /// Command getters return the native commands, never the LorreviaCommand that was assigned.
    /// </summary>
    public System.Data.IDbCommand DeleteCommand {
      get {
        return bAdapter.DeleteCommand;
      }
      set {
        // A LorreviaCommand is unwrapped to its native command; any other IDbCommand is stored as
        // given. All four command setters follow this rule.
        if (value as MelveTor.Data.SqlClient.LorreviaCommand != null) {
          bAdapter.DeleteCommand = ((MelveTor.Data.SqlClient.LorreviaCommand)value).bCommand;
        } else {
          bAdapter.DeleteCommand = value;
        }
      }
    }
    public System.Data.IDbCommand InsertCommand {
      get {
        return bAdapter.InsertCommand;
      }
      set {
        if (value as MelveTor.Data.SqlClient.LorreviaCommand != null) {
          bAdapter.InsertCommand = ((MelveTor.Data.SqlClient.LorreviaCommand)value).bCommand;
        } else {
          bAdapter.InsertCommand = value;
        }

      }
    }
    public System.Data.IDbCommand SelectCommand {
      get {
        return bAdapter.SelectCommand;
      }
      set {
        if (value as MelveTor.Data.SqlClient.LorreviaCommand != null) {
          bAdapter.SelectCommand = ((MelveTor.Data.SqlClient.LorreviaCommand)value).bCommand;
        } else {
          bAdapter.SelectCommand = value;
        }
      }
    }
    public System.Data.IDbCommand UpdateCommand {
      get {
        return bAdapter.UpdateCommand;
      }
      set {
        if (value as MelveTor.Data.SqlClient.LorreviaCommand != null) {
          bAdapter.UpdateCommand = ((MelveTor.Data.SqlClient.LorreviaCommand)value).bCommand;
        } else {
          bAdapter.UpdateCommand = value;
        }
      }
    }
    #endregion
    #region "Inherited Interface IDataAdapter"
    public int Fill(DataSet dataSet) {
      // Runs the native SelectCommand, so one must be set; the result is the number of rows added
      // or refreshed in the DataSet.
      return bAdapter.Fill(dataSet);
    }
    public System.Data.DataTable[] FillSchema(System.Data.DataSet dataSet, System.Data.SchemaType schemaType) {
      // Adds table schemas to the DataSet without loading rows and returns the tables it
      // configured.
      return bAdapter.FillSchema(dataSet, schemaType);
    }
    public System.Data.IDataParameter[] GetFillParameters() {
      return bAdapter.GetFillParameters();
    }
    public System.Data.MissingMappingAction MissingMappingAction {
      get {
        return bAdapter.MissingMappingAction;
      }
      set {
        bAdapter.MissingMappingAction = value;
      }
    }
    public System.Data.MissingSchemaAction MissingSchemaAction {
      get {
        return bAdapter.MissingSchemaAction;
      }
      set {
        bAdapter.MissingSchemaAction = value;
      }
    }
    public System.Data.ITableMappingCollection TableMappings {
      get {
        return bAdapter.TableMappings;
      }
    }
    public int Update(DataSet dataSet) {
      // Sends changed rows through the native Insert, Update and Delete commands, and a change
      // whose command is unset makes the native adapter throw. Returns the number of rows updated.
      return bAdapter.Update(dataSet);
    }
    #endregion
  }
}
