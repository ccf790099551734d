using System;

namespace MelveTor.StateMachine
{
    /// <summary>
    /// The exception an action of the state machine threw.
    /// </summary>
    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}
