using System;
using MelveTor.Security.Cryptography;
using MelveTor.Data;
using System.Data;
using System.Security;
using MelveTor.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using MelveTor.Settings;

namespace MelveTor.Tools
{
    /// <summary>
    /// Provides tools for elevated security access.
    /// </summary>
    public static class ElevatedSecurityTools
    {
        /// <summary>
        /// Determines if the user can run as an administrator.
        /// </summary>
        /// <param name="adminSettings">The <see cref="AdministrationSettings"/> to check.</param>
        /// <returns>True if the user can run as an administrator.</returns>
        public static bool UserCanRunAsAdmin(AdministrationSettings adminSettings)
        {
            bool userCanRunAsAdmin = false;

            // All three conditions must hold. Each Has... check runs its own database query and
            // decryption, so this costs two round trips.
            if (adminSettings.AllowUsersToRunAsAdmin)
                if (HasAdminUsername(adminSettings.DbInfo))
                    if (HasAdminPassword(adminSettings.DbInfo))
                        userCanRunAsAdmin = true;

            return userCanRunAsAdmin;
        }

        /// <summary>
        /// Assigns a secure string.
        /// </summary>
        /// <param name="plainTextString">The text to convert to a secure string.</param>
        /// <returns>A secure string.</returns>
        public static SecureString AssignSecureString(string plainTextString)
        {
            SecureString secureString = new SecureString();
            string tempString = plainTextString;

            // A null argument throws NullReferenceException. An empty string gives an empty
            // SecureString.
            for (int i = 0; i < tempString.Length; i++)
            {
                char marchAwayChar = tempString[i];
                secureString.AppendChar(marchAwayChar);
            }

            return secureString;
        }

        /// <summary>
        /// Saves the admin username and password to the specified database.
        /// </summary>
        /// <param name="adminDbInfo">The <see cref="DatabaseConnectionInformation"/> of the admin database.</param>
        /// <param name="user">The username.</param>
        /// <param name="pass">The password.</param>
        /// <returns>True if the update was successful.</returns>
        public static unsafe bool SaveAdminUserAndPasswordToDB(DatabaseConnectionInformation adminDbInfo, SecureString user, SecureString pass)
        {
            bool success = false;
            
            string encryptedPassString = string.Empty;
            string encryptedUserString = string.Empty;
            int length = pass.Length;
            int lengthU = user.Length;
            // Creates fresh buffers of the right length. They are pinned and overwritten below so
            // the plain text never lives in a movable managed string the GC could copy.
            string insecurePassword = new string('\0', length);
            string insecureUser = new string('\0', lengthU);
            GCHandle gch = new GCHandle();
            GCHandle gchu = new GCHandle();

            // The cleanup delegate runs even if encryption or the database step throws, so the
            // pinned buffers are always zeroed and unpinned.
            RuntimeHelpers.ExecuteCodeWithGuaranteedCleanup(a =>
            {
                RuntimeHelpers.PrepareConstrainedRegions();

                // The empty try with work in finally gives a constrained region. A thread abort
                // cannot land between allocating a handle and assigning it, so IsAllocated in
                // cleanup is reliable.
                try
                {
                }
                finally
                {
                    gch = GCHandle.Alloc(insecurePassword, GCHandleType.Pinned);
                    gchu = GCHandle.Alloc(insecureUser, GCHandleType.Pinned);
                }

                IntPtr passwordPtr = IntPtr.Zero;
                IntPtr userPtr = IntPtr.Zero;

                RuntimeHelpers.ExecuteCodeWithGuaranteedCleanup(j =>
                {
                    RuntimeHelpers.PrepareConstrainedRegions();

                    try
                    {
                    }
                    finally
                    {
                        // The BSTRs hold unmanaged plaintext. The inner cleanup frees them with
                        // ZeroFreeBSTR even if the copy fails.
                        passwordPtr = Marshal.SecureStringToBSTR(pass);
                        userPtr = Marshal.SecureStringToBSTR(user);
                    }

                    char* value = (char*)passwordPtr;
                    char* pinnedcontent = (char*)gch.AddrOfPinnedObject();

                    // Copies exactly Length UTF-16 chars from the BSTR into the pinned string,
                    // mutating a string in place. Length was captured earlier and must match the
                    // buffer size.
                    for (int x = 0; x < length; x++)
                        pinnedcontent[x] = value[x];

                    char* valueU = (char*)userPtr;
                    char* pinnedcontentU = (char*)gchu.AddrOfPinnedObject();

                    for (int x = 0; x < lengthU; x++)
                        pinnedcontentU[x] = valueU[x];
                }, (k, exceptionThrown) =>
                {
                    if (passwordPtr != IntPtr.Zero)
                        Marshal.ZeroFreeBSTR(passwordPtr);

                    if (userPtr != IntPtr.Zero)
                        Marshal.ZeroFreeBSTR(userPtr);
                }, null);

                // Encryption happens only after the inner cleanup has already wiped and freed the
                // BSTRs.
                encryptedPassString = DataEncryptor.Encrypt(insecurePassword);
                encryptedUserString = DataEncryptor.Encrypt(insecureUser);

                using (LorreviaConnection connection = new LorreviaConnection(adminDbInfo))
                {
                    connection.Open();

                    IDbTransaction trans = connection.BeginTransaction();

                    // Delete then insert inside one transaction keeps the table at most one row.
                    // The readers rely on this with TOP 1.
                    String qry = "DELETE FROM ElevatedSecuritySettings";

                    // The same command object is reused for the insert so both statements share
                    // the transaction.
                    using (var delete_command = new LorreviaCommand(connection.DBType, qry, connection, trans))
                    {
                        try
                        {
                            delete_command.ExecuteNonQuery();

                            SqlInsertCommandString command = new SqlInsertCommandString("ElevatedSecuritySettings", connection.DBType);
                            command.AddField("adminusername", encryptedUserString);
                            command.AddField("adminpassword", encryptedPassString);

                            delete_command.CommandText = command.ToString();
                            delete_command.ExecuteNonQuery();

                            trans.Commit();

                            success = true;
                        }
                        catch
                        {
                            trans.Rollback();            

                            success = false;
                        }
                    }
                }
            },
            (a, exceptionThrown) =>
            {
                // Zeroes the pinned copies before Free so the plaintext does not stay in memory
                // once the string is released to the GC.
                if (gch.IsAllocated)
                {
                    char* pinnedcontent = (char*)gch.AddrOfPinnedObject();

                    for (int x = 0; x < length; x++)
                        pinnedcontent[x] = '\0';

                    gch.Free();
                }

                if (gchu.IsAllocated)
                {
                    char* pinnedcontent = (char*)gchu.AddrOfPinnedObject();

                    for (int x = 0; x < lengthU; x++)
                        pinnedcontent[x] = '\0';

                    gchu.Free();
                }
            }, null);

            return success;
        }

