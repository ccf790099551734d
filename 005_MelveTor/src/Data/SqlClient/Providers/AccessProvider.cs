/*
 * Supplies Microsoft Access settings for the shared LorreviaProvider base. The constructor sets
 * the OLE DB connection, command, builder, adapter and parameter types, the connection-string
 * database field, the UCASE/LCASE function formats and a #-delimited date format.
 * GetConnectionString builds an OLE DB string for a file inside CommonDatabasesFolder. The
 * server-side maintenance members (listing, creating, backing up, copying, deleting, restoring,
 * reseeding, clearing pools) throw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace MelveTor.Data.SqlClient.Providers {
  public class AccessProvider : LorreviaProvider {
    private string _CommonDatabasesFolder;
    public string CommonDatabasesFolder {
      get {
        return _CommonDatabasesFolder;
      }
      set {
        // Setting the same value again returns early; the outcome equals a plain assignment.
        if (_CommonDatabasesFolder == value) {
          return;
        }
        _CommonDatabasesFolder = value;
      }
    }
    /// <summary>
    /// Calls the parameterless constructor first, so all types and formats are set before
    /// ApplicationType.
    /// </summary>
    public AccessProvider(ApplicationType applicationType):this() {
      this.ApplicationType = applicationType;
    }
    public AccessProvider(): base(DatabaseType.Microsoft_Access){
      ConnectionType = typeof(OleDbConnection);
      CommandType = typeof(OleDbCommand);
      CommandBuilderType = typeof(OleDbCommandBuilder);
      DataAdapterType = typeof(OleDbDataAdapter);
      ParameterType = typeof(OleDbParameter);
      ConnectionStringDatabaseField = "Data Source";
      // {0} stands for the expression being wrapped, so a column Name becomes UCASE(Name).
      UpperFormat = "UCASE({0})";
      LowerFormat = "LCASE({0})";
      DateFormat = "yyyy-MM-dd HH:mm:ss";
      // Access writes date literals between # marks, so a value in DateFormat is written as
      // #yyyy-MM-dd HH:mm:ss#.
      DateStartDelimiter = "#";
      DateEndDelimiter = "#";
    }

    public override string GetConnectionString(string dbServer, string dbName, string dbLogin, string dbPassword) {
      // dbServer is not used; the file location comes only from CommonDatabasesFolder, which must
      // be set first or InvalidOperationException is thrown.
      if (_CommonDatabasesFolder == null || _CommonDatabasesFolder.Length == 0)
        throw new InvalidOperationException("CommonDatabasesFolder property is blank or null");
      string path = CommonDatabasesFolder + "\\";
      dbName = GetFullDatabaseName(dbName);
      string connectionString = "";
      // The file extension picks the engine: .accdb, in any letter case, gets the ACE 12.0
      // provider, and any other name gets Jet 4.0.
      if(dbName.EndsWith(".accdb", StringComparison.InvariantCultureIgnoreCase)){
        connectionString += "Provider=Microsoft.ACE.OLEDB.12.0;";
      }else{
        connectionString += "Provider=Microsoft.Jet.OLEDB.4.0;";
      }
      connectionString = connectionString + ConnectionStringDatabaseField + "=" + path + dbName + ";";
      if (!string.IsNullOrEmpty(dbLogin)) {
        connectionString = connectionString + "User Id=" + dbLogin + ";";
      }
      if (!string.IsNullOrEmpty(dbPassword)) {
        // A password with no login is treated as a database password; with a login it becomes a
        // user password. For folder C:\Data, full name Sales.mdb, no login and password abc, the
        // result is Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\Data\Sales.mdb;Jet
        // OLEDB:Database Password=abc, with no closing semicolon.
        if (string.IsNullOrEmpty(dbLogin)) {
          connectionString += "Jet OLEDB:Database Password=" + dbPassword;
        } else {
          connectionString += "Password=" + dbPassword;
        }
      }
      return connectionString;
    }
    public override string GetOleDbConnectionString(string dbServer, string dbName, string dbLogin, string dbPassword) {
      // The main connection string is already in OLE DB form, so it is returned unchanged.
      return GetConnectionString(dbServer, dbName, dbLogin, dbPassword);
    }
    public override string GetDatabaseSuffix() {
      return "";
    }
    public override List<string> ListDatabases(string server, string login, string password) {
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
