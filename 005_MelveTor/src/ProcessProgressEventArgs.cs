/*
 * Packs one progress report, a percentage plus optional data, for BProcess.OnProgressChanged. That
 * method compares both values with the previous report to filter out repeats, and treats string
 * Data as status text.
 */
using System;

namespace MelveTor
{
    public class ProcessProgressEventArgs : EventArgs
    {
        private int _ProgressPercentage;
        private object _Data;

        public ProcessProgressEventArgs(int progressPercentage)
        {
            _ProgressPercentage = progressPercentage;
        }

        public ProcessProgressEventArgs(int progressPercentage, object data)
            : this(progressPercentage)
        {
            _Data = data;
        }

        public int ProgressPercentage
        {
            get { return _ProgressPercentage; }
        }

        public object Data
        {
            get { return _Data; }
        }
    }
}
