/*
 * Writes a list of already-open file streams into one zip archive. Byte progress is reported
 * through ProgressTick and completion through FinishedZipping. The constructor creates the output
 * file and zip stream at once. ZipThreadStart stores the run settings, copies each stream into its
 * own entry on the caller's thread, and then raises FinishedZipping. DoZipWork finishes and closes
 * the archive in its finally block whether or not the copy succeeded, and any exception is
 * reported as a single failure tick.
 */
using System;
using System.Collections;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace MelveTor.Tools.ZipTools
{
    public class ZipThread
    {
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

        public event ZipProgessTick ProgressTick;
        public event FinishedZipping FinishedZipping;

        /// <summary>
        /// Largest chunk read from a source stream at a time; the constructor overwrites this
        /// default.
        /// </summary>
        private long _WriteSize = 10000L;
        private long _OverallWritten;
        private long _OverallSize;
        private long _CurrentFileWritten;
        private long _CurrentFileSize;
        private string _ZipSignature = string.Empty;
        private string _FileName;
        private string _AppendPath = "";

        private ZipOutputStream _zipStream;
        /// <summary>
        /// Each element is cast to FileStream when enumerated and is closed after its entry is
        /// written.
        /// </summary>
        private ArrayList _arFileStreams;
        private bool _VerifyApplication;

        public ZipThread(string ZipFileName, int CompressionLevel, int WriteSize)
        {
            _WriteSize = WriteSize;
            _FileName = ZipFileName;
            _zipStream = new ZipOutputStream(File.Create(ZipFileName));
            _zipStream.SetLevel(CompressionLevel);
        }

        public void ZipThreadStart(ArrayList arFileStreams, long OverallFileSize, string appendPath, bool verifyApplication, string zipSignature)
        {
            _arFileStreams = arFileStreams;
            // The overall total comes from the caller rather than from the streams, so progress
            // ratios depend on it matching their combined length.
            _OverallSize = OverallFileSize;
            _AppendPath = appendPath;
            _VerifyApplication = verifyApplication;
            _ZipSignature = zipSignature;
            DoZipWork();
            ZipWorkCompleted();
        }

        private void DoZipWork()
        {
            try
            {
                // The archive comment is the signature when one is given. Otherwise, when
                // verification is requested, it is the name of ApplicationType. With neither, no
                // comment is set.
                if (_VerifyApplication || ! string.IsNullOrEmpty(_ZipSignature))
                {
                    if (! string.IsNullOrEmpty(_ZipSignature))
                    {
                        _zipStream.SetComment(_ZipSignature);

                    }
                    else
                        _zipStream.SetComment(this.ApplicationType.ToString());
                }

                foreach (FileStream fs in _arFileStreams)
                {
                    byte[] b;
                    // The buffer is the smaller of _WriteSize and the stream length, so an empty
                    // stream gets a zero-length buffer and an empty entry.
                    if (fs.Length > _WriteSize)
                        b = new byte[_WriteSize];
                    else
                        b = new byte[fs.Length];

                    // The append path is joined to the file name without an added separator:
                    // "maps\" plus "a.shp" gives "maps\a.shp".
                    ZipEntry ze = new ZipEntry(_AppendPath + Path.GetFileName(fs.Name));
                    ze.DateTime = DateTime.Now;
                    // The entry size comes from the file on disk found by the stream's name, while
                    // progress uses the stream's own length.
                    ze.Size = new FileInfo(fs.Name).Length;
                    _zipStream.PutNextEntry(ze);
                    _CurrentFileSize = fs.Length;
                    _CurrentFileWritten = 0;
                    int SizeRead;
                    do
                    {
                        // read the stream
                        SizeRead = fs.Read(b, 0, b.Length);
                        _zipStream.Write(b, 0, SizeRead);
                        _CurrentFileWritten += SizeRead;
                        _OverallWritten += SizeRead;
                        // A tick is raised for every read, including the final zero-byte one.
                        if (ProgressTick != null)
                            ProgressTick(new ZipEventArgs(_CurrentFileSize, _CurrentFileWritten, _OverallSize, _OverallWritten, fs.Name, ZipResult.Success));
                    } while (SizeRead > 0);
                    fs.Close();
                    fs.Dispose();
                }
            }
            catch (Exception ex)
            {
                if (ProgressTick != null)
                    ProgressTick(new ZipEventArgs(1, 1, 1, 1, "Zip Failed.  Exception: " + ex.Message, ZipResult.Failure));
            }
            finally
            {
                // close the _zipStream
                _zipStream.Finish();
                _zipStream.Close();
            }
        }

        protected void ZipWorkCompleted()
        {
            // Raised after DoZipWork even when it failed, since that method catches its own
            // exceptions.
            if (this.FinishedZipping != null) this.FinishedZipping();
        }        
    }
}
