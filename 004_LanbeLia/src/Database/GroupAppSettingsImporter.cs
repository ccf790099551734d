/*
 * Imports application settings from an exported zip. It unzips the file into the temp folder, then
 * for each target application loads that application's XML file and writes it into the
 * ApplicationSettings table of the named target database. Missing files produce warnings and
 * failures produce errors in the returned StatusList, and neither stops the remaining
 * applications.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using MelveTor.Tools.ZipTools;

namespace LanbeLia.Database
{
  public class GroupAppSettingsImporter
  {
    /// <summary>
    /// Keyed by the integer value of ApplicationType, mapping each one to its file name inside the
    /// zip.
    /// </summary>
    private readonly Dictionary<int, string> _AppFiles;
    /// <summary>
    /// Target database name for each application; its keys decide which applications are imported.
    /// </summary>
    private readonly Dictionary<ApplicationType, string> _TargetDatabases;
    private readonly string _FilePath;
    /// <summary>
    /// Supplies the server, credentials, database type and data folder for every target; only the
    /// database name comes from _TargetDatabases.
    /// </summary>
    private readonly DatabaseConnectionInformation _DbInfo;

    public GroupAppSettingsImporter(string filePath, Dictionary<int, string> appFiles, Dictionary<ApplicationType, string> targetDatabases, DatabaseConnectionInformation dbInfo)
    {
      _FilePath = filePath;
      _AppFiles = appFiles;
      _TargetDatabases = targetDatabases;
      _DbInfo = dbInfo;
    }

    public StatusList ImportApplicationDatabaseSettings()
    {
      var statusList = new StatusList();

      var temppath = Path.GetTempPath();
      // Everything is extracted to the shared temp folder, and files are then looked up there by
      // the names in _AppFiles.
      var unzipper = new UnZipper(_FilePath, temppath);
      unzipper.UnZipFile();

      foreach(ApplicationType appType in _TargetDatabases.Keys)
      {
        if (_AppFiles.ContainsKey((int)appType) == false)
        {
          statusList.AddStatusCode(new StatusCode(StatusType.Warning, string.Format("No file found for application {0}, cannot import settings.", appType.GetString())), false);
          continue;
        }

        // The name must match an entry of UnzippedFiles exactly as stored.
        if (unzipper.UnzippedFiles.Contains(_AppFiles[(int)appType]) == false)
        {
          statusList.AddStatusCode(new StatusCode(StatusType.Warning, string.Format("Count not locate unzipped file {0} for application {1}, cannot import settings.", _AppFiles[(int)appType], appType.GetString())), false);
          continue;
        }

        try
        {
          //Parse the xml file.
          XmlDocument xDoc = new XmlDocument();
          xDoc.XmlResolver = null;
          xDoc.Load(Path.Combine(temppath, _AppFiles[(int)appType]));

          //Save the Xml doc to the database.
          var dbSettings = new DatabaseConnectionInformation(_DbInfo.DBType, appType, _DbInfo.ServerName, _TargetDatabases[appType], _DbInfo.DatabaseUser, _DbInfo.DatabasePassword, _DbInfo.DataFolder);

          using(var conn = new LorreviaConnection(dbSettings))
          {
            conn.Open();
            var cmd = new SqlUpdateCommandString("ApplicationSettings", string.Empty, conn.DBType);
            // The document's whole InnerXml is written into the value field.
            cmd.AddField("value", xDoc.InnerXml);

            using(var command = new LorreviaCommand(conn.DBType, cmd.ToString(), conn))
            {
              command.ExecuteNonQuery();
            }
          }
        }
        catch(System.Exception exc)
        {
          // A file that does not parse or a failed update is recorded as an error, so the import
          // is not reported as a success, and the loop moves on to the next application.
          statusList.AddStatusCode(new StatusCode(StatusType.Error, string.Format("Falied updating settings for application: {0}", appType.GetString()), exc.Message), false);
        }
      }

      return statusList;
    }
  }
}
