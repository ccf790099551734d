/*
 * Turns an exception and its inner-exception chain into an ErrorCode or a detail string. Every
 * overload ends in the four-argument GetExceptionDetailsString, which can start with the outer
 * message, adds each inner message on a new line, and adds stack traces when forced or when the
 * license type is Internal or QaTesting. The GetErrorCode overloads leave the main message out of
 * the details because it already fills the ErrorCode's message.
 */
using System;
using MelveTor.Licensing;

namespace MelveTor.Tools
{
   public static class ExceptionTools
   {
      public static ErrorCode GetErrorCode(Exception ex)
      {
         return GetErrorCode(ex, false);
      }

      public static ErrorCode GetErrorCode(Exception ex, bool forceStackTrace)
      {
         return new ErrorCode(false, ex.Message, GetExceptionDetailsString(ex, forceStackTrace, false));
      }

      public static ErrorCode GetErrorCode(Exception ex, ProgramLicense license)
      {
         return new ErrorCode(false, ex.Message, GetExceptionDetailsString(ex, license, false));
      }

      public static string GetExceptionDetailsString(Exception ex, bool forceStackTrace, bool includeMainMessage)
      {
         return GetExceptionDetailsString(ex, null, includeMainMessage, forceStackTrace);
      }

      /// <summary>
      /// Includes the main message and the inner messages, without a stack trace.
      /// </summary>
      public static string GetExceptionDetailsString(Exception ex)
      {
         return GetExceptionDetailsString(ex, (ProgramLicense)null);
      }

      public static string GetExceptionDetailsString(Exception ex, ProgramLicense license)
      {
         return GetExceptionDetailsString(ex, license, true, false);
      }

      public static string GetExceptionDetailsString(Exception ex, ProgramLicense license, bool includeMainMessage)
      {
         // Unlike the other overloads, this one always forces stack traces.
         return GetExceptionDetailsString(ex, license, includeMainMessage, true);
      }

      public static string GetExceptionDetailsString(Exception ex, ProgramLicense license, bool includeMainMessage, bool forceStackTrace)
      {
         string completeExceptionString = string.Empty;

         if (includeMainMessage)
         {
            completeExceptionString = ex.Message;
         }

         // && binds tighter than ||, so forceStackTrace alone is enough, while the license is
         // consulted only when it is not null.
         if (forceStackTrace || license != null && (license.LicenseType == LicenseType.Internal || license.LicenseType == LicenseType.QaTesting))
         {
            
            completeExceptionString = completeExceptionString + "\n" + ex.StackTrace + '\n';
         }

         while (ex.InnerException != null)
         {
            if (license != null)
            {
               if (license.LicenseType == LicenseType.Internal || license.LicenseType == LicenseType.QaTesting)
               {
                  completeExceptionString = completeExceptionString + "\nInner Exception";
               }
            }
            ex = ex.InnerException;


            // The newline is skipped only while the text is empty, so a chain of outer A and inner
            // B gives "A\nB" with the main message and just "B" without it.
            if (completeExceptionString != string.Empty)
            {
               completeExceptionString = completeExceptionString + '\n';
            }

            completeExceptionString = completeExceptionString + ex.Message;
            if (forceStackTrace || license != null && (license.LicenseType == LicenseType.Internal || license.LicenseType == LicenseType.QaTesting))
            {
              
               completeExceptionString = completeExceptionString + "\n" + ex.StackTrace + '\n';

            }
         }

         return completeExceptionString;
      }
   }
}
