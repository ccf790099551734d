/*
 * Packs the files of one directory into a single new zip archive, optionally descending into
 * subdirectories and optionally keeping only files written after a cutoff time. CompressDirectory
 * checks the source, creates the output file and zip stream, and hands the stream to
 * CompressDirectoryInternal. That method walks the tree and calls AddFileToZipStream once for each
 * kept file. Each file yields its own status, and these are merged upward into one StatusList. A
 * file that cannot be read becomes a warning and the walk carries on, while a failure outside the
 * per-file step becomes a single error.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace MelveTor.Tools.ZipTools
{
    public class AttachmentZipper
    {
        /// <summary>
        /// The enum's numeric value is passed straight to ZipOutputStream.SetLevel for every
        /// archive this instance writes.
        /// </summary>
        private ZipCompressionLevel _compressionLevel;
        /// <summary>
        /// Upper bound on the chunk size used when copying a file into the archive; smaller files
        /// use a buffer of their own length.
        /// </summary>
        private int _fileWriteBufferSize = 4096;

        public AttachmentZipper(ZipCompressionLevel compressionLevel = ZipCompressionLevel.Moderate)
        {
            this._compressionLevel = compressionLevel;
        }

        public StatusList CompressDirectory(string outputPathAndFileName, string sourceDirectory, DateTime? fileCutoffDateTime = null, bool recursive = false)
        {
            StatusList statusList = new StatusList();
            
            try
            {
                var sourceDir = new DirectoryInfo(sourceDirectory);

                // Returning here means no output file is created when the source directory is
                // missing.
                if (!sourceDir.Exists)
                {
                    statusList.AddError(string.Format("Source Directory: {0} could not be found or does not exist", sourceDirectory));
                    return statusList;
                }

                using (var zipStream = new ZipOutputStream(File.Create(outputPathAndFileName)))
                {
                    zipStream.SetLevel((int)this._compressionLevel);
                    statusList.Merge(CompressDirectoryInternal(sourceDir, zipStream, fileCutoffDateTime: fileCutoffDateTime, recursive: recursive), appendMessagesAsDetails: false);
                    // Finish writes the archive's closing directory before the stream is closed.
                    zipStream.Finish();
                    zipStream.Close();
                }
            }
            catch (Exception ex)
            {
                statusList.AddError("Failed to Compress: " + sourceDirectory, ex.GetExceptionDetailsString());
            }

            return statusList;
        }

        /// <summary>
        /// relativePath is the folder prefix for entry names. It is empty at the top and grows by
        /// one folder name plus a backslash per level. Files of a folder are added before any of
        /// its subdirectories is entered.
        /// </summary>
        private StatusList CompressDirectoryInternal(DirectoryInfo directory, ZipOutputStream zipOutStream, DateTime? fileCutoffDateTime, bool recursive, string relativePath = "")
        {
            var statusList = new StatusList();
 
            var files = directory.EnumerateFiles();
            foreach (var file in files)
            {
                // Only files strictly newer than the cutoff are kept: with a cutoff of 10:00, a
                // file last written at exactly 10:00 is skipped.
                if (fileCutoffDateTime != null && file.LastWriteTime <= fileCutoffDateTime.Value)
                {
                    continue;
                }

                statusList.AddStatusCode(AddFileToZipStream(file, zipOutStream, relativePath), appendMessageAsDetail: false);
            }

            if (recursive)
            {
                var subdirs = directory.GetDirectories();
                foreach (var subdir in subdirs)
                {
                    // Example: from prefix "a\" the subfolder "b" gives "a\b\", so a file c.txt
                    // there becomes the entry "a\b\c.txt".
                    var relativeFolderPath = relativePath + subdir.Name + "\\";
                    statusList.Merge(CompressDirectoryInternal(subdir, zipOutStream, fileCutoffDateTime, recursive, relativePath: relativeFolderPath), true);
                }
            }

            return statusList;
        }

        private StatusCode AddFileToZipStream(FileInfo fileInfo, ZipOutputStream zipOutStream, string relativePath)
        {
            int fileWriteSize = this._fileWriteBufferSize;

            // The buffer is the smaller of the file length and the limit. A 1000-byte file gets a
            // 1000-byte buffer. A 10000-byte file gets 4096 bytes and is read as 4096, 4096 and
            // 1808, then one zero-byte read. An empty file gets a zero-length buffer, so its first
            // Read returns 0 and an empty entry is written.
            if (fileInfo.Length < fileWriteSize)
            {
                fileWriteSize = (int)fileInfo.Length;
            }

            var data = new byte[fileWriteSize];
            var filePath = fileInfo.FullName;

            try
            {
                // FileShare.ReadWrite lets the file be opened even while another process still has
                // it open for writing.
                using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    var entry = new ZipEntry(relativePath + Path.GetFileName(fileStream.Name));
                    // Entries are stamped with the time of compression, not the file's own last
                    // write time.
                    entry.DateTime = DateTime.Now;
                    entry.Size = fileInfo.Length;

                    zipOutStream.PutNextEntry(entry);

                    var bytesRead = 0;

                    // Each chunk is written before the count is tested, so the final pass writes
                    // zero bytes and then stops.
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
                // A file removed between enumeration and opening ends here as a skipped-file
                // warning rather than stopping the archive.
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
