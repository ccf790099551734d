/*
 * Keeps a SerializableHashtable in one settings file, serialized with BinaryFormatter and
 * encrypted with Rijndael using a fixed key and IV. Save overwrites the file with a fresh
 * encrypted copy. Load decrypts it with the same key, IV and PKCS7 padding, and reports failure
 * through an ErrorCode instead of throwing.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using MelveTor.Collections;
using MelveTor.Tools.DeserializationBinders;

namespace MelveTor.Web
{
    public static class InternalConnectionSettingsManager
    {
        private static readonly string settingsFile = "\\\\fileserver.example\\ApplicationDLLs\\Settings\\InternalConnectionSettings.dat";
        /// <summary>
        /// The ASCII byte counts of these strings set the key and IV sizes. Save and Load must
        /// share them, or decryption fails.
        /// </summary>
        private static readonly byte[] key = ASCIIEncoding.ASCII.GetBytes("<ENCRYPTION_KEY>");
        private static readonly byte[] IV = ASCIIEncoding.ASCII.GetBytes("<INIT_VECTOR_IV>");

        public static void Save(SerializableHashtable hashtable)
        {
            BinaryFormatter bFormatter = new BinaryFormatter { AssemblyFormat = FormatterAssemblyStyle.Simple };
            FileStream ostream = new FileStream(settingsFile, FileMode.Create, FileAccess.Write);
            RijndaelManaged rijndaelManaged = new RijndaelManaged() { Padding = PaddingMode.PKCS7 };
            CryptoStream cryptoStream = new CryptoStream(ostream, rijndaelManaged.CreateEncryptor(key, IV), CryptoStreamMode.Write);
            bFormatter.Serialize(cryptoStream, hashtable);
            // Writes the padded final block; closing the file without it would leave the
            // ciphertext short, and Load could not decrypt it.
            cryptoStream.FlushFinalBlock();
            ostream.Close();
        }

        public static ErrorCode Load(out SerializableHashtable hashtable)
        {
            // Set first so that the out parameter stays null whenever opening, decrypting or
            // deserializing throws.
            hashtable = null;
            CryptoStream cryptoStream = null;
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(settingsFile, FileMode.Open, FileAccess.Read);
                BinaryFormatter bFormatter = new BinaryFormatter { AssemblyFormat = FormatterAssemblyStyle.Simple, Binder = new DeserializationBinder() };
                RijndaelManaged rijndaelManaged = new RijndaelManaged() { Padding = PaddingMode.PKCS7 };
                cryptoStream = new CryptoStream(fileStream, rijndaelManaged.CreateDecryptor(key, IV), CryptoStreamMode.Read);
                hashtable = (SerializableHashtable)bFormatter.Deserialize(cryptoStream);
            }
            catch (Exception e)
            {
                // Any failure, from a missing file to a wrong key or bad data, becomes the
                // returned ErrorCode instead of an exception.
                return e.CreateErrorCode();
            }
            finally
            {
                if (fileStream != null) fileStream.Close();
            }

            return new ErrorCode();
        }
    }
}
