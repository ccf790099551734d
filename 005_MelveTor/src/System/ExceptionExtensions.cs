/*
 * Lets any Exception be turned into an ErrorCode or a details string by forwarding to
 * ExceptionTools, with overloads that choose a stack-trace flag or pass a program license.
 * CreateErrorCode and GetErrorCode reach the same ExceptionTools methods and differ only in the
 * flag value their shortest overloads supply.
 */
using System;

namespace System
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// By default include stack trace.
        /// </summary>
        public static MelveTor.ErrorCode CreateErrorCode(this Exception exception)
        {
            // Defaults the flag to true, whereas the one-argument GetErrorCode defaults it to
            // false, though both end in the same ExceptionTools.GetErrorCode(exception, bool)
            // call.
            return exception.CreateErrorCode(true);
        }

        public static MelveTor.ErrorCode CreateErrorCode(this Exception exception, bool includeStackTrace)
        {
            return MelveTor.Tools.ExceptionTools.GetErrorCode(exception, includeStackTrace);
        }

        /// <summary>
        /// Calls the same license overload as GetErrorCode(exception, license), so the two give the
        /// same result for the same inputs.
        /// </summary>
        public static MelveTor.ErrorCode CreateErrorCode(this Exception exception, MelveTor.Licensing.ProgramLicense license)
        {
            return MelveTor.Tools.ExceptionTools.GetErrorCode(exception, license);
        }

        public static MelveTor.ErrorCode GetErrorCode(this Exception exception)
        {
            // Same target as CreateErrorCode(exception, bool); this overload just fixes the flag
            // to false.
            return exception.GetErrorCode(false);
        }

        public static MelveTor.ErrorCode GetErrorCode(this Exception exception, bool forceStackTrace)
        {
            return MelveTor.Tools.ExceptionTools.GetErrorCode(exception, forceStackTrace);
        }

        public static MelveTor.ErrorCode GetErrorCode(this Exception exception, MelveTor.Licensing.ProgramLicense license)
        {
            return MelveTor.Tools.ExceptionTools.GetErrorCode(exception, license);
        }

        public static string GetExceptionDetailsString(this Exception exception)
        {
            return MelveTor.Tools.ExceptionTools.GetExceptionDetailsString(exception);
        }

        public static string GetExceptionDetailsString(this Exception exception, MelveTor.Licensing.ProgramLicense license)
        {
            return MelveTor.Tools.ExceptionTools.GetExceptionDetailsString(exception, license);
        }

        /// <summary>
        /// Both flags pass straight through; this is the only details-string overload where the
        /// caller chooses them.
        /// </summary>
        public static string GetExceptionDetailsString(this Exception exception, bool forceStackTrace, bool includeMainMessage)
        {
            return MelveTor.Tools.ExceptionTools.GetExceptionDetailsString(exception, forceStackTrace, includeMainMessage);
        }
    }
}
