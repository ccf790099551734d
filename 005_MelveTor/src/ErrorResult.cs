using MelveTor.Licensing;
using System;
using System.Linq;

namespace MelveTor
{
    /// <summary>
    /// ErrorResult class that is capable of returning any type together with the ErrorCode of the process.
    /// </summary>
    public class ErrorResult<T> : MarshalByRefObject, IDisposable
    {
        #region Details

        /// <summary>
        /// Resources Released
        /// </summary>
        public void Dispose()
        {
            // After Dispose, ErrorCode is null, which Success reads as success, so a disposed
            // result reports Success true.
            ErrorCode = null;
            // Result is disposed only when it implements IDisposable; callers holding it must not
            // keep using it.
            if (Result is IDisposable) (Result as IDisposable).Dispose();
            Result = default(T);
        }

        /// <summary>
        /// ErrorCode; ErrorCode.Success is True if there's no error
        /// </summary>
        public virtual ErrorCode ErrorCode { get; protected set; }

        /// <summary>
        /// Result of a process
        /// </summary>
        public virtual T Result { get; protected set; }

        /// <summary>
        /// A null ErrorCode, for example one passed to a constructor, counts as success.
        /// </summary>
        public bool Success { get { return ErrorCode == null || ErrorCode.Success; } }
        public bool Failed { get { return !Success; } }

        #endregion

        /// <summary>
        /// Constructor to use when the result is Success.
        /// Will always return Success.
        /// </summary>
        /// <param name="result"></param>
        public ErrorResult(T result)
        {
            this.ErrorCode = new ErrorCode();
            this.Result = result;
        }

        /// <summary>
        /// Error Result constructor with both a result and an ErrorCode.
        /// </summary>
        /// <param name="result">result of the action performed</param>
        /// <param name="error">ErrorCode from that action if an error has occured</param>
        public ErrorResult(T result, ErrorCode error)
        {
            this.Result = result;
            this.ErrorCode = error;
        }

        /// <summary>
        /// Result is default(T): null for reference types and zero for numbers.
        /// </summary>
        public ErrorResult(ErrorCode error)
        {
            this.ErrorCode = error;
            this.Result = default(T);
        }

        /// <summary>
        /// ErrorCode(bool, string) leaves Details null.
        /// </summary>
        public ErrorResult(string errorMessage)
            : this(new ErrorCode(false, errorMessage))
        { }

        public ErrorResult(string errorMessage, string errorDetails)
            : this(new ErrorCode(false, errorMessage, errorDetails))
        { }
    }

    /// <summary>
    /// Class to create an ErrorResult
    /// </summary>
    public class ErrorResultFactory<T>
    {
        /// <summary>
        /// Each call builds a new ErrorResult; the factory keeps no state.
        /// </summary>
        public ErrorResult<T> Error(ErrorCode errorCode)
        {
            return new ErrorResult<T>(errorCode);
        }

        public ErrorResult<T> Error(string errorMessage)
        {
            return new ErrorResult<T>(errorMessage);
        }

        public ErrorResult<T> Error(string errorMessage, string errorDetails)
        {
            return new ErrorResult<T>(errorMessage, errorDetails);
        }

        public ErrorResult<T> Result(T result)
        {
            return new ErrorResult<T>(result);
        }

        public ErrorResult<T> ErrorResult(T result, ErrorCode errorCode)
        {
            return new ErrorResult<T>(result, errorCode);
        }
    }
}
