using System;

namespace MelveTor.Tools
{
    /// <summary>
    /// Provides safe usage of default settings.
    /// </summary>
    public static class DbDefaultTools
    {
        /// <summary>
        /// The two alphabets are reverses of each other. alpha[subalpha.IndexOf(c)] maps each
        /// letter to its mirror: Z→A, A→Z, Y→B.
        /// </summary>
        private static string subalpha = @"ZYXWVUTSRQPONMLKJIHGFEDCBA";
        private static string alpha = @"ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// Gets the default login name from obscured strings.
        /// </summary>
        /// <returns>The default login name.</returns>
        public static string DefaultN()
        {
            // Each letter is mirrored through the two alphabets and lower-cased. The result is
            // built at run time rather than stored as a literal.
            return alpha[subalpha.IndexOf(@"Y")].ToString().ToLower() + alpha[subalpha.IndexOf(@"H")].ToString().ToLower() + alpha[subalpha.IndexOf(@"Z")].ToString().ToLower() + alpha[subalpha.IndexOf(@"F")].ToString().ToLower()
                    + alpha[subalpha.IndexOf(@"H")].ToString().ToLower() + alpha[subalpha.IndexOf(@"V")].ToString().ToLower() + alpha[subalpha.IndexOf(@"I")].ToString().ToLower();
        }

        /// <summary>
        /// Gets the default password.
        /// </summary>
        /// <returns>The default password.</returns>
        public static string DefaultP()
        {
            return "<default-password>";
        }

        /// <summary>
        /// Gets the default server name with the local instance.
        /// </summary>
        /// <returns>The server name (ex. (local)\BRALANOR)</returns>
        public static string DefaultSrvName()
        {
            // A verbatim string keeps the single backslash between the machine and instance parts.
            return @"(local)\" + DefaultSqlInstanceNameWithoutServer();
        }

        /// <summary>
        /// Gets the name of the default sql instance without the server name.
        /// </summary>
        /// <returns>The instance name.</returns>
        public static string DefaultSqlInstanceNameWithoutServer()
        {
            return "BRALANOR";
        }
    }
}
