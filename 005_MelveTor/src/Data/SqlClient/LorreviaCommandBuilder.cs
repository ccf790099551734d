/*
 * Wraps an engine-specific DbCommandBuilder that generates INSERT, UPDATE and DELETE commands for
 * a data adapter. The constructors get a provider for the DatabaseType and let it create the
 * native builder, optionally bound to the inner adapter of a LorreviaDataAdapter. Command
 * generation, identifier quoting and schema refresh are forwarded to that builder. The eight
 * settings properties, from CatalogLocation to SetAllValues, are held in this object's own fields
 * and are not copied to the native builder. The forwarded methods therefore use the native
 * builder's own values for those settings.
 */
using System;
using System.Data;
using System.Data.Common;
using System.ComponentModel;

namespace MelveTor.Data.SqlClient {
  public class LorreviaCommandBuilder : System.ComponentModel.Component {
    private LorreviaProvider provider;
    /// <summary>
    /// Does all the real work; every member except the settings accessors reaches it.
    /// </summary>
    private System.Data.Common.DbCommandBuilder bCommandBuilder;
    private CatalogLocation _CatalogLocation;
    private string _CatalogSeparator;
    private ConflictOption _ConflictOption;
    private DbDataAdapter _DataAdapter;
    private string _QuotePrefix;
    private string _QuoteSuffix;
    private string _SchemaSeparator;
    private bool _SetAllValues;
    public CatalogLocation CatalogLocation {
      get {
        return _CatalogLocation;
      }
      set {
        _CatalogLocation = value;
      }
    }
    public string CatalogSeparator {
      get {
        return _CatalogSeparator;
      }
      set {
        _CatalogSeparator = value;
      }
    }
    public ConflictOption ConflictOption {
      get {
        return _ConflictOption;
      }
      set {
        _ConflictOption = value;
      }
    }
    public DbDataAdapter DataAdapter {
      get {
        return _DataAdapter;
      }
      set {
        _DataAdapter = value;
      }
    }
    public string QuotePrefix {
      get {
        return _QuotePrefix;
      }
      set {
        _QuotePrefix = value;
      }
    }
    public string QuoteSuffix {
      get {
        return _QuoteSuffix;
      }
      set {
        _QuoteSuffix = value;
      }
    }
    public string SchemaSeparator {
      get {
        return _SchemaSeparator;
      }
      set {
        _SchemaSeparator = value;
      }
    }
    public bool SetAllValues {
      get {
        return _SetAllValues;
      }
      set {
        _SetAllValues = value;
      }
    }
    public LorreviaCommandBuilder(DatabaseType dbType) {
      provider = LorreviaProviderFactory.GetProvider(dbType);
      // With no adapter attached, the native builder has no SelectCommand to derive statements
      // from, so the Get...Command methods throw InvalidOperationException until one is available.
      bCommandBuilder = provider.CreateCommandBuilder();

    }
    public LorreviaCommandBuilder(DatabaseType dbType, LorreviaDataAdapter adapter) {
      provider = LorreviaProviderFactory.GetProvider(dbType);
      // The native adapter is passed, so generated commands follow its SelectCommand and
      // connection; a null adapter fails here with NullReferenceException.
      bCommandBuilder = provider.CreateCommandBuilder(adapter.bAdapter);
    }
    public DbCommand GetDeleteCommand() {
      return bCommandBuilder.GetDeleteCommand();
    }
    public DbCommand GetDeleteCommand(bool useColumnsForParameterNames) {
      // With true, the native builder names parameters after the columns where it can; the
      // parameterless overloads keep its default naming.
      return bCommandBuilder.GetDeleteCommand(useColumnsForParameterNames);
    }
    public DbCommand GetInsertCommand() {
      return bCommandBuilder.GetInsertCommand();
    }
    public DbCommand GetInsertCommand(bool useColumnsForParameterNames) {
      return bCommandBuilder.GetInsertCommand(useColumnsForParameterNames);
    }
    public DbCommand GetUpdateCommand() {
      return bCommandBuilder.GetUpdateCommand();
    }
    public DbCommand GetUpdateCommand(bool useColumnsForParameterNames) {
      return bCommandBuilder.GetUpdateCommand(useColumnsForParameterNames);
    }
    public override string ToString() {
      return bCommandBuilder.ToString();
    }
    public string UnquoteIdentifier(string quotedIdentifier) {
      return bCommandBuilder.UnquoteIdentifier(quotedIdentifier);
    }
    public string QuoteIdentifier(string unquotedIdentifier) {
      return bCommandBuilder.QuoteIdentifier(unquotedIdentifier);
    }
    public void RefreshSchema() {
      bCommandBuilder.RefreshSchema();
    }
    /// <summary>
    /// The native builder is disposed on every call, whether disposing is true or false, before the
    /// Component base runs.
    /// </summary>
    protected override void Dispose(bool disposing) {
      bCommandBuilder.Dispose();
      base.Dispose(disposing);
    }
    #region "Basic Inheritance Methods"
    /// <summary>
    /// Equality and hashing are those of the native builder object, not of this wrapper's fields.
    /// </summary>
    public override bool Equals(object obj) {
      return bCommandBuilder.Equals(obj);
    }
    public override int GetHashCode() {
      return bCommandBuilder.GetHashCode();
    }
    #endregion
  }
}
