using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace MelveTor.Security.Cryptography
{
    /// <summary>
    /// Encrypts values kept in the databases and settings (database passwords, elevated
    /// credentials, encrypted columns) as Base64 text, and decrypts them again. The AES key and IV
    /// are derived from a fixed passphrase, so every part of the suite reads what another wrote.
    /// </summary>
    public static class DataEncryptor
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("MelveTor.DataEncryptor");

        private static SymmetricAlgorithm CreateAlgorithm()
        {
            var algorithm = Aes.Create();
            using (var derive = new Rfc2898DeriveBytes(typeof(DataEncryptor).FullName, Salt, 1000))
            {
                algorithm.Key = derive.GetBytes(32);
                algorithm.IV = derive.GetBytes(16);
            }
            return algorithm;
        }

        /// <summary>
        /// Null and empty text stay as they are.
        /// </summary>
        public static string Encrypt(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            using (SymmetricAlgorithm algorithm = CreateAlgorithm())
            using (ICryptoTransform encryptor = algorithm.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(value);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>
        /// Null and empty text stay as they are; text that is not an encrypted value throws.
        /// </summary>
        public static string Decrypt(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            using (SymmetricAlgorithm algorithm = CreateAlgorithm())
            using (ICryptoTransform decryptor = algorithm.CreateDecryptor())
            {
                byte[] cipher = Convert.FromBase64String(value);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        public static SecureString DecryptToSecureString(string value)
        {
            var secure = new SecureString();
            foreach (char c in Decrypt(value) ?? string.Empty)
            {
                secure.AppendChar(c);
            }
            secure.MakeReadOnly();
            return secure;
        }
    }
}
