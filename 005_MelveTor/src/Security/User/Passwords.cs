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
        /// The vendor's internal password for the database; unknown as well, so it matches no entry.
        /// </summary>
        public static string GetCurrentInternalPassword(MelveTor.Data.DatabaseConnectionInformation dbInfo)
        {
            return _DateDerivedPassword;
        }
    }
}
