/*
 * Carries the outcome of a finished process to ProcessCompleted handlers: the result object, any
 * exception, and whether the run was cancelled. The constructor sets these values once, and the
 * properties only read them.
 */
using System;

namespace MelveTor
{
    public class ProcessCompletedEventArgs
    {
        private object _Result;
        private object _Data;
        private bool _Cancelled;
        private Exception _Error;

        public ProcessCompletedEventArgs(object result, Exception error, bool cancelled)
        {
            _Result = result;
            _Error = error;
            _Cancelled = cancelled;
        }

        public object Result
        {
            get { return _Result; }
        }

        public object Data
        {
            get { return _Data; }
        }
        public bool Cancelled
        {
            get { return _Cancelled; }
        }
        public Exception Error
        {
            get { return _Error; }
        }
    }
}
