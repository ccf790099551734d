using System;
using System.Collections.Generic;

namespace MelveTor.Tools.ZipTools
{
    /// <summary>
    /// Unzips a zip file into a folder through UnZipThread, on the caller's thread, and reads the
    /// signature in its comment: a ZipCommentInfo XML comment, the application type name that
    /// ZipThread writes, a legacy "text|type^file" comment, or a legacy shared group
    /// "SharedDatabaseGroup|type^file|type^file...".
    /// </summary>
    public class UnZipper : IDisposable
    {
        private const string SharedGroupSignature = "SharedDatabaseGroup";

        private string _FileName;
        private string _Destination;
        private List<string> _FilesToUnzip = new List<string>();
        private List<string> _UnzippedFiles = new List<string>();

        public UnZipper(string zipFileName, string destination)
        {
            _FileName = zipFileName;
            _Destination = destination;
            using (var zipFile = new ICSharpCode.SharpZipLib.Zip.ZipFile(zipFileName))
            {
                ZipComment = zipFile.ZipFileComment ?? string.Empty;
            }
        }

        public ApplicationType ApplicationType { get; set; }

        public string ZipComment { get; private set; }

        /// <summary>
        /// Backup names to unzip (compared without ".bak"); empty unzips every entry.
        /// </summary>
        public List<string> FilesToUnzip
        {
            get { return _FilesToUnzip; }
        }

        public List<string> UnzippedFiles
        {
            get { return _UnzippedFiles; }
        }

        public void UnZipFile()
        {
            UnZipThread unZipThread = new UnZipThread(_FileName, _Destination);
            unZipThread.ApplicationType = ApplicationType;
            unZipThread.FilesToUnzip.AddRange(_FilesToUnzip);
            unZipThread.UnZipThreadStart();
            _UnzippedFiles = unZipThread.UnzippedFiles;
        }

        public bool IsGenericBackup()
        {
            ZipCommentInfo info = ZipCommentInfo.ConvertFromXml(ZipComment);
            return info != null && info.IsGenericBackup;
        }

        public bool IsSharedDatabaseGroup()
        {
            ZipCommentInfo info = ZipCommentInfo.ConvertFromXml(ZipComment);
            if (info != null)
                return info.IsSharedDBGroup;

            return ZipComment.Contains(SharedGroupSignature);
        }

        /// <summary>
        /// Maps each application type number in the archive to its backup file name.
        /// </summary>
        public Dictionary<int, string> ParseZipGroupSignature()
        {
            ZipCommentInfo info = ZipCommentInfo.ConvertFromXml(ZipComment);
            if (info != null)
                return info.GetFileNameDictionary();

            var files = new Dictionary<int, string>();
            foreach (string pair in ZipComment.Split('|'))
            {
                int hat = pair.IndexOf('^');
                int appType;
                if (hat > 0 && int.TryParse(pair.Substring(0, hat).Trim(), out appType))
                    files[appType] = pair.Substring(hat + 1).Trim();
            }
            return files;
        }

        /// <summary>
        /// True when the archive holds a backup of ApplicationType.
        /// </summary>
        public bool VerifySignature()
        {
            ZipCommentInfo info = ZipCommentInfo.ConvertFromXml(ZipComment);
            if (info != null)
                return info.ContainsApp(ApplicationType);

            if (ZipComment.Trim() == ApplicationType.ToString())
                return true;

            return ParseZipGroupSignature().ContainsKey((int)ApplicationType);
        }

        public void Dispose()
        {
        }
    }
}
