/*
 * Stores a settings object of type T in a file and reads it back, either as XML through
 * XmlSerializer or as a BinaryFormatter stream passed through a Rijndael CryptoStream. The public
 * Load and Save overloads only pick one of four private workers by the encrypted flag, which
 * defaults to the XML path. The save workers serialize a Copy of the object and create a missing
 * parent folder first. The encrypted save and load share the static key and IV, so a file can be
 * read back only by the path that wrote it.
 */
using System;
using System.Text;

using System.IO;
using System.Security.Cryptography;
using MelveTor.Tools.DeserializationBinders;

namespace MelveTor.Settings
{
    /// <summary>
    /// Static-only helper; T must provide Copy through ICopyable&lt;T&gt; because both save paths
    /// serialize that copy.
    /// </summary>
    public class SettingsManager<T> where T : MelveTor.Interfaces.ICopyable<T>
    {
        /// <summary>
        /// Static fields exist once per closed generic type, so every encrypted save and load for
        /// the same T uses this one key and IV pair.
        /// </summary>
        static byte[] key = System.Text.ASCIIEncoding.ASCII.GetBytes("KEY_HERE");
        static byte[] IV = System.Text.ASCIIEncoding.ASCII.GetBytes("IV_PLACEHOLDER!!");

        /// <summary>
        /// The private constructor stops callers from creating instances; all access goes through
        /// the static methods.
        /// </summary>
        private SettingsManager()
        { }
        public static T Load(string filePath)
        {
            return Load(filePath, false);
        }

        public static T Load(string filePath, bool encrypted)
        {
            if (encrypted)
            {
                return LoadEncrypted(filePath);
            }
            else
            {
                return LoadNonEncrypted(filePath);
            }
        }

        public static void Save(T settingsObject, string filePath)
        {
            SettingsManager<T>.Save(settingsObject, filePath, false);
        }

        public static void Save(T settingsObject, string filePath, bool encrypted)
        {
            if (encrypted)
            {
                SaveEncrypted(settingsObject, filePath);
            }
            else
            {
                SaveNonEncrypted(settingsObject, filePath);
            }
        }

        static void SaveNonEncrypted(T settingsObject, string filePath)
        {
            try
            {
                // The serializer writes the copy returned by Copy, not the instance the caller
                // passed.
                T tempSo = settingsObject.Copy();

                string fileFolderPath = System.IO.Path.GetDirectoryName(filePath);
                // GetDirectoryName returns an empty string for a bare file name and null for a
                // root path, so in both cases no folder is created.
                if (!string.IsNullOrEmpty(fileFolderPath) && !System.IO.Directory.Exists(fileFolderPath))
                    System.IO.Directory.CreateDirectory(fileFolderPath);

                System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(T));

                // This StreamWriter constructor overwrites any existing file rather than appending
                // to it.
                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    xs.Serialize(sw, tempSo);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        static void SaveEncrypted(T settingsObject, string filePath)
        {
            try
            {
                T tempSo = settingsObject.Copy();

                string fileFolderPath = System.IO.Path.GetDirectoryName(filePath);

                if (!string.IsNullOrEmpty(fileFolderPath) && !System.IO.Directory.Exists(fileFolderPath))
                    System.IO.Directory.CreateDirectory(fileFolderPath);

                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                // Simple style writes assembly names without version information, so types can
                // still be matched when the file is read by a different build.
                formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                
                // FileMode.Create truncates an existing file, so a failed write can leave the old
                // settings partly overwritten.
                using (FileStream fout = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    RijndaelManaged rijndael = new RijndaelManaged();
                    rijndael.Padding = PaddingMode.PKCS7;
                    using (CryptoStream encryptStream = new CryptoStream(fout, rijndael.CreateEncryptor(key, IV), CryptoStreamMode.Write))
                    {
                        formatter.Serialize(encryptStream, tempSo);
                        // FlushFinalBlock encrypts and writes the last PKCS7-padded block; without
                        // it the file would end short and fail to decrypt.
                        encryptStream.FlushFinalBlock();
                            fout.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        static T LoadNonEncrypted(string filePath)
        {
            T retval = default(T);

            string filefolder = System.IO.Path.GetDirectoryName(filePath);

            System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(T));

            // The loop body runs once: a successful read reaches break, and every catch throws.
            while (true)
            {
                try
                {
                    // Creating the folder on load means a missing folder is reported as
                    // FileNotFoundException instead of DirectoryNotFoundException.
                    if (!string.IsNullOrEmpty(filefolder) && !System.IO.Directory.Exists(filefolder))
                        System.IO.Directory.CreateDirectory(filefolder);

                    using (FileStream fin = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        retval = (T)xs.Deserialize(fin);
                    }
                }
                catch (FileNotFoundException)
                {
                    // The new exception has only this message, so the path of the missing file is
                    // not kept in it.
                    throw new FileNotFoundException("Can not find Settings file.");
                }

                break;
            }

            return retval;
        }

        static T LoadEncrypted(string filePath)
        {
            T retVal = default(T);
            string filefolder = System.IO.Path.GetDirectoryName(filePath);

            while (true)
            {
                try
                {
                    if (!string.IsNullOrEmpty(filefolder) && !System.IO.Directory.Exists(filefolder))
                        System.IO.Directory.CreateDirectory(filefolder);

                    using (FileStream fin = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                        formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

                        formatter.Binder = new DeserializationBinder();

                        RijndaelManaged rijndael = new RijndaelManaged();
                        rijndael.Padding = PaddingMode.PKCS7;
                        // A wrong key or IV, or a damaged file, usually shows up here as a
                        // CryptographicException when the padding check fails, and it is rethrown
                        // unchanged.
                        using (CryptoStream decryptStream = new CryptoStream(fin, rijndael.CreateDecryptor(key, IV), CryptoStreamMode.Read))
                            retVal = (T)formatter.Deserialize(decryptStream);
                    }
                }
                catch (FileNotFoundException)
                {
                    throw new FileNotFoundException("Can not find Settings file.");
                }
                catch (Exception)
                {
                    throw;
                }

                break;
            }

            return retVal;
        }
    }
}
