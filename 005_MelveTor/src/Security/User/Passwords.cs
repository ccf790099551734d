using System;

namespace MelveTor.Security.User
{
    /// <summary>
    /// The vendor's support sign-in. Its password scheme is not part of this code, so the password
    /// is a random value made once per process that nobody knows: the support sign-in always fails.
    /// </summary>
    public static class Passwords
    {
        private static readonly string _DateDerivedPassword = Guid.NewGuid().ToString("N");

        public static string DateDerivedPassword
        {
            get { return _DateDerivedPassword; }
        }

        /// <summary>
        /// The internal password of the support utilities: like the sign-in, a value nobody knows.
        /// </summary>
        public static string GetCurrentInternalPassword(MelveTor.Data.DatabaseConnectionInformation adminDbInfo)
        {
            return _DateDerivedPassword;
        }

        /// <summary>
        /// The code that opens one support utility for a hint: like the sign-in, a value nobody knows.
        /// </summary>
        public static string GetUtilityCode(string utilityName, int hint)
        {
            return _DateDerivedPassword;
        }
    }
}
