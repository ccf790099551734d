/*
 * Fetches a stored demo key, either from the registry or from a SQL Server assembly extended
 * property. CheckIfDemoIsActive then tests that key against SHA-1 hashes of upcoming dates. Any
 * lookup failure is wrapped in AddressException. A key that matches no date also throws
 * AddressException, carrying the expiry message.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Globalization;

namespace RallaTia.AddressParser
{
    internal class DemoHandler
    {
        internal static string GetDemoKey()
        {
            try
            {
                RegistryKey myProduct = Registry.LocalMachine;
                // OpenSubKey returns null when the subkey is absent, so GetValue then throws and
                // the catch wraps it. A missing value instead returns null without throwing.
                RegistryKey companyKey = myProduct.OpenSubKey(@"SOFTWARE\RallaTia\AddressParser");

                return (string)companyKey.GetValue("DemoKey");
            }
            catch (Exception ex)
            {
                throw new AddressException("Unable to determine if demo is still active.", ex);
            }
        }

        internal static void CheckIfDemoIsActive(string demoKey)
        {
            bool invalidEvalDate = false;
            try
            {
                using (SHA1 sha1 = SHA1.Create())
                {
                    // Tries today and the following 29 days. The key matches when it equals the
                    // SHA-1 of the ASCII "MM/dd/yyyy" text for one of those dates.
                    // BitConverter.ToString gives uppercase hex pairs joined by dashes; the dashes
                    // are removed, leaving 40 characters, and the ordinal compare means a
                    // lowercase key never matches.
                    for (int i = 0; i < 30; i++)
                    {
                        byte[] hash = sha1.ComputeHash(Encoding.ASCII.GetBytes(
                            DateTime.Now.AddDays(i)
                            .ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)));

                        string hashString = BitConverter.ToString(hash);

                        if (string.Equals(hashString.Replace("-", ""), demoKey, StringComparison.Ordinal))
                        {
                            // Setting the flag on a match is what lets the check below pass.
                            invalidEvalDate = true;
                            break;
                        }
                    }
                }

                if (!invalidEvalDate)
                {
                    throw new AddressException("The demo version of RallaTia.AddressParser is no longer active. "
                         + "Please see http://rallatia.com to purchase a license.");
                }
            }
            catch (Exception ex)
            {
                // The expiry exception is rethrown unchanged, so it is not replaced by the generic
                // message. Any other exception is wrapped.
                if (ex is AddressException)
                {
                    throw;
                }
                throw new AddressException("Unable to determine if demo is still active.", ex);
            }
        }

        internal static string SqlGetDemoKey()
        {
            try
            {
                // "context connection=true" uses the in-process connection of the calling SQL
                // Server CLR code. It works only when this runs inside the database.
                using (SqlConnection conn = new SqlConnection("context connection=true"))
                {
                    conn.Open();

                    // fn_listextendedproperty reads the "DemoKey" extended property stored on the
                    // assembly.
                    using (SqlCommand sqlCommand = new SqlCommand(
                        "SELECT value FROM fn_listextendedproperty('DemoKey', 'assembly', 'RallaTia.AddressParser', NULL, NULL, NULL, NULL)",
                        conn))
                    {
                        object result = sqlCommand.ExecuteScalar();

                        // A property stored as NULL yields DBNull here and is reported as a
                        // failure.
                        if (result == DBNull.Value)
                        {
                            throw new AddressException("Unable to determine if demo is still active.");
                        }

                        return Convert.ToString(result, CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex is AddressException)
                {
                    throw;
                }
                throw new AddressException("Unable to determine if demo is still active.", ex);
            }
        }
    }
}
