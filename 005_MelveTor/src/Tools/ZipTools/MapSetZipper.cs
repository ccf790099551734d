/*
 * Builds one zip archive from groups of files that share a base name with each given file, placing
 * every entry under a folder named after the map set. CompressMapSet creates the output, and for
 * each given path that exists it gathers all sibling files with the same name and any extension.
 * Each of those files goes to AddFileToZipStream, whose per-file status is collected into the
 * returned StatusList. Given paths that do not exist are skipped without any status, and any
 * failure outside the per-file copy becomes a single error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace MelveTor.Tools.ZipTools
{
    public class MapSetZipper
    {
        private ZipCompressionLevel _compressionLevel;
        private int _fileWriteBufferSize = 4096;

        public MapSetZipper(ZipCompressionLevel compressionLevel = ZipCompressionLevel.Moderate)
        {
            this._compressionLevel = compressionLevel;
        }

        public StatusList CompressMapSet(string outputPathAndFileName, string mapSetName, IEnumerable<string> shapeFilePaths)
        {
            StatusList statusList = new StatusList();

            try
            {
                using (var zipStream = new ZipOutputStream(File.Create(outputPathAndFileName)))
                {
                    zipStream.SetLevel((int)this._compressionLevel);

                    foreach (var shapeFilePath in shapeFilePaths)
                    {
                        if (!File.Exists(shapeFilePath))
                        {
                            continue;
                        }

                        var fileInfo = new FileInfo(shapeFilePath);
                        var fileDirPath = new DirectoryInfo(fileInfo.DirectoryName);

                        // The extension is stripped and replaced by a wildcard. For
                        // "C:\maps\roads.shp" the pattern "roads.*" picks up roads.shp, roads.dbf,
                        // roads.shx and any other file named roads in that folder.
                        var setFiles = fileDirPath.GetFiles(fileInfo.Name.Replace(fileInfo.Extension, "") + ".*");

                        foreach (var setFile in setFiles)
                        {
                            // Every file of every set is placed under the one folder named by
                            // mapSetName.
                            statusList.AddStatusCode(AddFileToZipStream(setFile, zipStream, mapSetName), false);
                        }
                    }

                    zipStream.Finish();
                    zipStream.Close();
                }
            }
            catch (Exception ex)
            {
                statusList.AddError("Failed to Compress Map Set files: " + mapSetName, ex.GetExceptionDetailsString());
            }

            return statusList;
        }

        private StatusCode AddFileToZipStream(FileInfo fileInfo, ZipOutputStream zipOutStream, string relativePath)
        {
            // The buffer is the smaller of the file length and 4096 bytes. A zero-length file
            // gives an empty buffer, so the copy loop writes nothing and ends on its first pass.
            var fileWriteSize = this._fileWriteBufferSize;

            if (fileInfo.Length < fileWriteSize)
            {
                fileWriteSize = (int)fileInfo.Length;
            }

            var data = new byte[fileWriteSize];
            var filePath = fileInfo.FullName;

            try
            {
                using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // Path.Combine joins with the platform separator: with mapSetName "Set1" and
                    // file "roads.dbf" the entry is "Set1\roads.dbf" on Windows.
                    var entry = new ZipEntry(Path.Combine(relativePath, Path.GetFileName(fileStream.Name)));
                    // The entry time is the moment of compression, not the file's last write time.
                    entry.DateTime = DateTime.Now;
                    entry.Size = fileInfo.Length;

                    zipOutStream.PutNextEntry(entry);

                    var bytesRead = 0;

                    do
                    {
                        bytesRead = fileStream.Read(data, 0, fileWriteSize);
                        zipOutStream.Write(data, 0, bytesRead);

                    } while (bytesRead > 0);

                    fileStream.Close();
                }
            }
            catch (FileNotFoundException)
            {
                // The file is reported as a skipped warning, and the caller goes on with the
                // remaining files of the set.
                return new StatusCode(StatusType.Warning, string.Format("File '{0}' not found during compression.  File skipped.", fileInfo.FullName));
            }
            catch (Exception ex)
            {
                return new StatusCode(StatusType.Warning, string.Format("An error occurred while compressing File '{0}': {1}.  File skipped.", fileInfo.FullName, ex.GetExceptionDetailsString()));
            }

            return new StatusCode(string.Format("File '{0}' successfully compressed.", fileInfo.FullName));
        }
    }
}
