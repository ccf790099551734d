namespace MelveTor.Tools.ZipTools
{
    /// <summary>
    /// Progress of one zip or unzip pass, raised through ZipProgessTick for every chunk written.
    /// </summary>
    public class ZipEventArgs
    {
        private long _OverallSize;
        private long _OverallWritten;

        public ZipEventArgs(long currentFileSize, long currentFileWritten, long overallSize, long overallWritten, string fileName, ZipResult result)
        {
            _OverallSize = overallSize;
            _OverallWritten = overallWritten;
        }

        /// <summary>
        /// Bytes written so far as a whole percentage of all bytes; an empty set counts as done.
        /// </summary>
        public int OverallPercent
        {
            get { return _OverallSize <= 0 ? 100 : (int)(_OverallWritten * 100 / _OverallSize); }
        }
    }
}
