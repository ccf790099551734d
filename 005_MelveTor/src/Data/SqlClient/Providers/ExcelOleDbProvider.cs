/*
 * Supplies Excel workbook settings for the LorreviaProvider base and reads sheets through the Jet
 * OLE DB engine. It uses the same types, function formats and #-delimited dates as Access.
 * GetConnectionString points at a workbook inside CommonDatabasesFolder and adds the Excel
 * extended properties. The server-side maintenance members throw.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Odbc;
using System.Data;
using System.Data.OleDb;

namespace MelveTor.Data.SqlClient.Providers {
  public class ExcelOleDbProvider : LorreviaProvider {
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
    /// <summary>
    /// Calls the parameterless constructor first, so all types and formats are set before
    /// ApplicationType.
    /// </summary>
    public ExcelOleDbProvider(ApplicationType applicationType):this() {
      this.ApplicationType = applicationType;
    }
    public ExcelOleDbProvider(): base(DatabaseType.Microsoft_Excel){
      ConnectionType = typeof(System.Data.OleDb.OleDbConnection);
      CommandType = typeof(System.Data.OleDb.OleDbCommand);
      CommandBuilderType = typeof(System.Data.OleDb.OleDbCommandBuilder);
      DataAdapterType = typeof(System.Data.OleDb.OleDbDataAdapter);
      ParameterType = typeof(System.Data.OleDb.OleDbParameter);
      ConnectionStringDatabaseField = "Data Source";
      UpperFormat = "UCASE({0})";
      LowerFormat = "LCASE({0})";
      DateFormat = "yyyy-MM-dd HH:mm:ss";
      // Date literals are written between # marks, as the Jet engine expects.
      DateStartDelimiter = "#";
      DateEndDelimiter = "#";
    }
    /// <summary>
    /// Server, login and password are ignored; only the folder and the file name shape the string.
    /// </summary>
    public override string GetConnectionString(string dbServer, string dbName, string dbLogin, string dbPassword) {
      // The folder must be set before use; null or empty throws InvalidOperationException.
      if (_CommonDatabasesFolder == null || _CommonDatabasesFolder.Length == 0)
        throw new InvalidOperationException("CommonDatabasesFolder property is blank or null");
      string path = CommonDatabasesFolder + "\\";
      dbName = GetFullDatabaseName(dbName);
      // Jet 4.0 is used for every file name, whatever its extension.
      string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;";
      connectionString += "Data Source=" + path + dbName + ";";
      // Excel 8.0 selects the workbook format, HDR=YES makes the first row the column names, and
      // IMEX=1 has the driver read mixed-type columns as text. For folder D:\Sheets and full name
      // Rates.xls the result is Provider=Microsoft.Jet.OLEDB.4.0;Data
      // Source=D:\Sheets\Rates.xls;Extended Properties="Excel 8.0;HDR=YES;IMEX=1".
      connectionString += "Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
      return connectionString;
    }
    public override string GetOleDbConnectionString(string dbServer, string dbName, string dbLogin, string dbPassword) {
      // The main connection string is already in OLE DB form, so it is returned unchanged.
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
