/*
 * Supplies ODBC settings for the LorreviaProvider base: ODBC connection, command, builder, adapter
 * and parameter types, DSN as the connection-string database field, UCASE/LCASE formats and
 * double-quote delimiters for columns and tables. GetConnectionString names either a data source
 * registered with ODBC or, when FileDsn is true, a DSN file in CommonDatabasesFolder. It then
 * appends the login and password when given. The server-side maintenance members throw.
 * LorreviaProviderFactory creates this provider only through its single-argument overload.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Odbc;

using System.Data;

namespace MelveTor.Data.SqlClient.Providers {
  public class OdbcProvider : LorreviaProvider {
    /// <summary>
    /// Chooses between FILEDSN and DSN in GetConnectionString; false unless set.
    /// </summary>
    private bool _FileDsn;
    private string _CommonDatabasesFolder;
    public string CommonDatabasesFolder {
      get {
        return _CommonDatabasesFolder;
      }
      set {
        if (_CommonDatabasesFolder == value) {
          return;
        }
        _CommonDatabasesFolder = value;
      }
    }
    public bool FileDsn {
      get {
        return _FileDsn;
      }
      set {
        _FileDsn = value;
      }
    }
    /// <summary>
    /// Calls the parameterless constructor first, so all types and delimiters are set before
    /// ApplicationType.
    /// </summary>
    public OdbcProvider(ApplicationType applicationType):this() {
      this.ApplicationType = applicationType;
    }
    public OdbcProvider()
      : base(DatabaseType.Odbc_SQL) {
      ConnectionType = typeof(OdbcConnection);
      CommandType = typeof(OdbcCommand);
      CommandBuilderType = typeof(OdbcCommandBuilder);
      DataAdapterType = typeof(OdbcDataAdapter);
      ParameterType = typeof(OdbcParameter);
      ConnectionStringDatabaseField = "DSN";
      UpperFormat = "UCASE({0})";
      LowerFormat = "LCASE({0})";
      // Column and table names get a double quote on each side, unlike the Access and Excel
      // providers, which set no identifier delimiters.
      ColumnStartDelimiter = "\"";
      ColumnEndDelimiter = "\"";
      TableStartDelimiter = "\"";
      TableEndDelimiter = "\"";
    }
    public override string GetConnectionString(string dbServer, string dbName, string dbLogin, string dbPassword) {
      string connectionString = "";
      // Only file-DSN mode needs the folder and GetFullDatabaseName; the named-DSN branch uses
      // dbName exactly as given.
      if (FileDsn) {
        if (_CommonDatabasesFolder == null || _CommonDatabasesFolder.Length == 0)
          throw new InvalidOperationException("CommonDatabasesFolder property is blank or null");
        // This path is put in front of the full name from GetFullDatabaseName to form
        // the FILEDSN value.
        string path = CommonDatabasesFolder + "\\";
        dbName = GetFullDatabaseName(dbName);
        connectionString = "FILEDSN=" + path + dbName + ";";
      } else {
        // dbServer is not used in either branch.
        connectionString = "DSN=" + dbName + ";";
      }
      // Uid and Pwd are added only when non-empty, each ending in a semicolon. With FileDsn false,
      // dbName Books, login u and password p, the result is DSN=Books;Uid=u;Pwd=p;.
      if (dbLogin != null && dbLogin.Length > 0) {
        connectionString = connectionString + "Uid=" + dbLogin + ";";
      }
      if (dbPassword != null && dbPassword.Length > 0) {
        // Set pwd
        connectionString = connectionString + "Pwd=" + dbPassword + ";";
      }
      return connectionString;
    }
    public override string GetOleDbConnectionString(string dbServer, string dbName, string dbLogin, string dbPassword) {
      // The ODBC string is returned unchanged, even though the caller asks for the OLE DB form.
      return GetConnectionString(dbServer, dbName, dbLogin, dbPassword);
    }
    public override string GetDatabaseSuffix() {
      return "";
    }
    public override List<string> ListDatabases(String server, String login, String password) {
      // These members throw a plain Exception, while ClearConnectionPools throws
      // NotImplementedException, so a caller catching only NotImplementedException does not catch
      // these.
      throw new Exception("The method or operation is not implemented.");
    }
    public override void CreateDatabase(string databaseName, string serverName, string userName, string password) {
      throw new Exception("The method or operation is not implemented.");
    }
    public override void BackupDatabase(string databaseName, string serverName, string userName, string password, string fileName, ApplicationType applicationType, bool createZip) {
      throw new Exception("The method or operation is not implemented.");
    }
    public override void BackupDatabaseToBlank(string databaseName, string serverName, string userName, string password, ApplicationType applicationType, string backupPath, string dataPath) {
      throw new Exception("The method or operation is not implemented.");
    }
    public override void BackupBankDatabaseToDemoDB(string databaseName, string serverName, string userName, string password, ApplicationType applicationType, string backupPath, string dataPath) {
      throw new Exception("The method or operation is not implemented.");
    }
    public override void CopyDatabase(string originalDatabaseName, string newDatabaseName, string serverName, string userName, string password, ApplicationType applicationType, string backupPath, string dataPath) {
      throw new Exception("The method or operation is not implemented.");
    }
    public override void DeleteDatabase(string databaseName, string serverName, string userName, string password) {
      throw new Exception("The method or operation is not implemented.");
    }
    public override void RestoreDatabase(string fileName, string databaseName, string serverName, string userName, string password, ApplicationType applicationType, string dataPath, bool unzipFile) {
      throw new Exception("The method or operation is not implemented.");
    }
    public override void ClearConnectionPools(){
      throw new NotImplementedException();
    }
    public override void ReseedIdentityField(DatabaseConnectionInformation dbInfo, string tableName, long reseedValue){
      throw new Exception("The method or operation is not implemented.");
    }
  }
}
