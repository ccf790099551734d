/*
 * Exports the stored application settings of several applications in a shared database group into
 * one zip file. ExportSettingsXml first drops applications that are not linked or are covered by
 * another selected application. It then validates the target path and runs the export on a
 * progress dialog's background worker. The worker checks backup access and reads the settings row
 * from each application's ApplicationSettings table into a temporary XML file. It records
 * per-application details in a ZipCommentInfo that becomes the zip signature, zips the files and
 * deletes the temporary copies. Errors travel back as StatusList or ErrorResult values rather than
 * as exceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using LanbeLia.Dialog.Common;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.Tools;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.ProgramLinking;
using MelveTor.Security.User;
using MelveTor.Tools;
using MelveTor.Tools.ZipTools;


namespace LanbeLia.Database
{
  public class GroupAppSettingsExporter
  {
    /// <summary>
    /// Name of the ApplicationSettings row whose value holds the settings XML; it is matched
    /// case-insensitively.
    /// </summary>
    public static readonly string BASE_SETTINGS_OBJECT_KEY = "_OBJECT_";

    private readonly DatabaseConnectionInformation _AdminDbInfo;
    /// <summary>
    /// Holds the caller's own dictionary, so removals made by RemoveUnLinkedApplications are
    /// visible to the caller. A non-empty value overrides the database name recorded for that
    /// application.
    /// </summary>
    private Dictionary<ApplicationType, string> _ApplicationsToExport;

    public GroupAppSettingsExporter(DatabaseConnectionInformation adminDbInfo)
    {
      _AdminDbInfo = adminDbInfo;
    }

    public StatusList ExportSettingsXml(string exportPath, Dictionary<ApplicationType, string> applications)
    {
      _ApplicationsToExport = applications;
      // Runs before path validation, so the caller's dictionary is trimmed even when the path
      // turns out to be invalid.
      RemoveUnLinkedApplications();
      
      var statusList = new StatusList();
      statusList.AddErrorCode(ValidateFilePath(exportPath));
      // An invalid path returns before any dialog is shown.
      if (statusList.Success == false)
      {
        return statusList;
      }

      var progressDialog = new ProgressDialog("Exporting Application Database Settings...", "Exporting Application Database Settings", exportPath);
      progressDialog.DisplayCancelButton = false;
      progressDialog.Style = ProgressBarStyle.Marquee;
      progressDialog.MinimumDisplayTime = 2000;
      progressDialog.BackgroundWorker.DoWork += BackgroundWorker_DoWork;
      progressDialog.SetStartAsMarqueeProgressMode();
      // ShowDialog blocks until the worker finishes; the dialog was given the export path, and
      // DoWork treats its argument as that path.
      progressDialog.ShowDialog();

      // The worker's result replaces the status only when it is a StatusList; otherwise the status
      // from path validation is returned, with the error of a worker that threw.
      if (progressDialog.ProgressWorkerResult != null && progressDialog.ProgressWorkerResult is StatusList)
      {
        statusList = progressDialog.ProgressWorkerResult as StatusList;
      }
      if (progressDialog.Error != null)
      {
        // A thrown exception surfaces here as the dialog's Error and is added to whichever status
        // list is being returned.
        statusList.AddErrorCode(progressDialog.Error.GetErrorCode(ApplicationGlobal.License));
      }

      return statusList;
    }

    private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      // A null or empty argument yields a failed status instead of an exception.
      if (e.Argument == null || e.Argument.ToString().IsNullOrEmpty())
      {
        e.Result = new StatusList(new ErrorCode(false, "Invalid path"));
        return;
      }

      StatusList results = CreateExportZipFile(e.Argument.ToString());
      e.Result = results;
    }

    private StatusList CreateExportZipFile(string filePath)
    {
      // The access check applies only when a user is logged in.
      if (ApplicationGlobal.User != null  && !SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.BackupDatabase, false))
      {
        return new StatusList(new ErrorCode(false, "You do not have security access to backup a database app settings."));
      }

      // An existing file at the target is removed first so the zip is written from scratch.
      if (File.Exists(filePath))
      {
        File.Delete(filePath);
      }

      var zipInfo = new ZipCommentInfo();
      if (ApplicationGlobal.License != null)
      {
        zipInfo.UnitName = ApplicationGlobal.License.Unit;
      }
      zipInfo.ZipDate = System.DateTime.Now;
      zipInfo.ApplicationBuildVersion = MiscTools.GetApplicationVersionDateString();
      zipInfo.ApplicationThatCreatedZip = ApplicationGlobal.ApplicationConstants.ApplicationType;
      zipInfo.UserWhoCreatedZip = ApplicationGlobal.User.Username;
      zipInfo.IsSharedDBGroup = true;

      // Temporary XML files are written before the zip exists, so a failure here returns before
      // any zip is created.
      var fileResult = CreateApplicationExportFiles(zipInfo);
      if (fileResult.Failed)
      {
        return new StatusList(fileResult.ErrorCode);
      }

      var exportedFiles = fileResult.Result;
      try
      {
        var ziplist = new System.Collections.ArrayList();
        foreach (string file in exportedFiles)
        {
          ziplist.Add(file);
        }

        var zipper = new Zipper(filePath, ((ZipCompressionLevel)5).ToType<int>(), 10000);
        // The serialized ZipCommentInfo carries the per-application file names and database names
        // that CreateApplicationExportFiles filled in.
        zipper.ZipSigniture = (ZipCommentInfo.ConvertToXml(zipInfo));
        zipper.ZipFiles(ziplist);

        foreach (string file in exportedFiles)
        {
          // Deleting each temporary file is best effort; a file that cannot be deleted does not
          // fail the export.
          try
          {
            File.Delete(file);
          }
          catch {}
        }
      }
      catch (System.Exception ex)
      {
        return new StatusList(new ErrorCode(false, "Unable to zip up the export files.", ex.GetExceptionDetailsString(ApplicationGlobal.License)));
      }

      return new StatusList();
    }

    private ErrorResult<List<string>> CreateApplicationExportFiles(ZipCommentInfo zipInfo)
    {
      var exportedFiles = new List<string>();

      foreach (ApplicationType appType in _ApplicationsToExport.Keys)
      {
        //Determine if the current user has access to export the appTypes's settings.
        bool hasAccess = ApplicationGlobal.User.HasAccess(appType, MelveTor.Security.User.SecurityCategories.Database.BackupDatabase) || appType == ApplicationType.Camp ? true : false;

        if(hasAccess == true)
        {
          ErrorResult<DatabaseConnectionInformation> dbResults = GetApplicationDbInfo(appType);

          if(dbResults.Success == false)
          {
            // The first application whose connection cannot be resolved ends the whole export with
            // that error.
            return new ErrorResult<List<string>>(dbResults.ErrorCode);
          }

          DatabaseConnectionInformation dbInfo = dbResults.Result;

          var xdocFile = System.IO.Path.GetTempPath();
          // For an application whose abbreviation string is "AB", the file is "<temp
          // folder>\AB_AppDbSettings.xml". The name is fixed per application, so a later export
          // overwrites it.
          var xdocFilename = string.Format("{0}_AppDbSettings", appType.GetAbbreviationString());
          xdocFilename = System.IO.Path.Combine(xdocFile, xdocFilename + ".xml");

          try
          {
            var dbName = dbInfo.DatabaseName;

            // The dictionary value changes only the name written into the zip info; the connection
            // below still uses dbInfo's own database.
            if (string.IsNullOrEmpty(_ApplicationsToExport[appType]) == false)
            {
              dbName = _ApplicationsToExport[appType];
            }

            //Save the settings into an Xml doc.
            var appSettings = string.Empty;
            using (var conn = new LorreviaConnection(dbInfo))
            {
              conn.Open();
              using (var cmd = new LorreviaCommand(conn.DBType, "Select * From ApplicationSettings", conn))
              {
                using (var rdr = cmd.ExecuteReader())
                {
                  // Every row is read. If several names match, the last one wins; if none match,
                  // appSettings stays empty.
                  while (rdr.Read())
                  {
                    var name = rdr["name"].ToString();
                    var value = rdr["value"].ToString();
                    if (name.Equals(BASE_SETTINGS_OBJECT_KEY, System.StringComparison.InvariantCultureIgnoreCase))
                    {
                      appSettings = value;
                    }
                  }
                  rdr.Close();
                }
              }
              var appXDoc = new System.Xml.XmlDocument();
              // A null resolver stops the document from fetching external resources such as DTDs.
              appXDoc.XmlResolver = null;
              // An empty string is not valid XML, so an application without the settings row fails
              // here and falls to the catch below.
              appXDoc.LoadXml(appSettings);
              appXDoc.Save(xdocFilename);
            }

            exportedFiles.Add(xdocFilename);

            var appInfo = new ZipCommentAppInfo();
            appInfo.FileName = System.IO.Path.GetFileName(xdocFilename);
            appInfo.ApplicationType = appType;
            appInfo.FileNameWithPath = xdocFilename;
            appInfo.DatabaseName = dbName;
            zipInfo.SetAppInfo(appType, appInfo);
          }
          catch(System.Exception exc)
          {
            try
            {
              // Removes a partly written file for this application before reporting the error.
              File.Delete(xdocFilename);
            }
            catch 
            {}

            return new ErrorResult<List<string>>(exc.GetErrorCode(ApplicationGlobal.License));
          }
        }
      }

      return new ErrorResult<List<string>>(exportedFiles);
    }

    private ErrorResult<DatabaseConnectionInformation> GetApplicationDbInfo(ApplicationType appType)
    {
      DatabaseConnectionInformation dbInfo = null;

      try
      {
        // The Administration type uses the admin connection given to the constructor instead of
        // looking one up.
        if (appType == ApplicationType.Administration)
        {
          //Get the Admin DB Info.
          dbInfo = _AdminDbInfo;
        }
        else
        {
          dbInfo = ExternalApplicationObjects.GetConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings, appType);
        }
      
        //If the database info could not be found and we are exporting the current application then we will get its db info.
        if(dbInfo == null && appType == ApplicationGlobal.ApplicationConstants.ApplicationType && ApplicationGlobal.DatabaseSettings != null)
        {
          dbInfo = ApplicationGlobal.DatabaseSettings.ConnectionInformation;
        }

        if(dbInfo == null)
        {
          // A null result becomes a failed ErrorResult naming the application.
          return new ErrorResult<DatabaseConnectionInformation>(null, new ErrorCode(false, "Unable to get connection information for application: " + appType.GetString()));
        }
      }
      catch(System.Exception exc)
      {
        return new ErrorResult<DatabaseConnectionInformation>(null, exc.GetErrorCode(ApplicationGlobal.License));
      }

      return new ErrorResult<DatabaseConnectionInformation>(dbInfo);
    }

    private ErrorCode ValidateFilePath(string exportPath)
    {
      try
      {
        var directory = System.IO.Path.GetDirectoryName(exportPath);
        var filename = System.IO.Path.GetFileName(exportPath);

        // For example, "C:\exports\" has an empty file name and "C:\missing\a.zip" has a directory
        // that does not exist, so both fail. Anything that makes these path calls throw gets the
        // same message in the catch.
        if (System.IO.Directory.Exists(directory) == false || string.IsNullOrEmpty(filename))
        {
          return new ErrorCode(false, "You must select a valid file to save your exported settings.");
        }
      }
      catch
      {
        return new ErrorCode(false, "You must select a valid file to save your exported settings.");
      }

      return new ErrorCode(true);
    }

    private void RemoveUnLinkedApplications()
    {
      var removeList = new List<ApplicationType>();

      foreach (ApplicationType appType in _ApplicationsToExport.Keys)
      {
        // Keeps Administration and the running application whatever their link state; any other
        // type that is not linked is dropped.
        if (appType != ApplicationType.Administration && appType != ApplicationGlobal.ApplicationConstants.ApplicationType && !ExternalApplicationObjects.IsLinked(ApplicationGlobal.ApplicationDatabaseSettings, appType))
        {
          removeList.Add(appType);
        }
      }

      //Has to add Domain aka Camp application also
      if (_ApplicationsToExport.ContainsKey(ApplicationType.Weblink) == true)
      {
        if (_ApplicationsToExport.ContainsKey(ApplicationType.Membership) == true || _ApplicationsToExport.ContainsKey(ApplicationType.Domain) == true)
        {
          if (!removeList.Contains(ApplicationType.Domain))
          {
            removeList.Add(ApplicationType.Domain);
          }

          if (!removeList.Contains(ApplicationType.Membership))
          {
            removeList.Add(ApplicationType.Membership);
          }
        }
      }

      if (_ApplicationsToExport.ContainsKey(ApplicationType.Weblink) == true)
      {
        // In the same way, Registrant is dropped when Weblink is selected.
        if (_ApplicationsToExport.ContainsKey(ApplicationType.Registrant) == true)
        {
          if (!removeList.Contains(ApplicationType.Registrant))
          {
            removeList.Add(ApplicationType.Registrant);
          }
        }
      }

      // When ExtreemEvents is selected, its Services entry is dropped; the next block does the
      // same for its Web entry.
      if (_ApplicationsToExport.ContainsKey(ApplicationType.ExtreemEventsServices) == true &&
        _ApplicationsToExport.ContainsKey(ApplicationType.ExtreemEvents) == true)
      {
        if (!removeList.Contains(ApplicationType.ExtreemEventsServices))
        {
          removeList.Add(ApplicationType.ExtreemEventsServices);
        }
      }

      if (_ApplicationsToExport.ContainsKey(ApplicationType.ExtreemEventsWeb) == true && _ApplicationsToExport.ContainsKey(ApplicationType.ExtreemEvents) == true)
      {
        if (!removeList.Contains(ApplicationType.ExtreemEventsWeb))
        {
          removeList.Add(ApplicationType.ExtreemEventsWeb);
        }
      }

      // Removal happens after enumeration because a Dictionary cannot be changed while its Keys
      // are being iterated.
      foreach (ApplicationType appType in removeList)
      {
        _ApplicationsToExport.Remove(appType);
      }
    }
  }
}
