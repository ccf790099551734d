/*
 * Extracts a zip archive into a destination folder, either entirely or only the entries named in
 * FilesToUnzip. Byte progress is reported through ProgressTick and completion through
 * FinishedZipping. The constructor opens the archive with SharpZipLib and lists its file entries
 * and total size. UnZipThreadStart then runs the extraction on the caller's thread and raises
 * FinishedZipping when it returns. If the archive could not be opened and the fallback was
 * requested, an external unzip program is run instead. Otherwise the archive is read a second time
 * as a forward-only stream, entries that would resolve outside the destination are skipped, and
 * any exception is reported as a single failure tick.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace MelveTor.Tools.ZipTools
{
    public class UnZipThread
    {
        /// <summary>
        /// Win32 call that writes the short form of a path into the buffer; used to build the
        /// fallback program's command line.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName")]
        public static extern int GetShortPathName(string longPath, System.Text.StringBuilder buffer, int bufferSize);

        private ApplicationType _ApplicationType;
        public ApplicationType ApplicationType
        {
            get
            {
                return this._ApplicationType;
            }
            set
            {
                if (this._ApplicationType == value)
                {
                    return;
                }

                this._ApplicationType = value;
            }
        }

        public List<string> FilesToUnzip
        {
            get
            {
                return this._FilesToUnzip;
            }
        }
        private List<string> _FilesToUnzip = new List<string>();

        public List<string> UnzippedFiles
        {
            get
            {
                return this._UnzippedFiles;
            }
        }
        private List<string> _UnzippedFiles = new List<string>();

        public event ZipProgessTick ProgressTick;
        public event FinishedZipping FinishedZipping;
        private long _OverallWritten;
        private long _OverallSize;
        private long _CurrentFileWritten;
        private long _CurrentFileSize;
        private string _FileName;
        private string _Destination;
        private string _ApplicationPath;
        bool _AttemptOldAppUnzipper;

        /// <summary>
        /// Stays null when the constructor fails to open the archive, which is what selects the
        /// fallback path in DoUnzipWork.
        /// </summary>
        internal ICSharpCode.SharpZipLib.Zip.ZipFile zipFile;

        public UnZipThread(string ZipFileName, string Destination) : this(ZipFileName, Destination, string.Empty)
        {
        }

        public UnZipThread(string ZipFileName, string Destination, string ApplicationPath)
        {
            _FileName = ZipFileName;
            _Destination = Destination;
            _ApplicationPath = ApplicationPath;

            UnzippedFiles.Clear();
            // An archive that cannot be opened is swallowed here: zipFile stays null and the list
            // and size total stay empty.
            try
            {
                FileStream fs = new FileStream(ZipFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                zipFile = new ICSharpCode.SharpZipLib.Zip.ZipFile(fs);
            }
            catch (Exception)
            {
                return;
            }
            UnzippedFiles.Clear();
            foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry in zipFile)
            {
                if (FilesToUnzip.Count > 0)
                {
                    string cmpFile = theEntry.Name;
                    int p = cmpFile.ToLower().IndexOf(".bak");
                    if (p > 0)
                        cmpFile = cmpFile.Substring(0, p);
                    bool MatchFound = false;
                    foreach (string f in FilesToUnzip)
                    {
                        if (f.EqualsIgnoreCase(cmpFile))
                        {
                            MatchFound = true;
                            break;
                        }
                    }

                    if (!MatchFound)
                        continue;
                }                

                if (theEntry.IsFile)
                    UnzippedFiles.Add(theEntry.Name);
                // Directory entries add their size to the total but are not listed in
                // UnzippedFiles.
                _OverallSize += theEntry.Size;
            }
        }

        public void UnZipThreadStart(bool attemptOldAppUnzipper)
        {
            // The flag is stored before running so DoUnzipWork can see it; the parameterless
            // overload uses whatever value the field already holds, false unless set earlier.
            _AttemptOldAppUnzipper = attemptOldAppUnzipper;
            UnZipThreadStart();
        }

        public void UnZipThreadStart()
        {
            // Both steps run synchronously. DoUnzipWork catches its own exceptions, so
            // FinishedZipping is raised even after a failure.
            DoUnzipWork();
            UnzipWorkCompleted();
        }

        private void DoUnzipWork()
        {
            try
            {
                // if we could not open the zip file using our SharpZip tools, we might be able to open it using the
                // old method used by our applications.  
                if (this.zipFile == null && _AttemptOldAppUnzipper)
                {
                    // The fallback tool is looked for in ApplicationPath, which is empty with the
                    // two-argument constructor, so the path then becomes "\bralanorZipUtil.exe".
                    if (File.Exists(_ApplicationPath + "\\bralanorZipUtil.exe"))
                    {
                        if (Directory.Exists(_Destination) == false)
                        {
                            Directory.CreateDirectory(_Destination);
                        }

                        // The short forms of the archive and destination paths, each written into
                        // a 260-character buffer, are what the external program receives on its
                        // command line.
                        System.Text.StringBuilder sb = new System.Text.StringBuilder(260);
                        UnZipThread.GetShortPathName(_FileName, sb, sb.Capacity);
                        
                        System.Text.StringBuilder dbPath = new System.Text.StringBuilder(260);
                        UnZipThread.GetShortPathName(_Destination, dbPath, dbPath.Capacity);

                        var psi = new System.Diagnostics.ProcessStartInfo(_ApplicationPath + "\\bralanorZipUtil.exe", "/unzip=" + dbPath.ToString() + " /zname=" + sb.ToString());
                        psi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                        // Waits for the program to exit; its exit code is not inspected and no
                        // progress ticks are raised on this path.
                        var proc = System.Diagnostics.Process.Start(psi);
                        proc.WaitForExit();
                    }
                    else
                    {
                        // Thrown inside the try, so the caller sees it only as a Failure progress
                        // tick.
                        throw new Exception(String.Format("Could not locate the file: {0}.  Please call Contoso Support for further assistance.", _ApplicationPath + "\\bralanorZipUtil.exe"));
                    }

                    return;
                }

                // If zipFile is null here because opening failed and no fallback was requested,
                // enumerating it throws and the catch below reports a failure.
                UnzippedFiles.Clear();
                // The list and the size total are rebuilt so that names placed in FilesToUnzip
                // after construction are honored.
                _OverallSize = 0;
                Stream UnzipStream;
                foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry in zipFile)
                {
                    if (FilesToUnzip.Count > 0)
                    {
                        // The entry name is cut at the first ".bak" found without regard to case,
                        // unless it sits at position 0, and is then compared without case to each
                        // wanted name. Example: "Data/Site.MDF.bak" becomes "Data/Site.MDF" and
                        // matches a wanted "data/site.mdf". An empty FilesToUnzip keeps every
                        // entry.
                        string cmpFile = theEntry.Name;
                        int p = cmpFile.ToLower().IndexOf(".bak");
                        if (p > 0)
                            cmpFile = cmpFile.Substring(0, p);
                        bool MatchFound = false;
                        foreach (string f in FilesToUnzip)
                        {
                            if (f.EqualsIgnoreCase(cmpFile))
                            {
                                MatchFound = true;
                                break;
                            }
                        }                     

                        if (!MatchFound)
                        continue;
                    }                
                    
                    if (theEntry.IsFile)
                        UnzippedFiles.Add(theEntry.Name);
                    _OverallSize += theEntry.Size;
                }

                // A fresh ZipInputStream reads the archive in order from its start, separately
                // from zipFile, which served only for the listing.
                UnzipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(_FileName));

                ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry1;

                while ((theEntry1 = ((ICSharpCode.SharpZipLib.Zip.ZipInputStream)UnzipStream).GetNextEntry()) != null)
                {
                    if (FilesToUnzip.Count > 0)
                    {
                        string cmpFile = theEntry1.Name;
                        int p = cmpFile.ToLower().IndexOf(".bak");
                        if (p > 0)
                            cmpFile = cmpFile.Substring(0, p);
                        bool MatchFound = false;
                        foreach (string f in FilesToUnzip)
                        {
                            if (f.EqualsIgnoreCase(cmpFile))
                            {
                                MatchFound = true;
                                break;
                            }
                        }

                        if (!MatchFound)
                            continue;
                    }                
                    
                    // The entry's full path is checked before anything is created. With
                    // destination "C:\out", the entry "..\x.txt" resolves to "C:\x.txt", does not
                    // start with "C:\out\", and is skipped.
                    if (!IsWithinDestination(_Destination + "\\" + theEntry1.Name))
                        continue;

                    _CurrentFileSize = theEntry1.Size;
                    _CurrentFileWritten = 0;

                    // Path.GetDirectoryName accepts both separators, so "maps/a/b.txt" yields the
                    // folder "maps\a" under the destination; CreateDirectory does nothing when the
                    // folder already exists.
                    string unzipDirectory = _Destination + "\\" + Path.GetDirectoryName(theEntry1.Name);
                    string itemName = Path.GetFileName(theEntry1.Name);
                    
                    Directory.CreateDirectory(unzipDirectory);

                    // Directory entries such as "maps/" have an empty file name, so only their
                    // folder is created.
                    if (itemName != string.Empty)
                    {
                        // File.Create overwrites any existing file of that name.
                        FileStream sw = File.Create(_Destination + "\\" + theEntry1.Name);

                        int size = 2048;
                        byte[] data = new byte[2048];
                        while (true)
                        {
                            // Read on the ZipInputStream returns the current entry's decompressed
                            // bytes and 0 at its end. Each file is therefore copied in chunks of
                            // up to 2048 bytes, with one progress tick per chunk.
                            size = UnzipStream.Read(data, 0, data.Length);
                            if (size <= 0)
                                break;
                            sw.Write(data, 0, size);
                            _CurrentFileWritten += size;
                            _OverallWritten += size;
                            if (ProgressTick != null)
                                ProgressTick(new ZipEventArgs(_CurrentFileSize, _CurrentFileWritten, _OverallSize, _OverallWritten, theEntry1.Name, ZipResult.Success));
                        }

                        sw.Close();
                        sw.Dispose();
                    }
                }

                UnzipStream.Close();
            }
            catch (Exception ex)
            {
                if (ProgressTick != null)
                    ProgressTick(new ZipEventArgs(1, 1, 1, 1, "Unzip Failed.  Exception: " + ex.Message, ZipResult.Failure));
            }
            finally
            {
                // The archive opened by the constructor is released here whether extraction
                // succeeded or failed.
                if (zipFile != null) zipFile.Close();
            }
        }

        private bool IsWithinDestination(string entryPath)
        {
            // The trailing separator keeps a sibling such as "C:\outside" from passing as inside
            // "C:\out"; the comparison ignores case.
            string basePath = Path.GetFullPath(_Destination + "\\");
            string fullPath = Path.GetFullPath(entryPath);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        protected void UnzipWorkCompleted()
        {
            if (this.FinishedZipping != null)
            {
                this.FinishedZipping();
            }
        }
    }
}
