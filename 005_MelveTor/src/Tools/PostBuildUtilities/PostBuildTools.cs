using MelveTor.Data;
using System;
using System.IO;

namespace MelveTor.Tools.PostBuildUtilities
{
    public class PostBuildAppInfo
    {
        public ApplicationType ApplicationType;
        public DatabaseConnectionInformation DBInfo;
        public string DLLFile = string.Empty;
        public PostBuildAppInfo(ApplicationType appType, DatabaseConnectionInformation dbInfo, string dllFile)
        {
            DBInfo = dbInfo;
            ApplicationType = appType;
            DLLFile = dllFile;
        }
    }

    /// <summary>
    /// Command-line options for the post-build utility. Each one is given as /NAME=value, and any
    /// option that is not given falls back to a default.
    /// </summary>
    public class PostBuildOptions
    {
        public String BackupFolder = String.Empty;
        public String BlankZipFolder = String.Empty;
        public String GroupName = String.Empty;
        public String ServerName = String.Empty;
        public String DLLFolder = String.Empty;
        public string LogFile = String.Empty;
        public string ReleaseType = String.Empty;
        public DateTime? BuildDate = null;

        public ErrorCode ParseStartupArguments(string[] args)
        {
            foreach (String arg in args)
            {
                // Option names are matched case-insensitively, and the value keeps its original
                // case. Unknown arguments are ignored, and when an option is repeated the last one
                // wins.
                if (arg.ToUpper().StartsWith("/BACKUPFOLDER="))
                {
                    this.BackupFolder = arg.Substring("/BACKUPFOLDER=".Length);
                }
                else if (arg.ToUpper().StartsWith("/BLANKZIPFOLDER="))
                {
                    this.BlankZipFolder = arg.Substring("/BLANKZIPFOLDER=".Length);
                }
                else if (arg.ToUpper().StartsWith("/GROUPNAME="))
                {
                    this.GroupName = arg.Substring("/GROUPNAME=".Length);
                }
                else if (arg.ToUpper().StartsWith("/SERVERNAME="))
                {
                    this.ServerName = arg.Substring("/SERVERNAME=".Length);
                }
                else if (arg.ToUpper().StartsWith("/DLLFOLDER="))
                {
                    this.DLLFolder = arg.Substring("/DLLFOLDER=".Length);
                }
                else if (arg.ToUpper().StartsWith("/LOGFILE="))
                {
                    this.LogFile = arg.Substring("/LOGFILE=".Length);
                }
                else if (arg.ToUpper().StartsWith("/RELEASETYPE="))
                {
                    this.ReleaseType = arg.Substring("/RELEASETYPE=".Length);
                }
                else if (arg.ToUpper().StartsWith("/BUILDDATE="))
                {
                    var strDate = arg.Substring("/BUILDDATE=".Length);
                    DateTime dt;
                    // A date that cannot be parsed is ignored, so BuildDate can still come from
                    // the DLL timestamp below. The time of day is dropped.
                    if (DateTime.TryParse(strDate, out dt))
                    {
                        this.BuildDate = dt.Date;
                    }
                }
            }

            if (String.IsNullOrEmpty(this.BackupFolder))
            {
                this.BackupFolder = @"\\buildhost.example\BRALANOR\Blanks";
            }
            if (String.IsNullOrEmpty(this.BlankZipFolder))
            {
                this.BlankZipFolder = @"C:\BlankZips";
            }
            if (String.IsNullOrEmpty(this.ServerName))
            {
                this.ServerName = "buildhost.example";
            }
            if (String.IsNullOrEmpty(this.DLLFolder))
            {
                this.DLLFolder = @"\\releasehost.example\Release Build";
            }
            if (String.IsNullOrEmpty(this.LogFile))
            {
                this.LogFile = @"C:\PostBuildUtilityErrors.txt";
            }
            if (String.IsNullOrEmpty(this.ReleaseType))
            {
                this.ReleaseType = "Dev";
            }
            // This default depends on ReleaseType, so it must follow the ReleaseType default. For
            // example, no arguments gives "Blank_Dev".
            if (String.IsNullOrEmpty(GroupName))
            {
                this.GroupName = "Blank_" + this.ReleaseType;
            }

            // The fallback build date is the last local write date of the main DLL in DLLFolder,
            // and it stays null if that file is missing.
            if (this.BuildDate == null && !string.IsNullOrEmpty(this.DLLFolder)
                && System.IO.File.Exists(System.IO.Path.Combine(this.DLLFolder, "CalleDor.MelveTor.dll")))
            {
                var fileInfo = new System.IO.FileInfo(System.IO.Path.Combine(this.DLLFolder, "CalleDor.MelveTor.dll"));
                if (fileInfo != null)
                {
                    this.BuildDate = fileInfo.LastWriteTime.Date;
                }
            }
            // Always returns a default ErrorCode, since a missing or malformed option never fails
            // parsing.
            return new ErrorCode();
        }
    }
}
