/*
 * Wraps an engine-specific parameter chosen by DatabaseType and forwards the IDataParameter
 * members to it. Each constructor asks the factory for a provider and lets it create the native
 * parameter from whichever of name, type, size, source column and value it was given.
 * InnerParameter exposes that native object for code that needs the engine's own parameter rather
 * than the wrapper.
 */
using System.Data;

namespace MelveTor.Data.SqlClient {
  public class LorreviaParameter: IDataParameter {
    private IDataParameter bParameter;
    private LorreviaProvider provider;
    #region "Public Properties"
    public IDataParameter InnerParameter {
      get { return this.bParameter; }
    }
    #endregion

    #region "Inner Methods"
    public LorreviaParameter(DatabaseType dbType) {
      provider = LorreviaProviderFactory.GetProvider(dbType);
      bParameter = provider.CreateParameter();
    }
    public LorreviaParameter(DatabaseType dbType, string parameterName, object value) {
      provider = LorreviaProviderFactory.GetProvider(dbType);
      bParameter = provider.CreateParameter(parameterName, value);
    }
    public LorreviaParameter(DatabaseType dbType, string parameterName, DbType type) {
      provider = LorreviaProviderFactory.GetProvider(dbType);
      bParameter = provider.CreateParameter(parameterName, type);
    }
    public LorreviaParameter(DatabaseType dbType, string parameterName, DbType type, int size) {
      provider = LorreviaProviderFactory.GetProvider(dbType);
      bParameter = provider.CreateParameter(parameterName, type, size);
    }
    public LorreviaParameter(DatabaseType dbType, string parameterName, DbType type, int size, string sourceColumn) {
      provider = LorreviaProviderFactory.GetProvider(dbType);
      bParameter = provider.CreateParameter(parameterName, type, size, sourceColumn);
    }
    /// <summary>
    /// The provider receives parameterName, type, size, sourceColumn and value; Direction and
    /// SourceVersion can be set afterwards through their properties.
    /// </summary>
    public LorreviaParameter(DatabaseType dbType, string parameterName, DbType type, int size, ParameterDirection direction, bool isNullable, byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value) {
      provider = LorreviaProviderFactory.GetProvider(dbType);
      bParameter = provider.CreateParameter(parameterName, type, size, sourceColumn, value);
    }
    #endregion

    #region "Inherited Properties"
    public DbType DbType {
      get {
        return bParameter.DbType;
      }
      set {
        bParameter.DbType = value;
      }
    }
    public ParameterDirection Direction {
      get {
        return bParameter.Direction;
      }
      set {
        bParameter.Direction = value;
      }
    }
    /// <summary>
    /// Read-only here, so nullability comes from the native parameter's own setting.
    /// </summary>
    public bool IsNullable {
      get {
        return bParameter.IsNullable;
      }
    }
    public string ParameterName {
      get {
        return bParameter.ParameterName;
      }
      set {
        bParameter.ParameterName = value;
      }
    }
    public string SourceColumn {
      get {
        return bParameter.SourceColumn;
      }
      set {
        bParameter.SourceColumn = value;
      }
    }
    public DataRowVersion SourceVersion {
      get {
        return bParameter.SourceVersion;
      }
      set {
        bParameter.SourceVersion = value;
      }
    }
    public object Value {
      get {
        return bParameter.Value;
      }
      set {
        bParameter.Value = value;
      }
    }
    #endregion

  }
}
