/*
 * Derives a numeric code of at most five digits from an integer hint by a fixed arithmetic
 * formula.
 */
using System;

namespace MelveTor.Web.Tools
{
    public static class WebMiscTools
    {
        public static string GetThrottleActionOneTimeCode(int hint)
        {
            // Use only the last 5 digits

            long returnCode = (((185881592 * hint) + 1483) + 185881592) % 100000;
            // A negative sum leaves a negative remainder, so Abs keeps the code non-negative.
            returnCode = Math.Abs(returnCode);
            return returnCode.ToString();
        }
    }
}
