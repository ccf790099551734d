using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Security.Cryptography;

namespace MelveTor.DataSets
{
    public partial class SharedDBGroupsDataSet
    {
        public partial class SharedDatabaseGroupDetailsRow
        {
            /// <summary>
            /// Connection information for this shared database; the stored password is decrypted.
            /// </summary>
            public DatabaseConnectionInformation DbConnectionInfo
            {
                get
                {
                    // A new object is built on every read, so the password is decrypted each time,
                    // and changes made to the returned object never reach this row.
                    return new DatabaseConnectionInformation((DatabaseType)databaseType, (ApplicationType)application, databaseServer, databaseName,
                        databaseLogin, DataEncryptor.Decrypt(encryptedDatabasePassword), databaseDataFolder);
                }
            }

            /// <summary>Stores the password encrypted.</summary>
            public void SetPassword(string password)
            {
                // The row keeps only the encrypted form; DbConnectionInfo decrypts it again on
                // read.
                encryptedDatabasePassword = DataEncryptor.Encrypt(password);
            }
        }
    }
}