        /// <summary>
        /// Gets the secure string representation of a plain string.
        /// </summary>
        /// <param name="plainString">The plain string.</param>
        /// <returns>An asterisk represenation of the plain string.</returns>
        public static string GetSecureStringRepresentation(string plainString)
        {
            if (String.IsNullOrEmpty(plainString))
                return string.Empty;

            // A fixed eight-character mask, so the real length is not revealed. Null or empty
            // gives an empty string, which lets callers tell "unset" apart.
            return "********";
        }

        /// <summary>
        /// Determines if a username has been entered.
        /// </summary>
        /// <param name="adminDbInfo">The <see cref="DatabaseConnectionInformation"/> to evaluate.</param>
        /// <returns>True if a username has been entered.</returns>
        public static bool HasAdminUsername(DatabaseConnectionInformation adminDbInfo)
        {
            // Decrypts the stored value just to read its length.
            return GetActualAdminUsername(adminDbInfo).Length > 0;
        }

        /// <summary>
        /// Determines if a password has been entered.
        /// </summary>
        /// <param name="adminDbInfo">The <see cref="DatabaseConnectionInformation"/> to evaluate.</param>
        /// <returns>True if a password has been entered.</returns>
        public static bool HasAdminPassword(DatabaseConnectionInformation adminDbInfo)
        {
            return GetActualAdminPassword(adminDbInfo).Length > 0;
        }

        /// <summary>
        /// Gets the actual admin password.
        /// </summary>
        /// <param name="adminDbInfo">The <see cref="DatabaseConnectionInformation"/> to evaluate.</param>
        /// <returns>The admin password.</returns>
        public static SecureString GetActualAdminPassword(DatabaseConnectionInformation adminDbInfo)
        {
            return GetDecryptedDbField(adminDbInfo, "adminpassword");
        }

        /// <summary>
        /// Gets the actual admin username.
        /// </summary>
        /// <param name="adminDbInfo">The <see cref="DatabaseConnectionInformation"/> to evaluate.</param>
        /// <returns>A <see cref="SecureString"/> representing the admin.</returns>
        public static SecureString GetActualAdminUsername(DatabaseConnectionInformation adminDbInfo)
        {
            return GetDecryptedDbField(adminDbInfo, "adminusername");
        }

        /// <summary>
        /// Gets the admin username
        /// </summary>
        /// <param name="adminDbInfo">The <see cref="DatabaseConnectionInformation"/> to evaluate.</param>
        /// <returns>The username as a string.</returns>
        public static string GetActualAdminUsernameAsString(DatabaseConnectionInformation adminDbInfo)
        {
            // Returns a plain managed string, unlike the SecureString variants. A missing row goes
            // through ToType and Decrypt with whatever they do for null.
            string fetchEncryptedValueQuery = string.Format("SELECT TOP 1 {0} FROM ElevatedSecuritySettings", "adminusername");

            string encryptedUsername = DataTools.ToType<string>(DataTools.ExecuteScalar(adminDbInfo, fetchEncryptedValueQuery));

            return DataEncryptor.Decrypt(encryptedUsername);
        }

        /// <summary>
        /// Gets the decrypted db field.
        /// </summary>
        /// <param name="adminDbInfo">The <see cref="DatabaseConnectionInformation"/> to evaluate.</param>
        /// <param name="fieldName">The database field name.</param>
        /// <returns>A <see cref="SecureString"/>.</returns>
        private static SecureString GetDecryptedDbField(DatabaseConnectionInformation adminDbInfo, string fieldName)
        {
            // fieldName is formatted directly into the SQL, so only fixed column names may be
            // passed. Both callers pass literals.
            string fetchEncryptedValueQuery = string.Format("SELECT TOP 1 {0} FROM ElevatedSecuritySettings", fieldName);

            string encryptedValue = DataTools.ToType<string>(DataTools.ExecuteScalar(adminDbInfo, fetchEncryptedValueQuery));

            return DataEncryptor.DecryptToSecureString(encryptedValue);
        }
    }
}
