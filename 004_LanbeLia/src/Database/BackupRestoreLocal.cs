/*
 * Packs per-application backup files into one signed ZIP archive and unpacks such archives after
 * checking the signature. UnzipFiles configures an UnZipper with the target folder and application
 * type, rejects archives whose signature does not match, and for shared database groups adds only
 * the entry mapped to this application before extracting. ZipFilesNew collects the existing files
 * listed in the ZipCommentInfo, zips them under the signature, then deletes the source files.
 */
using MelveTor.Tools.ZipTools;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MelveTor;

namespace LanbeLia.Database
{
    /// <summary>
    /// BackupRestoreLocal
    /// </summary>
    public static class BackupRestoreLocal
    {
        // Unzip
        public static ErrorCode UnzipFiles(string fileName, string temporaryFolder, ApplicationType applicationType)
        {
            UnZipper unZipper = new UnZipper(fileName, temporaryFolder);
            unZipper.ApplicationType = applicationType;

            //Check Signature
            if (!unZipper.VerifySignature())
            {
                // Placeholder {1} is the application description and {0} the archive path, so the
                // application is listed first in the message.
                string message = string.Format
                    ("The signature in the .ZIP file does not match the application trying to unzip it. \r\nApplication: {1} \r\nFile: {0}", fileName, applicationType.GetDescription());
                return new ErrorCode(false, message);
            }

            // In a shared group archive the entry name comes from the group signature, keyed by
            // the application type's integer value; when no key matches, nothing is added to
            // FilesToUnzip.
            if (unZipper.IsSharedDatabaseGroup())
            {
                Dictionary<int, string> zipGroupDictionary = unZipper.ParseZipGroupSignature();
                if (zipGroupDictionary.ContainsKey((int)applicationType))
                {
                    unZipper.FilesToUnzip.Add(zipGroupDictionary[(int)applicationType]);
                }
            }

            unZipper.UnZipFile();

            //Success!
            return new ErrorCode();
        }

        public static void ZipFilesNew(string fileName, string zipSignature, ZipCommentInfo zipInfo, int compressionLevel = 5, int writeSize = 10000)
        {
            ArrayList zipItems = new ArrayList();

            //loop thru the applications and grab the backup files we generated
            foreach (string key in zipInfo.DictAppInfo.Keys)
            {
                // Application entries whose file is missing on disk are skipped rather than
                // failing the zip.
                if (File.Exists(zipInfo.DictAppInfo[key].FileNameWithPath))
                {
                    zipItems.Add(zipInfo.DictAppInfo[key].FileNameWithPath);
                }
            }

            //There always the .BAK for the database backup
            string fileNameDB = fileName.ToUpper().Replace(".BAK", ".ZIP");

            // The archive path is the upper-cased input path with .BAK swapped for .ZIP, so
            // C:\Data\db.bak becomes C:\DATA\DB.ZIP.
            Zipper zipper = new Zipper(fileNameDB, compressionLevel, writeSize);
            zipper.ZipSigniture = zipSignature;
            zipper.ZipFiles(zipItems);

            foreach (object o in zipItems)
            {
                string zipItemFileName = string.Empty;
                if (o != null)
                    zipItemFileName = o.ToString();

                try
                {
                    // Each source file is deleted once zipped; a failed delete is swallowed so the
                    // remaining files are still attempted.
                    File.Delete(zipItemFileName);
                }
                catch (Exception)
                {
                }
            }
        }

    }
}
