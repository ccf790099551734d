using System.Collections;
using System.IO;

namespace MelveTor.Tools.ZipTools
{
    /// <summary>
    /// Zips a list of files, or every file of a folder, into one zip file through ZipThread. The
    /// work runs on the caller's thread: ZipFiles returns when the zip is written and
    /// FinishedZipping has been raised.
    /// </summary>
    public class Zipper
    {
        public event ZipProgessTick ProgressTick;
        public event FinishedZipping FinishedZipping;

        private string _FileName;
        private int _CompressionLevel;
        private int _WriteSize;

        public ApplicationType ApplicationType { get; set; }

        /// <summary>
        /// Writes the application type as the zip comment when no ZipSigniture is given.
        /// </summary>
        public bool SignWithApplicationType { get; set; }

        /// <summary>
        /// The zip comment; it takes priority over the application type.
        /// </summary>
        public string ZipSigniture { get; set; }

        public Zipper(string zipFileName)
            : this(zipFileName, (int)ZipCompressionLevel.Moderate, 10000)
        {
        }

        public Zipper(string zipFileName, int compressionLevel, int writeSize)
        {
            _FileName = zipFileName;
            _CompressionLevel = compressionLevel;
            _WriteSize = writeSize;
        }

        public void ZipFiles(DirectoryInfo directory)
        {
            ArrayList paths = new ArrayList();
            foreach (FileInfo file in directory.GetFiles())
            {
                paths.Add(file.FullName);
            }
            ZipFiles(paths);
        }

        public void ZipFiles(ArrayList paths)
        {
            ArrayList fileStreams = new ArrayList();
            long overallSize = 0;
            foreach (object path in paths)
            {
                FileStream fs = File.OpenRead(path.ToString());
                overallSize += fs.Length;
                fileStreams.Add(fs);
            }

            ZipThread zipThread = new ZipThread(_FileName, _CompressionLevel, _WriteSize);
            zipThread.ApplicationType = ApplicationType;
            zipThread.ProgressTick += delegate(ZipEventArgs args) { if (ProgressTick != null) ProgressTick(args); };
            zipThread.FinishedZipping += delegate { if (FinishedZipping != null) FinishedZipping(); };
            zipThread.ZipThreadStart(fileStreams, overallSize, string.Empty, SignWithApplicationType, ZipSigniture);
        }
    }
}
