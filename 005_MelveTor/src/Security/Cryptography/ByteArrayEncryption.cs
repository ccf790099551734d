using System;
using System.Text;

namespace MelveTor.Security.Cryptography
{
    /// <summary>
    /// Encrypts and decrypts binary data, such as the web data service tokens, with DataEncryptor.
    /// </summary>
    public static class ByteArrayEncryption
    {
        public static byte[] Encrypt(this byte[] data)
        {
            return Encoding.UTF8.GetBytes(DataEncryptor.Encrypt(Convert.ToBase64String(data)));
        }

        public static byte[] Decrypt(this byte[] data)
        {
            return Convert.FromBase64String(DataEncryptor.Decrypt(Encoding.UTF8.GetString(data)));
        }
    }
}
